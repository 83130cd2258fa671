/*
 * Checks the save layer and table parsing, each test on a new process with its own save folder.
 * DataClassHandler<T>.Save writes the current data and Load reads it back, so a change made after
 * the last Save is lost by Load. The table test feeds tab-separated text straight into a table's
 * Parse.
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
    /// Saves through DataClassHandler and the table reader through a real table's Parse.
    /// </summary>
    public class DataTests
    {
        static void Fresh()
        {
            TestProcess.Start();
        }

        static GameData Data => DataClassHandler<GameData>.data;

        [Fact]
        public void SavedLevelSurvivesReloadAndUnsavedChangeDoesNot()
        {
            Fresh();
            // A new save starts at level 1.
            Assert.Equal(1, Data.GetCurLevel());
            Data.levelData.level = 7;
            Data.playedDays = 3;
            DataClassHandler<GameData>.Save();
            Data.levelData.level = 9;
            // Load brings back the saved 7 and drops the unsaved 9.
            DataClassHandler<GameData>.Load();
            Assert.Equal(7, Data.GetCurLevel());
            Assert.Equal(3, (int)Data.playedDays);
        }

        [Fact]
        public void AutoSaveWritesADirtyRecord()
        {
            Fresh();
            // Constructing PlayerInfoMgr starts its auto-save; 1.5 s of engine time lets it write
            // the changed record that Load then reads.
            new PlayerInfoMgr();
            PlayerInfoMgr.AddGameToken(100);
            EngineHost.RunFor(1.5f);
            DataClassHandler<GameData>.Load();
            // The starting 5000 tokens plus the 100 added; ResetData returns to 5000.
            Assert.Equal("5100", Data.GetGameTokenCount().ToString());
            Data.ResetData();
            Assert.Equal("5000", Data.GetGameTokenCount().ToString());
        }

        [Fact]
        public void ClearCountsOfATypeNewToTheListsKeepDailyAndLevelApart()
        {
            Fresh();
            // Each clear counts toward both the daily and the per-level tally; ResetLevelParams
            // clears only the per-level one.
            Data.levelData.SaveBallClearInfo(BallType.IceBox, 1);
            Data.levelData.SaveBallClearInfo(BallType.IceBox, 1);
            Assert.Equal(2, Data.levelData.GetDailyBallCount(BallType.IceBox));
            Assert.Equal(2, Data.levelData.GetLevelBallCount(BallType.IceBox));
            Data.levelData.ResetLevelParams();
            Assert.Equal(2, Data.levelData.GetDailyBallCount(BallType.IceBox));
            Assert.Equal(0, Data.levelData.GetLevelBallCount(BallType.IceBox));
        }

        [Fact]
        public void TableColumnsByHeaderShortRowsAndFirstDuplicateWins()
        {
            Fresh();
            // Columns are found by header, not position: Note is ignored, row two has no Cash so
            // it stays null, and row three repeats Id 0, so the first row with that id is kept and
            // the count is 2.
            string file = "NeedPt\tNote\tId\tCash\n300\tx\t0\t0.3\n500\ty\t1\n700\tz\t0\t9\n";
            TDCreditWithdrawTable.Parse(Encoding.UTF8.GetBytes(file));
            Assert.Equal(2, TDCreditWithdrawTable.count);
            Assert.Equal("0.3", TDCreditWithdrawTable.GetData(0).cash);
            Assert.Equal(300, TDCreditWithdrawTable.GetData(0).needPt);
            Assert.Null(TDCreditWithdrawTable.GetData(1).cash);
            Assert.Equal(500, TDCreditWithdrawTable.GetData(1).needPt);
        }
    }
}
