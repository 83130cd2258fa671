/*
 * Shows one jackpot slot, with the icon and description from its config. In test mode it also
 * shows debug counters, which are refreshed from the save data each time
 * CreditRefreshDrawTestDatas reports a draw.
 */
using UnityEngine;
using UnityEngine.UI;
using SydaTia.Game;

namespace Ixberex
{
    public class CreditDrawItemBase : MonoBehaviour
    {
        [SerializeField] private Image m_ImgIcon;
        [SerializeField] private Text m_TxtDes;
        private TDCreditJackpotItem m_Conf;
        [SerializeField] private GameObject testRoot;
        [SerializeField] private Text m_TextCount;
        [SerializeField] private Text m_TextCurTime;
        [SerializeField] private Text m_TextSaveTime;
        /// <summary>
        /// Counts how many test draws landed on this slot during the lifetime of this object. It is
        /// never saved.
        /// </summary>
        private int m_CurDrawTime = 0;

        public void Init(AbstractPanel panel, int _rwdId, bool _isTest = false)
        {
            m_Conf = TDCreditJackpotItemTable.GetData(_rwdId);
            m_ImgIcon.sprite = panel.FindSprite(m_Conf.rwdIcon);
            m_TxtDes.text = m_Conf.des;
            // Runs after the sprite is assigned, so the image takes the size of the new sprite.
            m_ImgIcon.SetNativeSize();
            CheckSetTest(_isTest);
        }

        public TDCreditJackpotItem GetData()
        {
            return m_Conf;
        }

        private void CheckSetTest(bool _istest)
        {
            if (_istest)
            {
                testRoot.SetActive(true);
                // Unregistering first keeps repeated Init calls from adding the handler twice.
                EventSystem.S.UnRegister(CreditEventID.CreditRefreshDrawTestDatas, TestCreditRefreshDrawTestDatas);
                EventSystem.S.Register(CreditEventID.CreditRefreshDrawTestDatas, TestCreditRefreshDrawTestDatas);
            }
            else
            {
                EventSystem.S.UnRegister(CreditEventID.CreditRefreshDrawTestDatas, TestCreditRefreshDrawTestDatas);
                testRoot.SetActive(false);
            }
        }

        /// <summary>
        /// Every slot receives each event, but only the slot whose config id equals the drawn id in
        /// para[0] adds to its count. All slots rewrite their texts from the save data. Phone
        /// pieces read the per-id draw record by config id. Other types, such as TV pieces, hit the
        /// default case and only update the draw count line.
        /// </summary>
        private void TestCreditRefreshDrawTestDatas(int key, params object[] para)
        {
            if (int.Parse(para[0].ToString()) == m_Conf.id)
            {
                ++m_CurDrawTime;
            }
            var _dataObj = DataClassHandler<CreditJackpotData>.data;
            switch (m_Conf.type.GetStringEnum<PropertyType>())
            {
                case PropertyType.Coin:
                    m_TextCount.text = "";
                    m_TextSaveTime.text = "";
                    break;
                case PropertyType.CoinBagPiece:
                    m_TextCount.text = $"当前获得数量:{_dataObj.m_TotalCoinsChip.ToString("0.00")}";
                    m_TextSaveTime.text = "";
                    break;
                case PropertyType.IphonePiece:
                    m_TextCount.text = $"当前获得数量:{_dataObj.m_PhoneChip.ToString("0.00")}";
                    m_TextSaveTime.text = $"存档数量:{_dataObj.GetDrawItemData()[m_Conf.id].m_DrawNum}";
                    break;
                case PropertyType.IphoneSuperPiece:
                    m_TextCount.text = $"当前获得数量:{_dataObj.m_SuperPhoneChip.ToString("0.00")}";
                    m_TextSaveTime.text = $"存档数量:{_dataObj.GetDrawItemData()[m_Conf.id].m_DrawNum}";
                    break;
                default:
                    break;
            }
            m_TextCurTime.text = $"当前抽到次数:{m_CurDrawTime}";
        }
    }
}
