using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// Enter the invite code of the player who invited you; the server binds it.
    /// </summary>
    public class CreditGetInvitationPanel : AbstractPanel
    {
        [SerializeField] private InputField m_InputCode;
        [SerializeField] private Button m_BtnBind;
        [SerializeField] private Button m_BtnClose;

        protected override void OnUIInit()
        {
            m_BtnBind.onClick.AddListener(() =>
            {
                CreditServerMgr.S.BindInviteCode(m_InputCode.text);
                CloseSelfPanel();
            });
            m_BtnClose.onClick.AddListener(CloseSelfPanel);
        }
    }
}
