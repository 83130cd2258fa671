/*
 * Styles one leaderboard row by its zero-based position: the first three rows each get their own
 * sprite and colors, and every later row shares one style. The row then shows the player name and
 * value, or a placeholder name with "0" when no data is given.
 */
using Coffee.UIExtensions;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    public class CreditRankItemBase : IUListItemView
    {
        [SerializeField]
        private Image m_Bg;
        [SerializeField]
        private UIShadow m_Shadow;
        [SerializeField]
        private Image m_ImgIcon;
        [SerializeField]
        private Text m_TxtRank;
        [SerializeField]
        private Text m_TxtName;
        [SerializeField]
        private Text m_TxtValue;

        public void SetItem(AbstractPanel panel, int id, CreditRankPanel.RankData data)
        {
            // id is the zero-based rank; 0, 1 and 2 pick the three dedicated styles, so the fourth
            // place (id 3) falls to default.
            switch (id)
            {
                case 0:
                    m_ImgIcon.sprite = panel.FindSprite("第一");
                    m_TxtName.color = Helper.String2ColorHex("ffffff");
                    m_Bg.color = Helper.String2ColorHex("c7b1e0");
                    m_Shadow.effectColor= Helper.String2ColorHex("963788");
                    break;
                case 1:
                    m_ImgIcon.sprite = panel.FindSprite("第二");
                    m_TxtName.color = Helper.String2ColorHex("ffffff");
                    m_Bg.color = Helper.String2ColorHex("a9d3cf");
                    m_Shadow.effectColor = Helper.String2ColorHex("365695");
                    break;
                case 2:
                    m_ImgIcon.sprite = panel.FindSprite("第三");
                    m_TxtName.color = Helper.String2ColorHex("ffffff");
                    m_Bg.color = Helper.String2ColorHex("b4dcb5");
                    m_Shadow.effectColor = Helper.String2ColorHex("36954C");
                    break;
                default:
                    m_ImgIcon.sprite = panel.FindSprite("其它名次");
                    m_TxtName.color = Helper.String2ColorHex("fcd5b8");
                    m_Bg.color = Helper.String2ColorHex("dac5b1");
                    m_Shadow.effectColor = Helper.String2ColorHex("743529");
                    break;
            }
            // The icon sprite changes per rank, so the Image is resized to the new sprite after
            // the swap.
            m_ImgIcon.SetNativeSize();
            m_TxtRank.text = (id + 1).ToString();
            // The numeric label shows only from id 3 up, so the top three rely on the icon alone;
            // id 5 shows "6".
            m_TxtRank.gameObject.SetActive(id > 2);

            if (data != null)
            {
                // The substring "游客" in a name is replaced by "用户" before display.
                m_TxtName.text = data.name.Replace("游客","用户");
                m_TxtValue.text = data.value;
                return;
            }

            m_TxtName.text = "虚位以待";
            m_TxtValue.text = "0";
        }
    }
}
