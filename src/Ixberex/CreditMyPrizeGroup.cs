/*
 * Binds each child prize item to the prize config at the same position, and opens the address
 * panel when the address button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    public class CreditMyPrizeGroup : MonoBehaviour
    {
        public SydaTia.Game.CreditActPrizeItemBase[] m_PrizeItemArray;

        [SerializeField] public Button m_BtnAddress;

        public void Init()
        {
            m_PrizeItemArray = GetComponentsInChildren<SydaTia.Game.CreditActPrizeItemBase>();
            for (int i = 0; i < m_PrizeItemArray.Length; ++i)
            {
                // Item i gets table entry i, so the prize table must have at least as many entries
                // as there are child items.
                m_PrizeItemArray[i].InitItem(SydaTia.Game.TDCreditPrizeTable.dataList[i].id);
            }

            m_BtnAddress.onClick.AddListener(OnClickAddress);
        }

        private void OnClickAddress()
        {
            UIMgr.S.OpenPanel<CreditUI>(CreditUI.CreditPrizeAddressPanel);

        }
    }
}
