/*
 * Shows a cash reward that has been claimed to the balance, with an ad view beside it. On open it
 * raises the mask panel, registers handlers that hide the ad, reads the mission id from args[0]
 * and an optional amount from args[1], then shows the ad. The claim button opens the commit panel
 * with the mission id, then hides this panel, the ad and the mask.
 */
using SydaTia.Game;
using Ixberex;
using TaurusXAdSdk.Api;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class LittleCashPanel : AbstractPanel
    {
        [SerializeField] private Text m_TxtTitle;
        [SerializeField] private Text m_TxtBonusValue;
        [SerializeField] private Button m_ClaimBtn;
        [SerializeField] private AdMixViewView m_AdView;

        private float m_Bonus;
        private string m_MissionId;
        
        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_ClaimBtn.onClick.AddListener(() =>
            {
                UIMgr.S.OpenTopPanel(CreditUI.LittleCashCommitPanel,null,m_MissionId);
                OnClickCloseBtn();
            });
            // The ad view is bound once at UI init by the enum member's name; ShowAd in
            // OnPanelOpen relies on this binding.
            m_AdView.BindAdInterface(nameof(SDKMixViewID.InfoMixView));
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
            RegisterEvent(CreditEventID.OnOfflineBack, OnOfflineBack);
            RegisterEvent(SDKEventID.OnMixViewViewClicked,OnClick);
            // args[0] must be present and a string, or this cast throws.
            m_MissionId = (string)args[0];
            #region 领取的现金领取到余额，展示余额
            if (args.Length>1)
            {
                // args[1] is unboxed as an int and divided by 100, so 250 shows "2.5元"; zero or
                // negative values are raised to 0.01 so the label never shows 0.
                m_Bonus = (int) args[1] / 100f;
                if (m_Bonus<=0)
                {
                    m_Bonus = 0.01f;
                }

                m_TxtBonusValue.text = m_Bonus.ToString()+"元";
            }
            #endregion
            
            // The anchored y is negated to give a top offset, e.g. y = -320 places the ad 320 from
            // the top.
            var height = (int)(m_AdView.GetComponent<RectTransform>().anchoredPosition.y*-1);
            m_AdView.ShowAd(0,height,AdPosition.Top);
        }

        protected override void OnClose()
        {
            base.OnClose();
        }

        private void OnClickCloseBtn()
        {
            HideSelfPanel();
            HideMixAds();
            CloseDependPanel<EngineUI>(EngineUI.MaskPanel);
        }
        
        /// <summary>
        /// An ad click only hides the ad; the panel stays open.
        /// </summary>
        void OnClick(int key, params object[] param)
        {
            HideMixAds();
        }
        
        /// <summary>
        /// Going-offline-and-back also hides the ad without closing the panel.
        /// </summary>
        private void OnOfflineBack(int key, params object[] args)
        {
            HideMixAds();
        }

        private void HideMixAds()
        {
            if (m_AdView!=null)
            {
                m_AdView.HideAd();
            }
        }
    }
}
