/*
 * Tests the credit data rules without any UI. Fresh starts a new device save and loads small
 * tab-separated tables for constants, draw rules, tasks, achievements and jackpot items, then
 * builds the server-id dictionaries from them. Each test calls the data and manager methods
 * directly and reads the results back, sometimes after a Save/Load round trip to show the state is
 * kept. Event handlers are registered on EventSystem.S and removed inside the same test.
 */
using System;
using System.IO;
using System.Text;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Rules of the credit data: daily reset, sign-in, egg draws, jackpot items, task progress, points.
    /// </summary>
    public class CreditDataTests
    {
        static void Fresh()
        {
            TestProcess.Start();
            // Each table is a header row followed by tab-separated rows. These constants give 10
            // daily draws and 5 break draws, the counts checked after a reset.
            TDCreditConstTable.Parse(Bytes("Key\tValue\nDAILY_DRAW_LIMIT\t10\nDAILY_BREAK_DRAW_LIMIT\t5\n"));
            // InitConst runs after Parse, so it sees these rows.
            TDCreditConstTable.InitConst();
            // Rule 1 allows 2 draws and rule 2 allows one, which the limit checks below rely on.
            TDCreditDrawRuleTable.Parse(Bytes("Id\tAmount\tWeight\tLimit\n0\t10\t40\t0\n1\t50\t10\t2\n2\t100\t5\t1\n"));
            // Goals: 3 ad shows, 1 draw, and 2 completed tasks for the count task. Only the last
            // task has CanDouble 0.
            TDCreditTaskTable.Parse(Bytes("Id\tServerId\tTitle\tType\tGoal\tPt\tCanDouble\n"
                + "0\tdaily_videoreward\tT\tCheckAdShow\t3\t100\t1\n1\tdaily_roulette\tT\tCheckDrawCount\t1\t100\t1\n2\tdaily_bigbonus\tT\tCheckTaskCount\t2\t300\t0\n"));
            TDCreditTaskTable.InitTaskServerDict();
            TDCreditAchievementTable.Parse(Bytes("Id\tServerId\tTitle\tType\tGoal\tPt\n0\tachieve_sign\tA\tCheckSign\t7\t1000\n"));
            TDCreditAchievementTable.InitAchievementServerDict();
            // Item 1 has a max of 2 draws and shot times "3|10". Item 0 is a coin with no max.
            TDCreditJackpotItemTable.Parse(Bytes("Id\tType\tWeight\tPortId\tMaxDrawTime\tShotTime\n0\tCoin\t10\tact_coin1\t0\t\n1\tIphonePiece\t10\t\t2\t3|10\n"));
        }

        static byte[] Bytes(string s) => Encoding.UTF8.GetBytes(s);

        static CreditLocalData Data => DataClassHandler<CreditLocalData>.data;

        [Fact]
        public void DailyResetRestoresCountsAndTasksAndSurvivesASave()
        {
            Fresh();
            Data.ResetDailyParams();
            Data.drawData.AddDailyCount();
            Data.drawData.AddDrawRecord(2);
            Data.DoDropBonus();
            Data.CheckTasks(nameof(CreditTaskType.CheckDrawCount));
            Data.taskData.isTotalReward = true;
            DataClassHandler<CreditLocalData>.Save();
            DataClassHandler<CreditLocalData>.Load();
            // One daily count was used, so 10 becomes 9. Rule 2 is limited after a single draw,
            // since its limit is 1. The draw task, with goal 1, is complete. All of this survived
            // the Save/Load.
            Assert.Equal(9, Data.drawData.dailyCount);
            Assert.True(Data.drawData.GetRecord(2).limited);
            Assert.True(Data.taskData.GetDailyMap()[1].completed);

            Data.ResetDailyParams();
            // A second reset restores both counts from the constants and rebuilds the three daily
            // tasks, none of them complete.
            Assert.Equal(10, Data.drawData.dailyCount);
            Assert.Equal(5, Data.drawData.dailyBreakCount);
            Assert.Null(Data.drawData.GetRecord(2));
            Assert.Equal(0, Data.dropBonusCount);
            Assert.False(Data.taskData.isTotalReward);
            Assert.Equal(3, Data.taskData.GetDailyMap().Count);
            Assert.Equal(0, Data.taskData.GetTaskCompleteCount());
        }

        [Fact]
        public void SignOncePerDayAndVerifiedMissionsSign()
        {
            Fresh();
            Data.signData.DoSign();
            Data.signData.DoSign();
            // The second DoSign on the same day is ignored, so the sign id stays 1.
            Assert.Equal(1, Data.signData.signId);
            Assert.True(Data.signData.isGetDaily());

            Data.signData.lastSignDate = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");
            Assert.False(Data.signData.isGetDaily());
            // The sign date is emptied so today's sign is open again.
            Data.signData.lastSignDate = "";
            // Creating CreditLocalInfoMgr lets the verified-mission events below reach the sign
            // data.
            new CreditLocalInfoMgr();
            var result = new CreditHttpPortData.Mission_Submit.SubData() { record = new CreditHttpPortData.Mission_Submit.Record() { mission_id = "sign_2" } };
            EventSystem.S.Send(CreditEventID.OnCreditMissionVerified, result, 0);
            result.record.mission_id = "stage2_draw_sign1";
            EventSystem.S.Send(CreditEventID.OnCreditMissionVerified, result, 0);
            // "sign_2" moves the daily sign to id 2, and "stage2_draw_sign1" signs the withdraw
            // sign data once.
            Assert.Equal(2, Data.signData.signId);
            Assert.Equal(1, Data.withdrawSignData.signId);
            Assert.True(Data.withdrawSignData.isGetDaily());
        }

        [Fact]
        public void DrawsStopAtZeroAndRulesStopAtTheirLimit()
        {
            Fresh();
            Data.ResetDailyParams();
            for (int i = 0; i < 12; i++)
            {
                Data.drawData.AddDailyCount();
            }
            // Twelve uses starting from 10 stop at 0 and don't go negative.
            Assert.Equal(0, Data.drawData.dailyCount);

            Data.drawData.AddDrawRecord(0);
            Data.drawData.AddDrawRecord(1);
            Assert.False(Data.drawData.GetRecord(0).limited);
            Assert.False(Data.drawData.GetRecord(1).limited);
            Data.drawData.AddDrawRecord(1);
            // The second record of rule 1 reaches its limit of 2, so the 20 random picks below
            // never choose it.
            Assert.True(Data.drawData.GetRecord(1).limited);
            var drawMgr = new CreditDrawMgr();
            for (int i = 0; i < 20; i++)
            {
                Assert.NotEqual(1, drawMgr.GetRandomTarId());
            }
        }

        [Fact]
        public void JackpotItemIsGivenAtItsShotTimeAndNeverPastItsMax()
        {
            Fresh();
            var jackpot = DataClassHandler<CreditJackpotData>.data;
            var phone = jackpot.GetSingleDrawItemData(1);
            // Both shot times parsed from "3|10" match and 4 doesn't. The unknown id 5 gives null.
            Assert.True(phone.CheckIsShotTime(3));
            Assert.True(phone.CheckIsShotTime(10));
            Assert.False(phone.CheckIsShotTime(4));
            Assert.Null(jackpot.GetSingleDrawItemData(5));

            var jackpotMgr = new CreditJackpotMgr();
            jackpot.AddDrawnCount(3);
            // After 3 drawn, the next draw falls on item 1's shot time, so item 1 is given.
            Assert.Equal(1, jackpotMgr.GetRandomDrawId());
            phone.AddOneTime();
            phone.AddOneTime();
            DataClassHandler<CreditJackpotData>.Save();
            DataClassHandler<CreditJackpotData>.Load();
            // Two AddOneTime calls reach item 1's max of 2, and this holds after Save/Load. Only
            // item 0 is drawn from then on.
            Assert.True(DataClassHandler<CreditJackpotData>.data.GetSingleDrawItemData(1).CheckIsMax());
            for (int i = 0; i < 20; i++)
            {
                Assert.Equal(0, jackpotMgr.GetRandomDrawId());
            }
        }

        [Fact]
        public void TasksCompleteByTypeAndACountTaskFollows()
        {
            Fresh();
            Data.taskData.StartTasks();
            string claimed = null;
            // args[0] is the server id of the claimed task.
            OnEvent onGet = (key, args) => claimed = args[0].ToString();
            EventSystem.S.Register(CreditEventID.OnCreditTaskRewardGet, onGet);

            Data.CheckTasks(nameof(CreditTaskType.CheckAdShow));
            Data.CheckTasks(nameof(CreditTaskType.CheckAdShow));
            Data.taskData.GetDailyMap()[0].RequestReward();
            // Two of the three ad shows leave the task open, so asking for its reward sends no
            // event.
            Assert.Null(claimed);
            Data.CheckTasks(nameof(CreditTaskType.CheckAdShow));
            Data.CheckTasks(nameof(CreditTaskType.CheckDrawCount));
            // The third ad show and one draw complete two tasks, and that completes the count task
            // with goal 2 too.
            Assert.True(Data.taskData.IsTasksAllComplete());
            Data.taskData.GetDailyMap()[0].RequestReward();
            Assert.Equal("daily_videoreward", claimed);
            EventSystem.S.UnRegister(CreditEventID.OnCreditTaskRewardGet, onGet);
        }

        [Fact]
        public void PointsParseFromTheServerAndAddUp()
        {
            Fresh();
            // An empty save has 0 points.
            Assert.Equal("0", Data.GetPts().ToString());
            int updates = 0;
            OnEvent onPt = (key, args) => updates++;
            EventSystem.S.Register(CreditEventID.OnCreditPtUpdate, onPt);
            Data.UpdateNetData(new CreditHttpPortData.UserData() { id = "7", coin = 12000, invitation_code = "AB" });
            Data.AddPtCount(new BigInteger("99999999999"));
            EventSystem.S.UnRegister(CreditEventID.OnCreditPtUpdate, onPt);
            Assert.Equal("7", Data.userId);
            Assert.Equal("AB", Data.inviteCode);
            // 12000 from the server plus 99999999999 gives 100000011999, and each of the two calls
            // sends one update.
            Assert.Equal("100000011999", Data.strPt);
            Assert.Equal(2, updates);
            Data.strPt = "";
            // An empty point string reads as 0.
            Assert.Equal("0", Data.GetPts().ToString());
        }
    }
}
