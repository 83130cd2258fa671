using System;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// Login of a new user: as a guest (no code), or through WeChat, whose code is handed on. The
    /// WeChat button and the privacy consent follow their remote switches.
    /// </summary>
    public class CreditLoginPanel : AbstractPanel
    {
        public static event Action<string> OnLoginCallBack;

        [SerializeField] private Button m_BtnGuest;
        [SerializeField] private Button m_BtnWechat;

        protected override void OnUIInit()
        {
            m_BtnGuest.onClick.AddListener(() => Login(null));
            m_BtnWechat.onClick.AddListener(() => WeShareMgr.S.Login(LoginType.Wechat));
        }

        protected override void OnPanelOpen(params object[] args)
        {
            // CreditMgr broadcasts the WeChat code when the login succeeds.
            RegisterEvent(CreditEventID.OnCreditUserWechatLogined, OnWechatLogined);
            RegisterEvent(CreditEventID.OnRCWechatLoginFetch, UpdateWechat);
            RegisterEvent(CreditEventID.OnRCPrivacyFetch, UpdatePrivacy);
            UpdateWechat(0);
            UpdatePrivacy(0);
        }

        private void UpdateWechat(int key, params object[] args)
        {
            m_BtnWechat.gameObject.SetActive(CreditRemoteConfMgr.S.wechatHandler.isOn);
        }

        private void UpdatePrivacy(int key, params object[] args)
        {
            if (CreditRemoteConfMgr.S.privacyHandler.isOn)
            {
                UIMgr.S.OpenTopPanel(CreditUI.CreditPrivacyPanel);
            }
            else
            {
                UIMgr.S.ClosePanelAsUIID(CreditUI.CreditPrivacyPanel);
            }
        }

        private void OnWechatLogined(int key, params object[] args)
        {
            Login(args[0].ToString());
        }

        private void Login(string wechatCode)
        {
            // One login only: the panel stays until the start-up closes it.
            m_BtnGuest.interactable = false;
            m_BtnWechat.interactable = false;
            OnLoginCallBack?.Invoke(wechatCode);
        }
    }
}
