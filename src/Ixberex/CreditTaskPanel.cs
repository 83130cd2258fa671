/*
 * Shows the daily task list and the button for the bonus after all daily tasks are done. On open
 * it subscribes to daily-clear and reward-verified events, clears the task red point, fills the
 * task group and sets the bonus button state. Pressing the button only submits the staged bonus
 * mission. The button is redrawn when one of those events comes back, and the task items are
 * cleared on close.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    public class CreditTaskPanel : AbstractAnimPanel
    {
        [SerializeField] private Button m_BtnTotalReward;
        [SerializeField] private DOTweenAnimation m_AnimReward;
        [SerializeField] private Text m_TxtReward;
        [SerializeField] private Text m_TxtTitle;
        [SerializeField] private Button m_BtnClose;
        [SerializeField] private CreditDailyTaskGroup m_GroupDaily;

        protected override void OnUIInit()
        {
            base.OnUIInit();

            m_BtnClose.onClick.AddListener(OnClickClose);
            m_BtnTotalReward.onClick.AddListener(OnClickReward);
        }


        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);

            RegisterEvent<CreditEventID>(CreditEventID.OnCreditTaskDailyClear, SetTotalRewardState);
            RegisterEvent<CreditEventID>(CreditEventID.OnCreditTaskRewardVerified, SetTotalRewardState);
            EventSystem.S.Send(CreditEventID.OnCreditTaskRedPoint, false);
            m_GroupDaily.InitItems(this);

            // Sets the first state directly, since neither subscribed event is raised on open.
            SetTotalRewardState(0);
        }

        protected override void OnClose()
        {
            base.OnClose();
            m_GroupDaily.ClearItems();

        }

        private void OnClickClose()
        {
            CloseSelfPanel();
        }

        private void OnClickReward()
        {
            // The mission id is staged through CreditUtils from the base bonus id.
            CreditServerMgr.S.MissionSubmit(CreditUtils.GetStagedMissionId(CreditDefine.MISSION_DAILY_CLEAR_BONUS));
        }

        /// <summary>
        /// Has three states. All tasks done but not claimed plays the reward animation and enables
        /// the button in red. All done and claimed disables it in grey. Otherwise the button is
        /// disabled and tinted, and shows progress, such as 3 of 5 tasks completed.
        /// </summary>
        private void SetTotalRewardState(int key, params object[] args)
        {
            // The animation is paused first, so it plays only in the claimable state.
            m_AnimReward.DOPause();
            if (DataClassHandler<CreditLocalData>.data.taskData.IsTasksAllComplete())
            {
                if (!DataClassHandler<CreditLocalData>.data.taskData.isTotalReward)
                {
                    m_AnimReward.DOPlay();
                    m_BtnTotalReward.interactable = true;
                    m_TxtReward.text = "领取奖励";
                    m_TxtReward.color = Helper.String2ColorHex("BE230F");
                }
                else
                {
                    m_BtnTotalReward.interactable = false;
                    m_TxtReward.text = "已领取";
                    m_TxtReward.color = Helper.String2ColorHex("464646");
                }
                // Clears the tint that the incomplete state puts on the button graphic.
                m_BtnTotalReward.targetGraphic.color = Color.white;
            }
            else
            {
                m_BtnTotalReward.interactable = false;
                m_BtnTotalReward.targetGraphic.color = Helper.String2ColorHex("C38D8D");
                m_TxtReward.color = Helper.String2ColorHex("FFE15C");
                m_TxtReward.text = string.Format("完成<color=#1fbbfc>{0}</color>/{1}任务后领取", DataClassHandler<CreditLocalData>.data.taskData.GetTaskCompleteCount(), DataClassHandler<CreditLocalData>.data.taskData.GetDailyMap().Count);
            }
        }
        
    }
}
