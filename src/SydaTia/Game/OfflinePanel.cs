/*
 * Shows the offline earnings popup: opening it brings up the mask panel, sends OnOfflineBack and
 * reads the reward amount from args[0]. Closing grants the reward once, while confirming plays a
 * rewarded ad whose callback grants it doubled. Either path hides the panel with its animation,
 * and the panel closes itself once the hide finishes.
 */
using Ixberex;
using Ixberex.Extension;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Ixberex.Tween;

namespace SydaTia.Game
{
    /// <summary>
    /// 离线收益
    /// </summary>
    public class OfflinePanel : AbstractAnimPanel
    {
        [SerializeField]
        private Text m_TxtReward;
        [SerializeField]
        private Button m_BtnClose;
        [SerializeField]
        private Button m_BtnConfirm;
        [SerializeField]
        private Text m_TxtCount;

        private BigInteger m_Reward;
        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnClose.onClick.AddListener(OnClickClose);
            m_BtnConfirm.onClick.AddListener(OnClickConfirm);
            m_TxtCount.gameObject.SetActive(false);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);


            EventSystem.S.Send<CreditEventID>(CreditEventID.OnOfflineBack);
            if (args != null && args.Length > 0)
            {
                // long.Parse throws on a non-numeric argument; when no args are passed, the amount
                // from the previous open stays.
                m_Reward = long.Parse(args[0].ToString());
                m_TxtReward.text = string.Format("+{0}壕气值", m_Reward.BigToShortString("", BigIntToShortHelper.ShortType.ShortLine));
            }
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
        }

        protected override void OnClose()
        {
            base.OnClose();
        }

        private void GetReward(int rate = 1)
        {
            PlayerInfoMgr.AddGameToken(m_Reward * rate);
            HideSelfWithAnim();
        }

        private void OnClickConfirm()
        {
            "OfflineReward".PlayAd((bool click) =>
            {
                GetReward(2);
            }, "Reward0", Define.AD_PLACEMENT_REWARD);
        }

        private void OnClickClose()
        {
            GetReward();
        }
    }
}
