namespace Ixberex
{
    /// <summary>
    /// Progress of one daily task or achievement. type names what advances it: a CreditTaskType name
    /// (sent with OnCreditTaskTrigger) or one of the TYPE_ bonuses below. Copied from its table row
    /// when created, so a save does not depend on the tables.
    /// </summary>
    public class CreditTaskRecorder
    {
        internal const string TYPE_SHARE = "Share";
        internal const string TYPE_AD_BONUS = "AdBonus";
        internal const string TYPE_DROP = "Drop";

        public int id;
        public string serverId;
        public string type;
        public string title;
        public int goal;
        public int pt;
        public int current;
        public bool completed;
        public bool rewarded;

        public CreditTaskRecorder()
        {
        }

        public CreditTaskRecorder(int id, string serverId, string type, string title, int goal, int pt)
        {
            this.id = id;
            this.serverId = serverId;
            this.type = type;
            this.title = title;
            this.goal = goal;
            this.pt = pt;
        }

        public int GetPtNum()
        {
            return pt;
        }

        // A language key with {0} for the goal.
        public string GetTitle()
        {
            return title;
        }

        // The server's bonus for this mission.
        public void UpdatePt(int bonus)
        {
            pt = bonus;
        }

        // Re-checks the progress when something of this recorder's type happened. Sign-ins count as
        // "signed today" for a daily task and as days signed for an achievement; the completed-task
        // count is a state; anything else counts one more.
        public void Check(string checkType, CreditLocalData data, bool daily)
        {
            if (completed || checkType != type)
            {
                return;
            }
            if (checkType == nameof(CreditTaskType.CheckSign))
            {
                current = daily ? (data.signData.isGetDaily() ? 1 : 0) : data.signData.signId;
            }
            else if (checkType == nameof(CreditTaskType.CheckTaskCount) && daily)
            {
                current = data.taskData.GetTaskCompleteCount();
            }
            else
            {
                current++;
            }
            completed = current >= goal;
        }

        // Claims a completed task: CreditMgr submits the mission.
        public void RequestReward()
        {
            if (completed && !rewarded)
            {
                EventSystem.S.Send(CreditEventID.OnCreditTaskRewardGet, serverId);
            }
        }

        // The server has paid the reward (or says it was paid before).
        public void GetReward()
        {
            completed = true;
            rewarded = true;
            EventSystem.S.Send(CreditEventID.OnCreditTaskRewardVerified);
        }
    }
}
