/*
 * Shows the player's credit account from the saved CreditLocalData and keeps it current. Buttons
 * wired once in OnUIInit open the withdraw, settings, privacy and shop panels. Each open reads the
 * level flag, registers UpdateInfo for the user-info and points events, sets up the withdraw sign
 * group and fills the texts. The close button raises OnLevelFinish after closing when the flag was
 * set.
 */
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// The player's account: id, nickname, portrait and balance, the withdraw sign-in, and the ways to
    /// withdraw, settings, privacy and the shop. args: [bool needLoadLevel]; when true, closing
    /// goes on to the next level.
    /// </summary>
    public class MyInfoPanel : AbstractPanel
    {
        [SerializeField] private Text m_TxtId;
        [SerializeField] private Text m_TxtNickname;
        [SerializeField] private NetImageView m_ImgPortrait;
        [SerializeField] private Text m_TxtCash;
        [SerializeField] private CreditWithdrawSignGroup m_WithdrawSignGroup;
        [SerializeField] private Button m_BtnWithdraw;
        [SerializeField] private Button m_BtnSetting;
        [SerializeField] private Button m_BtnCreditPrivacy;
        [SerializeField] private Button m_BtnPrivacy;
        [SerializeField] private Button m_BtnIAP;
        [SerializeField] private Button m_BtnClose;

        private bool m_NeedLoadLevel;

        protected override void OnUIInit()
        {
            m_BtnWithdraw.onClick.AddListener(() => UIMgr.S.OpenPanel(CreditUI.CreditWithdrawPanel));
            m_BtnSetting.onClick.AddListener(() => UIMgr.S.OpenPanel(UIID.SettingPanel));
            m_BtnCreditPrivacy.onClick.AddListener(() => UIMgr.S.OpenPanel(CreditUI.CreditPrivacyPanel));
            m_BtnPrivacy.onClick.AddListener(() => UIMgr.S.OpenPanel(UIID.PrivacyPanel));
            m_BtnIAP.onClick.AddListener(() => UIMgr.S.OpenPanel(UIID.IAPPanel));
            m_BtnClose.onClick.AddListener(OnClickClose);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            // Empty args leave the flag false; a first argument that is not a bool throws on the
            // cast.
            m_NeedLoadLevel = args.Length > 0 && (bool)args[0];
            RegisterEvent(CreditEventID.OnCreditUserInfoFetched, UpdateInfo);
            RegisterEvent(CreditEventID.OnCreditPtUpdate, UpdateInfo);
            m_WithdrawSignGroup.InitItems(this);
            // The handler ignores its key and args, so 0 just fills the texts at once instead of
            // waiting for an event.
            UpdateInfo(0);
        }

        private void UpdateInfo(int key, params object[] args)
        {
            var data = DataClassHandler<CreditLocalData>.data;
            m_TxtId.text = "ID:" + data.userId;
            // With no WeChat id the guest text replaces the nickname, even when a nickname is
            // stored.
            m_TxtNickname.text = string.IsNullOrEmpty(data.wechatId) ? "游客" : data.nickname;
            m_ImgPortrait.imageUrl = data.headImgurl;
            // Points divided by today's ratio, two decimals in the current culture: strPt "250"
            // with todayRatio 100 gives ¥2.50; text that is no number gives ¥0.00.
            m_TxtCash.text = string.Format("¥{0:N2}", data.strPt.String2Float() / data.withdrawData.todayRatio);
        }

        private void OnClickClose()
        {
            CloseSelfPanel();
            if (m_NeedLoadLevel)
            {
                EventSystem.S.Send(EventID.OnLevelFinish);
            }
        }
    }
}
