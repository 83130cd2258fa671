/*
 * Shows an entry button that opens the credit main panel on top each time it is pressed.
 */
using DG.Tweening;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    public class CreditTopEntryPanel : AbstractPanel
    {
        [SerializeField] private Button m_BtnEnter;
        
        protected override void OnUIInit()
        {
            m_BtnEnter.onClick.AddListener(OnClickEnter);
        }

        protected override void OnPanelOpen(params object[] args)
        {
        }

        private void OnClickEnter()
        {
            UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.CreditMainPanel);
        }
    }
}
