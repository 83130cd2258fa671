/*
 * The withdrawal screen. It shows the token balance in yuan, the bound WeChat account and a toggle
 * list of withdraw options from withdrawData. Picking an option refreshes the condition view and
 * the withdraw button sprite. On open it requests the invite record, and OnClickWithdraw waits for
 * that reply before checking the agreement, binding, conditions and points and opening one of
 * three confirm panels. Server replies arrive as events registered in OnPanelOpen, which rerun
 * UpdateToken, UpdateItems and UpdateWithDrawWayUI.
 */
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Ixberex
{
    public class CreditWithdrawPanel : AbstractPanel
    {
        [SerializeField] private Text m_TxtTokens;
        [SerializeField] private Button m_BtnReport;
        [SerializeField] private Button m_BtnBind;
        [SerializeField] private ScrollRect m_Scroll;
        [SerializeField] private ToggleGroup m_ToggleGroup;

        [SerializeField] private Button m_BtnBack;
        [SerializeField] private Button m_BtnWithdraw;


        [SerializeField] private Button m_BtnAgreement;
        [SerializeField] private Toggle m_TogAgreement;
        [SerializeField] private CreditWithdrawConditionItemBase m_ConditionItem;
        [SerializeField] private Button m_BtnOpenCondition;
        [SerializeField] private Text m_TxtBtnOpen;
        [SerializeField] private Transform m_TranArrowOpen;

        /// <summary>
        /// Mirrors whether the condition view was last expanded.
        /// </summary>
        private bool m_OpenCondition = false;

        [SerializeField] private Text m_TxtWechat;
        [SerializeField] private NetImageView m_Portrait;

        private Toggle[] m_Toggles;

        /// <summary>
        /// The option slots found under the toggle group. Options beyond their count are not shown.
        /// </summary>
        private CreditWithdrawItemBase[] m_WithdrawItems;
        /// <summary>
        /// The picked option, or null when nothing is picked.
        /// </summary>
        private CreditWithdrawItemBase m_CurItem = null;
        /// <summary>
        /// True from each open until the invite reply arrives. While it is set, withdrawals are
        /// blocked.
        /// </summary>
        private bool m_IsFetchingInvite;
        private bool m_IsInviteOk;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnBack.onClick.AddListener(OnClickBack);
            m_BtnWithdraw.onClick.AddListener(OnClickWithdraw);
            m_BtnReport.onClick.AddListener(OnClickReport);
            // The record button is kept hidden.
            m_BtnReport.gameObject.SetActive(false);
            m_BtnBind.onClick.AddListener(OnClickBind);
            m_BtnAgreement.onClick.AddListener(OnClickAgreement);
            m_BtnOpenCondition.onClick.AddListener(OnClickCondition);

            UpdateWithDrawWayUI();

            // OnTogglePick cannot tell which toggle fired, so it reads the active toggle of the
            // group and gets the item from it.
            m_WithdrawItems = m_ToggleGroup.GetComponentsInChildren<CreditWithdrawItemBase>();
            m_Toggles = m_ToggleGroup.GetComponentsInChildren<Toggle>();
            for (int i = 0; i < m_Toggles.Length; i++)
            {
                // Clearing the listeners first ensures each toggle calls OnTogglePick exactly
                // once.
                m_Toggles[i].onValueChanged.RemoveAllListeners();
                m_Toggles[i].onValueChanged.AddListener(OnTogglePick);
            }
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
            // Both flags are reset on every open, so an invite result from an earlier opening
            // cannot unlock the larger withdrawals.
            m_IsInviteOk = false;
            m_IsFetchingInvite = true;
            RegisterEvent<CreditEventID>(CreditEventID.OnCreditPtUpdate, UpdateToken);
            RegisterEvent<CreditEventID>(CreditEventID.OnCreditWithdrawInfoFetched, UpdateItems);
            RegisterEvent<CreditEventID>(CreditEventID.OnCreditUserInfoFetched, UpdateUI);
            RegisterEvent<CreditEventID>(CreditEventID.OnCreditInviteInfoFetched, OnCreditInviteInfoFetched);
            CreditServerMgr.S.GetInviteRecord();
            // With the pick cleared, UpdateItems selects the first open option again.
            m_CurItem = null;
            // Draws first with the cached data. The registered events redraw the panel when fresh
            // data arrives.
            UpdateToken(0);
            UpdateItems(0);
            // Uses preferred height, so the list grows and shrinks with the visible options.
            m_ToggleGroup.gameObject.AddMissingComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.PreferredSize;
        }

        /// <summary>
        /// 更新提现方式UI显示
        /// </summary>
        public void UpdateWithDrawWayUI()
        {
            // An empty wechatId means no account is bound, so the bind button is shown instead of
            // the account name.
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.wechatId))
            {
                m_TxtWechat.gameObject.SetActive(false);
                m_BtnBind.gameObject.SetActive(true);
            }
            else
            {
                m_TxtWechat.gameObject.SetActive(true);
                m_BtnBind.gameObject.SetActive(false);
                m_Portrait.imageUrl = DataClassHandler<CreditLocalData>.data.headImgurl;
                m_TxtWechat.text = DataClassHandler<CreditLocalData>.data.nickname;
            }
        }

        private void UpdateUI(int key, params object[] param)
        {
            UpdateWithDrawWayUI();
        }

        protected override void OnClose()
        {
            base.OnClose();
            // Tells listeners that the settings flow has returned.
            EventSystem.S.Send(CreditEventID.OnCreditSettingBack);
        }

        /// <summary>
        /// Divides the parsed strPt by todayRatio and formats the result with two decimals and
        /// group separators. For example, "1500" with a ratio of 1000 shows 1.50. float.Parse
        /// throws if strPt is not a number.
        /// </summary>
        private void UpdateToken(int key, params object[] args)
        {
            // 更新多少代币 用代币 换成 多少人民币显示
            m_TxtTokens.text = string.Format("{0:N2}元",
                float.Parse(DataClassHandler<CreditLocalData>.data.strPt) / (float)DataClassHandler<CreditLocalData>.data.withdrawData.todayRatio);
        }

        /// <summary>
        /// Hides every slot, then fills the slots in order with options whose missionId does not
        /// start with the activity withdraw prefix. Filling stops when the slots run out. For
        /// example, with options A (activity), B (open) and C (closed), B goes to slot 0 and C goes
        /// to slot 1 disabled. B becomes the pick if nothing was picked.
        /// </summary>
        private void UpdateItems(int key, params object[] args)
        {
            //第一次打开界面，选中的是列表从上往下的第一个可以显示的选项，首次，选中的选项依然是第一个可以显示的选项。
            int _index = 0;

            for (int i = 0; i < m_WithdrawItems.Length; i++)
            {
                m_WithdrawItems[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < DataClassHandler<CreditLocalData>.data.withdrawData.lstItems.Count; i++)
            {
                if (_index >= m_WithdrawItems.Length)
                    break;
                // Activity withdraw options are skipped and do not use up a slot.
                if (!DataClassHandler<CreditLocalData>.data.withdrawData.lstItems[i].missionId.StartsWith(CreditDefine.MISSION_ACTIVITY_WITHDRAW))
                {
                    m_WithdrawItems[_index].gameObject.SetActive(true);
                    m_WithdrawItems[_index].EnableItem(!DataClassHandler<CreditLocalData>.data.withdrawData.lstItems[i].close);
                    // A closed option loses its pick, so that the next open one is picked below.
                    if (m_CurItem == m_WithdrawItems[_index] && DataClassHandler<CreditLocalData>.data.withdrawData.lstItems[i].close)
                    {
                        m_CurItem = null;
                    }
                    // The slot receives the option's position in lstItems, not its slot position.
                    m_WithdrawItems[_index].UpdateItem(i, DataClassHandler<CreditLocalData>.data.withdrawData.lstItems[i]);
                    //如果没有选中的。确保在列表中强制选中一个合法的。
                    if (m_CurItem == null && m_WithdrawItems[_index].gameObject.activeSelf && !DataClassHandler<CreditLocalData>.data.withdrawData.lstItems[i].close)
                    {
                        m_CurItem = m_WithdrawItems[_index];
                        // The toggle is switched on only when the slot has one.
                        if (m_WithdrawItems[_index].GetComponent<Toggle>())
                        {
                            m_WithdrawItems[_index].GetComponent<Toggle>().isOn = true;
                        }
                        m_ConditionItem.RefreshItem(m_CurItem);
                        RefreshBtnWithdraw();
                    }
                    _index++;
                }
            }
        }

        /// <summary>
        /// The fetching flag is cleared even when the reply carries no data. In that case the
        /// withdrawal goes on with the invite check failed.
        /// </summary>
        private void OnCreditInviteInfoFetched(int key, params object[] args)
        {
            m_IsFetchingInvite = false;

            if (args != null && args.Length > 0)
            {
                var _data = (CreditHttpPortData.Get_Invitation_Record.SubData)args[0];
                // Both the total and the valid invite counts must reach the required count. For
                // example, with 3 needed, a total of 5 and 2 valid still fails.
                if (_data.total >= CreditRemoteConfMgr.S.invitationHandler.inviteCountNeed
                    && _data.valid >= CreditRemoteConfMgr.S.invitationHandler.inviteCountNeed)
                {
                    m_IsInviteOk = true;
                }
            }
        }

        private void OnTogglePick(bool isOn)
        {
            // Switching inside the group fires off for the old toggle and on for the new one. Only
            // the on event is handled.
            if (isOn)
            {
                GetCurToggle();
            }
        }

        private void GetCurToggle()
        {
            // When no toggle is on, the null-conditional leaves m_CurItem null.
            m_CurItem = m_ToggleGroup.GetActive()?.GetComponent<CreditWithdrawItemBase>();
            m_ConditionItem.RefreshItem(m_CurItem);
            RefreshBtnWithdraw();
        }
        private void RefreshBtnWithdraw()
        {
            // The button is yellow only when the conditions are met and the points reach needPt,
            // and grey otherwise. It stays clickable either way, because OnClickWithdraw checks
            // everything again.
            m_BtnWithdraw.GetComponent<Image>().sprite = FindSprite(m_ConditionItem.CanWithdraw(m_CurItem) && DataClassHandler<CreditLocalData>.data.GetPts() >= m_CurItem.needPt ? "Withdraw_btnyellow" : "Withdraw_btngrey");
        }
        private void OnClickBack()
        {
            CloseSelfPanel();
        }

        private void OnClickAgreement()
        {
            Application.OpenURL(CreditHttpConfig.cooperAgreement);
        }

        private void OnClickCondition()
        {
            // Reads the current active state of the condition view rather than m_OpenCondition.
            // The label switches, and the arrow turns to 0 degrees when open and -180 degrees when
            // closed.
            m_OpenCondition = !m_ConditionItem.gameObject.activeSelf;
            m_ConditionItem.ShowCondition(m_OpenCondition);
            m_TxtBtnOpen.text = m_OpenCondition ? "收起" : "展开";
            m_TranArrowOpen.localEulerAngles = new Vector3(0, 0, m_OpenCondition ? 0 : -180f);
        }
        private float m_LittleCash = 5; //5元内的提现直接审核

        private void OnClickWithdraw()
        {
            // The checks run in this order, and the first failure shows its message and stops.
            // With no option picked, nothing happens after the first two checks.
            if (!m_TogAgreement.isOn)
            {
                FloatMessage.S.ShowMsg("请先阅读并同意结算协议！");
                return;
            }

            if (m_IsFetchingInvite)
            {
                FloatMessage.S.ShowMsg("服务器验证中数据中,请稍等");
                return;
            }

            if (m_CurItem != null)
            {
                if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.wechatId))
                {
                    FloatMessage.S.ShowMsg("请先绑定微信账号！");
                    return;
                }

                if (!m_ConditionItem.CanWithdraw(m_CurItem))
                {
                    FloatMessage.S.ShowMsg("提现条件未完成！");
                    return;
                }

                if (DataClassHandler<CreditLocalData>.data.GetPts() < m_CurItem.needPt)
                {
                    FloatMessage.S.ShowMsg("金币不足");
                    return;
                }

                // The test is inclusive: a cash value of 5 takes the small-cash panel, while 5.01
                // goes on to the invite check.
                if (m_CurItem.cash <= m_LittleCash) //5元以内的提现单，直接提现，不需二次确定。
                {

                    UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.LittleCashCommitPanel, null, m_CurItem.missionId);
                }
                else
                {
                    // Large withdrawals with enough invites go to the commit panel with the
                    // mission id. Without enough invites they go to the confirm panel with the
                    // option index.
                    if (m_IsInviteOk)
                    {
                        UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.CreditWithdrawCommitPanel, null, m_CurItem.missionId);
                    }

                    else
                    {
                        UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.CreditWithdrawConfirmPanel, null, m_CurItem.index);
                    }
                }
            }
        }

        private void OnClickReport()
        {
            UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.CreditPopRecordPanel);
        }

        /// <summary>
        /// 绑定按钮事件
        /// </summary>
        private void OnClickBind()
        {
            // Starts a WeChat login only when no account is bound. The account view is redrawn by
            // UpdateUI when OnCreditUserInfoFetched arrives.
            if (string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.wechatId))
            {
                WeShareMgr.S.Login(LoginType.Wechat);
            }
        }

        private void OnClickCopy()
        {
            UniClipboard.SetText(DataClassHandler<CreditLocalData>.data.inviteCode);
        }

        public override BackKeyCodeResult OnBackKeyDown()
        {
            OnClickBack();
            // Closes the panel and stops the back key from being handled further.
            return BackKeyCodeResult.PROCESS_AND_BLOCK;
        }
    }
}
