/*
 * Acts as a waiting overlay while a withdrawal request is pending. On open it shows the mask
 * panel, spins the loading image, subscribes to the withdraw progress and error events, and starts
 * a 10 s real-time timeout. Success, a reported error or the timeout each stop the spinner and
 * timer and close the panel. m_TimeoutTimer is the one piece of state shared by these paths, and
 * -1 means no timer is held.
 */
using System;
using DG.Tweening;
using SydaTia.Game;
using UnityEngine;

namespace Ixberex
{
    public class CreditServerConnectPanel : AbstractPanel
    {
        [SerializeField] private UnityEngine.UI.Image m_ImgLoading;

        private int m_TimeoutTimer = -1;

        protected override void OnUIInit()
        {

        }

        protected override void OnPanelOpen(params object[] args)
        {
            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
            RegisterEvent<CreditEventID>(CreditEventID.OnCreditWithdrawProgressed, OnCreditWithdrawProgressed);
            RegisterEvent<CreditEventID>(CreditEventID.OnCreditWithdrawError, OnCreditWithdrawError);
            // Rotates by 10 degrees every 0.2 s. The incremental endless loop keeps adding to the
            // angle, so it turns continuously until killed.
            m_ImgLoading.transform.DORotate(Vector3.forward * 10, 0.2f, RotateMode.FastBeyond360).SetLoops(-1, LoopType.Incremental);

            // Cancels any timer left from an earlier open before posting a new one, so only one
            // timeout is ever held.
            CleanTimer();
            m_TimeoutTimer = Timer.S.Post2Really(OnConnectTimeout, 10.0f);
        }

        protected override void OnClose()
        {
            base.OnClose();
            DOTween.Kill(m_ImgLoading.transform);
            CleanTimer();
        }

        private void OnConnectTimeout(int count)
        {
            FloatMessage.S.ShowMsg(TDCreditLanguageTable.GetFormat("WithdrawTimeout"));
            CleanTimer();
            CloseSelfPanel();
        }

        private void CleanTimer()
        {
            // Only a positive id is cancelled. After cancelling, the field is reset to -1, so
            // repeated calls from the different close paths do nothing.
            if (m_TimeoutTimer > 0)
            {
                Timer.S.Cancel(m_TimeoutTimer);
                m_TimeoutTimer = -1;
            }
        }

        private void OnCreditWithdrawProgressed(int key, params object[] args)
        {
            FloatMessage.S.ShowMsg(TDCreditLanguageTable.GetFormat("withdraw_succ"));
            DOTween.Kill(m_ImgLoading.transform);
            CleanTimer();
            CloseSelfPanel();
        }

        private void OnCreditWithdrawError(int key, params object[] args)
        {
            // An error without arguments is ignored here. The panel then stays open until the
            // timeout closes it.
            if (args != null && args.Length > 0)
            {
                // The error text arrives URI-escaped and is unescaped before being shown in the
                // common popup.
                UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.CreditCommonPopPanel, null, Uri.UnescapeDataString(args[0].ToString()));
                DOTween.Kill(m_ImgLoading.transform);
                CleanTimer();
                CloseSelfPanel();
            }
        }
    }
}
