/*
 * Settings panel whose buttons open policy and help pages, switch music and sound, open a logout
 * panel and hide the panel. Handlers are bound once in OnUIInit. OnOpen syncs the paired on/off
 * buttons with AudioMgr and opens a mask panel as a dependency. After the hide animation, both
 * this panel and the mask are closed.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class SettingPanel : AbstractAnimPanel
    {
        [SerializeField] Button m_SoundOnBtn;
        [SerializeField] Button m_SoundOffBtn;
        [SerializeField] Button m_BGMOnBtn;
        [SerializeField] Button m_BGMOffBtn;
        [SerializeField] Button m_PrivacyBtn;
        [SerializeField] Button m_QuestionBtn;
        [SerializeField] Button m_ProtocalBtn;
        [SerializeField] Button m_CloseBtn;
        [SerializeField] Button m_LogOutBtn;
        [SerializeField] Text m_VersionValue;

        protected override void OnUIInit()
        {
            base.OnUIInit();

            m_PrivacyBtn.onClick.AddListener(() =>
            {
                Application.OpenURL(CreditHttpConfig.privacyAgreement);
            });

            m_CloseBtn.onClick.AddListener(() =>
            {
                HideSelfWithAnim();
            });

            m_QuestionBtn.onClick.AddListener(() =>
            {
                Application.OpenURL(CreditHttpConfig.FAQ);
            });

            m_ProtocalBtn.onClick.AddListener(() =>
            {
                Application.OpenURL(CreditHttpConfig.userAgreement);
            });

            // Music and sound each use two buttons, with only one visible at a time. The "On"
            // button shows while the setting is enabled; clicking it turns the setting off and
            // swaps which button is visible.
            m_BGMOnBtn.onClick.AddListener(() =>
            {
                AudioMgr.S.PlaySound(AudioID.TOGGLE);
                AudioMgr.S.isMusicEnable = false;
                m_BGMOnBtn.gameObject.SetActive(AudioMgr.S.isMusicEnable);
                m_BGMOffBtn.gameObject.SetActive(!AudioMgr.S.isMusicEnable);
            });

            m_BGMOffBtn.onClick.AddListener(() =>
            {
                AudioMgr.S.PlaySound(AudioID.TOGGLE);
                AudioMgr.S.isMusicEnable = true;
                m_BGMOnBtn.gameObject.SetActive(AudioMgr.S.isMusicEnable);
                m_BGMOffBtn.gameObject.SetActive(!AudioMgr.S.isMusicEnable);
            });

            m_SoundOnBtn.onClick.AddListener(() =>
            {
                AudioMgr.S.PlaySound(AudioID.TOGGLE);
                AudioMgr.S.isSoundEnable = false;
                m_SoundOnBtn.gameObject.SetActive(AudioMgr.S.isSoundEnable);
                m_SoundOffBtn.gameObject.SetActive(!AudioMgr.S.isSoundEnable);
            });

            m_SoundOffBtn.onClick.AddListener(() =>
            {
                AudioMgr.S.PlaySound(AudioID.TOGGLE);
                AudioMgr.S.isSoundEnable = true;
                m_SoundOnBtn.gameObject.SetActive(AudioMgr.S.isSoundEnable);
                m_SoundOffBtn.gameObject.SetActive(!AudioMgr.S.isSoundEnable);
            });

            m_LogOutBtn.onClick.AddListener(() =>
            {
                // Opens the logout panel through UIMgr as a top panel; this panel is not hidden
                // here.
                UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.CreditLogoutPanel);
            });
            
        }

        protected override void OnOpen()
        {
            base.OnOpen();
            // The mask is paired with this panel, and OnPanelHideComplete closes it again.
            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
            
            // Buttons are re-synced on every open, since the audio flags live in AudioMgr and not
            // in this panel.
            m_SoundOnBtn.gameObject.SetActive(AudioMgr.S.isSoundEnable);
            m_SoundOffBtn.gameObject.SetActive(!AudioMgr.S.isSoundEnable);

            m_BGMOnBtn.gameObject.SetActive(AudioMgr.S.isMusicEnable);
            m_BGMOffBtn.gameObject.SetActive(!AudioMgr.S.isMusicEnable);

            // Shows the application's version string as set in the player settings.
            m_VersionValue.text = Application.version;
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
            CloseDependPanel<EngineUI>(EngineUI.MaskPanel);
        }
    }
}
