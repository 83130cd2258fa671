/*
 * Shows the requirement a withdrawal option must meet and reports whether it is met. A mission id
 * maps to condition row 0–3 in TDConditionTable. Progress comes from the player's level (0),
 * active days (1), or an invite count (2 and 3) cached from the OnCreditInviteInfoFetched event,
 * which is listened for from Awake until OnDestroy. RefreshItem draws the title, progress text,
 * bar and completed state; CanWithdraw compares the same progress with the target. For
 * active_mission, CanWithdraw also requires more than 72 hours between game start and server time.
 * Until the invite event arrives, invite-based progress reads 0.
 */
using Ixberex;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class CreditWithdrawConditionItemBase : MonoBehaviour
    {
        [SerializeField]
        private Text m_TxtTitle;

        [SerializeField]
        private Image m_ImgIcon;

        [SerializeField]
        private Text m_TxtProgress;

        [SerializeField]
        private Text m_TxtNumProgress;

        [SerializeField]
        private Text m_TxtComplete;

        [SerializeField]
        private Image m_ImgProgress;

        [SerializeField]
        private Image m_ImgEnable;

        [SerializeField]
        private GameObject m_GoConditionItem;

        private int m_InviteCount;
        private void Awake()
        {
            EventSystem.S.Register(CreditEventID.OnCreditInviteInfoFetched, OnCreditInviteInfoFetched);
            m_GoConditionItem.SetActive(true);
        }

        private void OnDestroy()
        {
            EventSystem.S.UnRegister(CreditEventID.OnCreditInviteInfoFetched, OnCreditInviteInfoFetched);
        }

        public void ShowCondition(bool show)
        {
            this.gameObject.SetActive(show);
        }
        public void RefreshItem(CreditWithdrawItemBase item)
        {
            m_GoConditionItem.SetActive(true);
            // This uses the same mapping as WithdrawConditionHelper.GetIDByMissionID. Any other
            // mission id hides the condition block and shows a title saying no extra threshold
            // applies.
            switch (item.missionId)
            {
                case "new_man_mission":
                    RefrshItemByID(0);
                    break;
                case "active_mission":
                    RefrshItemByID(1);
                    break;
                case "share_mission":
                    RefrshItemByID(2);
                    break;
                case "cash_100":
                    RefrshItemByID(3);
                    break;
                default:
                    m_GoConditionItem.SetActive(false);
                    m_TxtTitle.text = "提现100元后，无需额外门槛";
                    break;
            }
        }

        private void RefrshItemByID(int id)
        {
            TDCondition data = TDConditionTable.GetData(id);
            int count = GetProgress(id);
            m_TxtTitle.text = string.Format(data.title, data.target);
            // The second argument is the remaining amount clamped at 0. For example, target 5 with
            // count 3 gives 2, and count 7 gives 0.
            m_TxtProgress.text = string.Format(data.progressContent, count, data.target - count > 0 ? data.target - count : 0);
            m_TxtNumProgress.text = string.Format("{0}/{1}", count, data.target);
            // The ratio is not clamped here (target 5, count 7 gives 1.4), but Unity's fillAmount
            // setter limits it to 0–1.
            m_ImgProgress.fillAmount = (float)count / data.target;
            bool enable = count >= data.target;
            m_ImgIcon.sprite = SpriteControl.S.GetWithdrawConditionIconSprite(enable);
            // The overlay image shows only while the condition is unmet.
            m_ImgEnable.enabled = !enable;
            m_TxtComplete.text = enable ? "<color=#ff5a00>已完成</color>" : "未完成";
        }

        private int GetProgress(int id)
        {
            switch (id)
            {
                case 0:
                    return DataClassHandler<GameData>.data.GetCurLevel();
                case 1:
                    return DataClassHandler<GameData>.data.levelData.activeDays;
                case 2:
                case 3:
                    return m_InviteCount;
            }
            return 0;
        }
        public bool CanWithdraw(CreditWithdrawItemBase item)
        {
            // Unknown mission ids map to 100, which passes the id > 3 check, so those options need
            // no condition.
            int id = WithdrawConditionHelper.GetIDByMissionID(item.missionId);
            if (id > 3)
            {
                return true;
            }
            else if(item.missionId.Equals("active_mission") && GetProgress(id) >= TDConditionTable.GetData(id).target)
            {
                // active_mission needs both the active-day target and the 72-hour account age from
                // CheckActiveNormal.
                if(CheckActiveNormal())
                {
                    return true;
                }
                else {
                    return false;
                }
            }
            else
            {
                return GetProgress(id) >= TDConditionTable.GetData(id).target;
            }
        }

        private void OnCreditInviteInfoFetched(int key, params object[] args)
        {
            if(args!=null && args.Length>0)
            {
                var data = (CreditHttpPortData.Get_Invitation_Record.SubData)args[0];
                // The first argument is cast straight to the invite record type. The cached total
                // affects only later RefreshItem or CanWithdraw calls; this handler doesn't
                // redraw.
                m_InviteCount = data.total;
            }
        }
        private bool CheckActiveNormal()
        {
            // Both timestamps get "000" appended before conversion, so both go through the same
            // scaling. Duration makes the order of subtraction irrelevant; for example, a
            // 300000-second gap is about 83.3 hours and passes.
            System.TimeSpan ts = CustomExtensions.GetTimeFromTimestamp(CreditServerMgr.S.ServerTimestamp + "000") - CustomExtensions.GetTimeFromTimestamp(DataClassHandler<GameData>.data.GetGameStartTime() + "000");
            return ts.Duration().TotalHours > 72;
        }
    }
}
