/*
 * Drives the daily sign-in panel. On open it hides both sign buttons, clears the task red point,
 * and waits for OnCreditSignChecked to choose which button to show. That event also supplies the
 * sign id. Pressing sign plays a rewarded ad, and the ad callback submits the sign mission and
 * logs the check-in. m_SignId links the check event to the ad callback.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using SydaTia.Game;

namespace Ixberex
{
    public class CreditSignPanel : AbstractAnimPanel
    {
        [SerializeField] private Text m_TxtTitle;
        [SerializeField] private Button m_BtnClose;
        [SerializeField] private Button m_BtnSign;
        [SerializeField] private Button m_BtnSigned;
        [SerializeField] private CreditSignContainer m_SignContainer;

        /// <summary>
        /// Set to -1 when there is nothing to submit. It is reset on every open and after each
        /// submission, so one check event allows at most one submission.
        /// </summary>
        private int m_SignId = -1;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnClose.onClick.AddListener(OnClickClose);
            m_BtnSign.onClick.AddListener(OnClickSign);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);

            m_SignId = -1;
            // Both buttons stay hidden until the first OnCreditSignChecked arrives.
            m_BtnSign.gameObject.SetActive(false);
            m_BtnSigned.gameObject.SetActive(false);
            EventSystem.S.Send(CreditEventID.OnCreditTaskRedPoint, false);
            RegisterEvent<CreditEventID>(CreditEventID.OnCreditSignChecked, UpdateButton);
            m_SignContainer.InitItems(this);
        }

        protected override void OnClose() 
        {
            base.OnClose();
            

        }

        private void OnClickClose()
        {
            CloseSelfPanel();
        }

        private void OnClickSign()
        {
            CustomExtensions.PlayAd("CreditSignAd", (bool clicked) =>
            {
                // Runs whatever bool the ad reports, but only once a check event has set a sign
                // id.
                if (m_SignId >= 0)
                {
                    // The mission id is built from the stored sign data's signId plus 1, while the
                    // analytics event uses m_SignId plus 1.
                    CreditServerMgr.S.MissionSubmit(CreditDefine.MISSION_SIGN + (DataClassHandler<CreditLocalData>.data.signData.signId + 1));
                    DataAnalysisMgr.S.SatoriEvt_CheckIn((m_SignId + 1).ToString());
                    m_SignId = -1;
                }
            }, "Reward0", Define.AD_PLACEMENT_REWARD);
        }

        /// <summary>
        /// args[0] is whether signing is possible now, and args[1] is the sign id as text. For
        /// example, (true, "2") shows an active sign button and sets m_SignId to 2.
        /// </summary>
        private void UpdateButton(int key, params object[] args)
        {
            if (args != null && args.Length > 0)
            {
                if ((bool)args[0])
                {
                    m_BtnSign.interactable = true;
                    m_BtnSign.gameObject.SetActive(true);
                    m_BtnSigned.gameObject.SetActive(false);
                }
                else
                {
                    m_BtnSign.interactable = false;
                    m_BtnSign.gameObject.SetActive(false);
                    m_BtnSigned.gameObject.SetActive(true);
                }
                m_SignId = int.Parse(args[1].ToString());
            }
        }
    }
}
