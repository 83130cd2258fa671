/*
 * Maps a withdraw mission id to its row in the condition table, matching the switch in
 * CreditWithdrawConditionItemBase.RefreshItem.
 */
using UnityEngine;
using UnityEngine.UI;
namespace SydaTia.Game
{
    public static class WithdrawConditionHelper
    {
        public static int GetIDByMissionID(string missionId)
        {
            switch (missionId)
            {
                case "new_man_mission":
                    {
                        return 0;
                    }
                case "active_mission":
                    {
                        return 1;
                    }
                case "share_mission":
                    {
                        return 2;
                    }
                case "cash_100":
                    {
                        return 3;
                    }
            }
            // Any other id, including null, returns 100; CanWithdraw treats ids above 3 as having
            // no condition.
            return 100;
        }
    }
}
