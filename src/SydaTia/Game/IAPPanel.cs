/*
 * Shop panel with tab toggles and a close button. The close listener is added on every open and
 * all listeners are removed on close, so they do not stack across reopenings.
 */
using DG.Tweening;
using SydaTia.Game;
using Ixberex;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class IAPPanel : AbstractAnimPanel
    {
        [Header("MyFields")]
        [SerializeField]
        private Button m_BtnCloseUI;

        [SerializeField] private Toggle[] m_Toggles;

        [SerializeField] private Text m_Title;
        [SerializeField] private Text m_GemTabText;
        [SerializeField] private Text m_MemberTabText;
        [SerializeField] private Text m_ProTabText;

        protected override void OnUIInit()
        {
            base.OnUIInit();
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            m_BtnCloseUI.onClick.AddListener(OnClickCloseBtn);
        }

        protected override void OnClose()
        {
            base.OnClose();
            m_BtnCloseUI.onClick.RemoveAllListeners();
        }

        private void OnClickCloseBtn()
        {
            CloseSelfPanel();
        }

        public void ChangeToggle(int index)
        {
            // index must fall within the inspector-set m_Toggles array, or an
            // IndexOutOfRangeException is thrown.
            m_Toggles[index].isOn = true;
        }
    }
}
