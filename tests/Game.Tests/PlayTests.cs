using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using HedgehogTeam.EasyTouch;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Playing a level: BallGameMgr driven as GameplayMgr drives it at start, taps through EasyTouch.
    /// Test balls are laid out on the row y = -4.5, away from the spawn cluster (y = 0) and the lock (y = 3.5).
    /// </summary>
    public class PlayTests
    {
        const float ROW = -4.5f;

        static LevelData Level => DataClassHandler<GameData>.data.levelData;

        /// <summary>
        /// Fresh engine and save, then the parts of the start that play needs. Runs until taps open and the
        /// level-1 guide poll (which shares the tap queue) has found a group and stopped.
        /// </summary>
        static void StartPlay()
        {
            TestProcess.Start();
            new PlayerInfoMgr();
            Level.dailyShowPopCount = GetCoinHelper.dailyMaxCount; // no red bag: big groups give a CircleBall
            EffectControl.S.InitEffectControl(ResLoader.Allocate("PlayTests"));
            SpriteControl.S.Init();
            BallGameMgr.S.Init();
            EngineHost.RunFor(3.5f);
        }

        static List<BallBase> Balls()
        {
            return EngineHost.AllGameObjects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<BallBase>())
                .Where(b => b != null && !b.isKilled).ToList();
        }

        /// <summary>Recycles every ball so a test lays out its own.</summary>
        static void ClearField()
        {
            foreach (var b in Balls())
            {
                BallGameMgr.S.RecycleBall(b);
            }
        }

        static void Put(BallType type, float x, float y = ROW, MatchStrategy strategy = MatchStrategy.Normal)
        {
            BallGameMgr.S.CreateFunctionBall(type, new Vector3(x, y, 0), strategy);
        }

        static void Tap(float x, float y = ROW, float wait = 0.1f)
        {
            EasyTouch.SimulateTouch((Vector2)Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)));
            EngineHost.RunFor(wait);
        }

        [Fact]
        public void TapOnSpawnedBallsClearsAGroupAndRefills()
        {
            StartPlay();
            Assert.Equal(55, Balls().Count(b => (int)b.ballType < 10));
            var ball = Balls().First(b => (int)b.ballType < 10);
            Tap(ball.transform.position.x, ball.transform.position.y, 2f);
            Assert.True(Level.GetLevelBallAllCount() >= 2);
            Assert.Equal(55, Balls().Count(b => (int)b.ballType < 10));
        }

        [Fact]
        public void LevelPlacesItsObstacles()
        {
            StartPlay();
            Assert.Equal(new[] { BallType.IceBox, BallType.ShellBall }, Balls().Select(b => b.ballType).Where(t => (int)t > 100).OrderBy(t => t));
            Assert.NotNull(UnityEngine.Object.FindObjectOfType<WaterColumn>());
            // The ice box takes two hits.
            var box = Balls().Single(b => b.ballType == BallType.IceBox);
            box.Kill();
            Assert.False(box.isKilled);
            box.Kill();
            Assert.True(box.isKilled);
        }

        [Fact]
        public void FloodFillTakesTouchingSameColourBallsAndGroupSizeMakesTheSpecial()
        {
            StartPlay();
            ClearField();
            // Chain of three reds 0.7 apart, a red 0.8 past its end, a blue touching the chain.
            Put(BallType.RedBall, -2f); Put(BallType.RedBall, -1.3f); Put(BallType.RedBall, -0.6f);
            Put(BallType.RedBall, 0.2f); Put(BallType.BlueBall, -1.3f, ROW + 0.6f);
            Tap(-2f);
            Assert.Equal(3, Level.GetLevelBallCount(BallType.RedBall));
            Assert.Equal(0, Level.GetLevelBallCount(BallType.BlueBall));
            Assert.DoesNotContain(Balls(), b => b.ballType > BallType.PurpleBall);

            var made = new Dictionary<int, BallType> { { 4, BallType.HorizentalBall }, { 5, BallType.CrossBall }, { 6, BallType.CircleBall }, { 7, BallType.CircleBall } };
            foreach (var kv in made)
            {
                ClearField();
                for (int i = 0; i < kv.Key; i++)
                {
                    Put(BallType.GreenBall, -2.4f + i * 0.7f);
                }
                Tap(-2.4f);
                var special = Assert.Single(Balls(), b => b.ballType > BallType.PurpleBall);
                Assert.Equal(kv.Value, special.ballType);
                Assert.Equal((MatchStrategy)kv.Value, special.strategy);
            }
        }

        [Fact]
        public void BlastsClearTheirRangeAndSkipObstacles()
        {
            StartPlay();
            // Around the special at (-2, row): yellow and purple on its row (a blast needs two balls),
            // blue one above it, yellow one above the first, green farther out, an ice box (type >= 100).
            var cases = new[]
            {
                (BallType.HorizentalBall, 1, 0),
                (BallType.CrossBall, 1, 1),
                (BallType.CircleBall, 2, 1),
            };
            foreach (var (type, yellow, blue) in cases)
            {
                ClearField();
                Level.ResetLevelParams();
                Put(type, -2f, ROW, (MatchStrategy)type);
                Put(BallType.YellowBall, 0f);
                Put(BallType.PurpleBall, 1f);
                Put(BallType.BlueBall, -2f, ROW + 1f);
                Put(BallType.YellowBall, 0f, ROW + 1f);
                Put(BallType.GreenBall, 2.5f, ROW + 1.5f);
                BallGameMgr.S.CreateIceBox(BallGameMgr.S.transform, new Vector3(-1f, ROW + 1f, 0), Vector3.zero);
                Tap(-2f, ROW, 1.2f); // past the 1 s bomb, so the spent special is gone before the next case
                Assert.Equal(yellow, Level.GetLevelBallCount(BallType.YellowBall));
                Assert.Equal(blue, Level.GetLevelBallCount(BallType.BlueBall));
                Assert.Equal(0, Level.GetLevelBallCount(BallType.GreenBall));
                Assert.Contains(Balls(), b => b.ballType == BallType.IceBox);
            }

            // A normal group tapped while a blast waits out its delay: both clear.
            ClearField();
            Level.ResetLevelParams();
            Put(BallType.HorizentalBall, -2f, ROW, MatchStrategy.Horizental);
            Put(BallType.YellowBall, 0f);
            Put(BallType.PurpleBall, 1f);
            Put(BallType.RedBall, 0f, ROW + 2.5f);
            Put(BallType.RedBall, 0.7f, ROW + 2.5f);
            Tap(-2f, ROW, 0.1f);
            Tap(0f, ROW + 2.5f, 1.2f);
            Assert.Equal(2, Level.GetLevelBallCount(BallType.RedBall));
            Assert.Equal(1, Level.GetLevelBallCount(BallType.YellowBall));
            Assert.Equal(1, Level.GetLevelBallCount(BallType.PurpleBall));
        }

        [Fact]
        public void TwoTouchingSpecialsMergeIntoTheNextKind()
        {
            StartPlay();
            foreach (var (from, to) in new[] { (BallType.HorizentalBall, BallType.CrossBall), (BallType.CrossBall, BallType.CircleBall) })
            {
                ClearField();
                Put(from, -2f, ROW, (MatchStrategy)from);
                Put(from, -1f, ROW, (MatchStrategy)from);
                Put(BallType.RedBall, 2f);
                Tap(2f, ROW, 0.6f);
                var merged = Assert.Single(Balls(), b => b.ballType > BallType.PurpleBall);
                Assert.Equal(to, merged.ballType);
                Assert.Equal((MatchStrategy)to, merged.strategy);
            }

            // A lone row ball scanned after the pair: a second tap while the pair flies merges nothing more.
            ClearField();
            Put(BallType.HorizentalBall, -2f, ROW, MatchStrategy.Horizental);
            Put(BallType.HorizentalBall, -1f, ROW, MatchStrategy.Horizental);
            Put(BallType.HorizentalBall, 1f, ROW + 2.5f, MatchStrategy.Horizental);
            Put(BallType.RedBall, 2f);
            Tap(2f, ROW, 0.1f);
            Tap(2f, ROW, 0.6f);
            Assert.Single(Balls(), b => b.ballType == BallType.CrossBall);
            Assert.Single(Balls(), b => b.ballType == BallType.HorizentalBall);
        }

        [Fact]
        public void FloorUnlocksWhenItsTargetIsMetAndLevelEndsAtItsTargets()
        {
            StartPlay();
            var floorTar = BallGameMgr.S.GetCurFloorTar(out _)[0];
            var ring = Assert.Single(BallGameMgr.S.lockInScene);
            Level.SaveBallClearInfo((BallType)floorTar.type, floorTar.count - 1);
            EventSystem.S.Send(EventID.OnBallFlyAnimFinish);
            Assert.Equal(0, BallGameMgr.S.curFloor);
            Level.SaveBallClearInfo((BallType)floorTar.type, 1);
            EventSystem.S.Send(EventID.OnBallFlyAnimFinish);
            EngineHost.RunFor(0.1f);
            Assert.Equal(1, BallGameMgr.S.curFloor);
            Assert.False(ring.goLock.GetComponent<HingeJoint2D>().enabled);

            // Level 1 asks for two colours; one short of both, then a pair of each colour finishes it.
            var tars = BallGameMgr.S.GetCurLevelTar(out _);
            Assert.Equal(2, tars.Count);
            ClearField();
            for (int i = 0; i < tars.Count; i++)
            {
                Level.SaveBallClearInfo((BallType)tars[i].type, tars[i].count - 2 - Level.GetLevelBallCount((BallType)tars[i].type));
                Put((BallType)tars[i].type, -2f + i * 2f);
                Put((BallType)tars[i].type, -1.4f + i * 2f);
            }
            Tap(-2f);
            Assert.Equal(2, Balls().Count(b => b.transform.position.y == ROW)); // one target still short
            var before = Level.GetLevelBallAllCount();
            Tap(0f, ROW, 4f);
            Assert.True(Level.GetLevelBallAllCount() - before > 30); // the finish clears every ball on the field
        }

        [Fact]
        public void LevelsAbove30AreDrawnFrom10To50WithoutRepeats()
        {
            TestProcess.Start();
            var module = new LevelLoadModule();
            module.Init(new GameObject("map").transform);
            var drawn = new List<int>();
            for (int i = 0; i < 41; i++)
            {
                Assert.True(module.LoadLevelByInfo(31 + i));
                drawn.Add(module.curLevelInfo.levelId);
            }
            Assert.Equal(Enumerable.Range(10, 41), drawn.OrderBy(n => n));
            Assert.True(module.LoadLevelByInfo(7));
            Assert.Equal(7, module.curLevelInfo.levelId);
        }
    }
}
