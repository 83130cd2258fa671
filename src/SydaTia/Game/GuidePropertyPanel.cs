/*
 * Simple reward pop-up for a guide step. It is opened with a sprite name and an amount, shows the
 * sprite at native size and the amount in short form, and sends OnGuidePropertyComplete when it
 * closes. The close button plays the hide animation, and the panel closes itself once that
 * animation completes.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class GuidePropertyPanel : AbstractAnimPanel
    {
        [SerializeField]
        private Image m_ImgIcon;

        [SerializeField]
        private Text m_TxtMainValue;

        [SerializeField]
        private Button m_BtnClose;

        protected override void OnUIInit()
        {
            base.OnUIInit();

            m_BtnClose.onClick.AddListener(OnClickClose);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);

            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);

            DealWithArgs(args);
        }

        private void DealWithArgs(params object[] args)
        {
            // Needs at least two args. args[1] must be a BigInteger string; it is shortened by
            // BigToShortString before going into the coin text.
            if (args?.Length > 1)
            {
                m_ImgIcon.sprite = FindSprite(args[0].ToString());
                m_ImgIcon.SetNativeSize();
                string fNumber = new BigInteger(args[1].ToString()).BigToShortString();
                m_TxtMainValue.text = string.Format("获得{0}金币!", fNumber);
            }
        }

        protected override void OnClose()
        {
            base.OnClose();
            // Listeners waiting on this guide step are told only once the panel closes.
            EventSystem.S.Send(EventID.OnGuidePropertyComplete);
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            // The full close waits until the hide animation started by OnClickClose has ended.
            CloseSelfPanel();
        }

        private void OnClickClose()
        {
            HideSelfWithAnim();
        }
    }
}
