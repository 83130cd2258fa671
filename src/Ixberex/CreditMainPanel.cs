/*
 * The credit hub wires each button to open its panel on top through UIMgr, leaving the hub open
 * beneath, and the close button closes the hub itself. The achievement group is filled on every
 * open and emptied when the panel closes. Since OnUIInit runs once per created object, each button
 * gets one listener however often the hub is reopened.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// Credit hub: the achievement list and the ways into every credit reward panel.
    /// </summary>
    public class CreditMainPanel : AbstractPanel
    {
        [SerializeField] private CreditAchievementGroup m_GroupAchievement;
        [SerializeField] private Button m_BtnSign;
        [SerializeField] private Button m_BtnTask;
        [SerializeField] private Button m_BtnDraw;
        [SerializeField] private Button m_BtnBreakEgg;
        [SerializeField] private Button m_BtnRank;
        [SerializeField] private Button m_BtnJackpot;
        [SerializeField] private Button m_BtnInvitation;
        [SerializeField] private Button m_BtnClose;

        /// <summary>
        /// Buttons are wired here rather than in OnPanelOpen, so reopening the hub never adds a
        /// second listener to a button.
        /// </summary>
        protected override void OnUIInit()
        {
            m_BtnSign.onClick.AddListener(() => UIMgr.S.OpenTopPanel(CreditUI.CreditSignPanel));
            m_BtnTask.onClick.AddListener(() => UIMgr.S.OpenTopPanel(CreditUI.CreditTaskPanel));
            m_BtnDraw.onClick.AddListener(() => UIMgr.S.OpenTopPanel(CreditUI.CreditDrawPanel));
            m_BtnBreakEgg.onClick.AddListener(() => UIMgr.S.OpenTopPanel(CreditUI.CreditBreakEggPanel));
            m_BtnRank.onClick.AddListener(() => UIMgr.S.OpenTopPanel(CreditUI.CreditRankPanel));
            m_BtnJackpot.onClick.AddListener(() => UIMgr.S.OpenTopPanel(CreditUI.CreditJackpotPanel));
            m_BtnInvitation.onClick.AddListener(() => UIMgr.S.OpenTopPanel(CreditUI.CreditInvitationPanel));
            m_BtnClose.onClick.AddListener(CloseSelfPanel);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            // InitItems here pairs with ClearItems in OnClose, so each open starts from an emptied
            // group.
            m_GroupAchievement.InitItems(this);
        }

        protected override void OnClose()
        {
            m_GroupAchievement.ClearItems();
        }
    }
}
