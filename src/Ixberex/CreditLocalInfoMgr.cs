namespace Ixberex
{
    /// <summary>
    /// Keeps CreditLocalData in step with the server: task checks, and sign-ins and the daily-clear
    /// bonus once their missions are verified (CreditTaskMgr marks daily tasks and achievements).
    /// Created once by CreditMgr.InitInfo.
    /// </summary>
    public class CreditLocalInfoMgr
    {
        public CreditLocalInfoMgr()
        {
            EventSystem.S.Register(CreditEventID.OnCreditTaskTrigger, OnCreditTaskTrigger);
            EventSystem.S.Register(CreditEventID.OnCreditMissionVerified, OnCreditMissionVerified);
        }

        private void OnCreditTaskTrigger(int key, params object[] args)
        {
            if (args.Length > 0)
            {
                CreditLocalData.data.CheckTasks(args[0].ToString());
            }
        }

        private void OnCreditMissionVerified(int key, params object[] args)
        {
            var result = (CreditHttpPortData.Mission_Submit.SubData)args[0];
            var data = CreditLocalData.data;
            string id = CreditUtils.GetOriginMissionId(result.record.mission_id);
            // "draw_sign" before "sign_", as in CreditTaskMgr.
            if (id.StartsWith(CreditDefine.MISSION_WITHDRAW_SIGN))
            {
                data.withdrawSignData.DoSign();
                EventSystem.S.Send(CreditEventID.OnCreditDoWithdrawSign);
            }
            else if (id.StartsWith(CreditDefine.MISSION_SIGN))
            {
                data.signData.DoSign();
                EventSystem.S.Send(CreditEventID.OnCreditDoSign);
                EventSystem.S.Send(CreditEventID.OnCreditTaskTrigger, CreditTaskType.CheckSign);
            }
            else if (id == CreditDefine.MISSION_DAILY_CLEAR_BONUS)
            {
                data.taskData.isTotalReward = true;
                EventSystem.S.Send(CreditEventID.OnCreditTaskDailyClear);
            }
        }
    }
}
