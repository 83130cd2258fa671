/*
 * A one-message dialog whose OK button, wired once at UI init, closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// Message pop-up: shows args[0], OK closes it.
    /// </summary>
    public class CreditCommonPopPanel : AbstractPanel
    {
        [SerializeField] private Text m_TxtMsg;
        [SerializeField] private Button m_BtnOK;

        protected override void OnUIInit()
        {
            m_BtnOK.onClick.AddListener(CloseSelfPanel);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            // Opening needs at least one argument; any object is shown through its ToString.
            m_TxtMsg.text = args[0].ToString();
        }
    }
}
