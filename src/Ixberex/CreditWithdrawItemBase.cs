/*
 * Displays one withdrawal option and keeps its index, point cost, cash amount and mission id for
 * readers through read-only properties. EnableItem swaps the bottom sprite and sets whether the
 * row's Toggle can be used.
 */
using SydaTia.Game;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    public class CreditWithdrawItemBase : MonoBehaviour
    {
        [SerializeField]
        private Text m_TxtCash;
        [SerializeField]
        private Image m_ImgNew;
        [SerializeField]
        private Image m_ImgBottom;
        [SerializeField]
        private Text m_TxtPt;
        [SerializeField]
        private Text m_TxtCorner;

        private int m_Index;
        private int m_NeedPt;
        private double m_Cash;
        private string m_MissionId;
        
        public int index => m_Index;
        public int needPt => m_NeedPt;
        public double cash => m_Cash;
        public string missionId => m_MissionId;
        public void UpdateItem(int index, CreditWithdrawItemData data)
        {
            m_Index = index;
            m_TxtCash.text = $"￥{data.cash}元";
            m_Cash = data.cash;
            m_MissionId = data.missionId;
            m_NeedPt = data.needPt;
            // The price text is filled but its object is hidden.
            m_TxtPt.gameObject.SetActive(false);
            m_TxtPt.text = $"售价:{data.needPt}金币";
            // The corner label is set only when a new-badge image is assigned, and the badge shows
            // when limit is 1.
            if (m_ImgNew != null)
            {
                m_ImgNew.gameObject.SetActive(data.limit == 1);
                int conditionID = WithdrawConditionHelper.GetIDByMissionID(m_MissionId);
                // Only condition ids below 4 get a corner title from the condition table; other
                // rows keep whatever corner text they had.
                if (conditionID < 4)
                {
                    m_TxtCorner.text = TDConditionTable.GetData(conditionID).itemTitle;
                }
            }
        }

        public void EnableItem(bool enable)
        {
            m_ImgBottom.sprite = SpriteControl.S.GetWithdrawItemTogSprite(enable);
            m_ImgBottom.transform.GetComponent<Toggle>().interactable = enable;
            if (!enable)
            {
                // A disabled option is also switched off, so it cannot stay selected.
                m_ImgBottom.transform.GetComponent<Toggle>().isOn = false;
            }
        }
    }
}
