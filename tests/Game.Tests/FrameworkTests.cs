/*
 * Exercises the framework pieces the game relies on: Timer, EventSystem, the GameObject pool and
 * the guide steps, each on a fresh process from TestProcess.Start. Timer tests advance engine time
 * through EngineHost and record the firing numbers passed to callbacks. Event tests use enum
 * values as keys, and KeyA and KeyB share a member name so the tests can show that the key
 * includes the enum type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class FrameworkTests
    {
        enum KeyA { X }
        enum KeyB { X }

        static void Fresh()
        {
            TestProcess.Start();
        }

        [Fact]
        public void TimerFiresAfterOneIntervalWithCountAndRepeat()
        {
            Fresh();
            var counts = new List<int>();
            // Interval 1 s, at most 3 firings; the callback gets the firing number, starting at 1.
            int id = Timer.S.Post2Scale(i => counts.Add(i), 1f, 3);
            Assert.True(id > 0);
            EngineHost.RunFor(0.9f);
            Assert.Empty(counts);
            // 0.9 s falls short of the interval; 0.2 s more reaches 1.1 s and fires once.
            EngineHost.RunFor(0.2f);
            Assert.Equal(new[] { 1 }, counts);
            // Five more seconds would allow five firings, but the count of 3 stops it.
            EngineHost.RunFor(5f);
            Assert.Equal(new[] { 1, 2, 3 }, counts);
        }

        [Fact]
        public void TimerRepeatsForeverUntilCancelledInItsCallback()
        {
            Fresh();
            int last = 0, id = 0;
            // A count of -1 repeats with no end; at 0.1 s over 3 s it would fire about 30 times,
            // but the callback cancels at firing 5.
            id = Timer.S.Post2Really(i =>
            {
                last = i;
                if (i == 5)
                {
                    Timer.S.Cancel(id);
                }
            }, 0.1f, -1);
            EngineHost.RunFor(3f);
            Assert.Equal(5, last);
            Timer.S.Cancel(id);
        }

        [Fact]
        public void EventKeysAreToldApartByEnumType()
        {
            Fresh();
            var es = new EventSystem();
            int a = 0;
            es.Register(KeyA.X, (k, args) => a++);
            // Same member name, different enum type, so the KeyA listener is not called.
            es.Send(KeyB.X);
            es.Send(KeyA.X);
            Assert.Equal(1, a);
        }

        [Fact]
        public void DuplicateRegistrationFiresTwice()
        {
            Fresh();
            var es = new EventSystem();
            int n = 0;
            OnEvent fn = (k, args) => n++;
            es.Register(KeyA.X, fn);
            // The same delegate registered twice fires twice per Send; UnRegister removes one
            // copy, so the sends give 2 + 1 = 3.
            es.Register(KeyA.X, fn);
            es.Send(KeyA.X);
            es.UnRegister(KeyA.X, fn);
            es.Send(KeyA.X);
            Assert.Equal(3, n);
        }

        [Fact]
        public void UnRegisterDuringSendDoesNotBreakTheSend()
        {
            Fresh();
            var es = new EventSystem();
            var calls = new List<string>();
            OnEvent second = (k, args) => calls.Add("second");
            OnEvent first = null;
            first = (k, args) =>
            {
                calls.Add("first");
                // Removing both listeners mid-send still lets second run in this send, and the
                // next Send finds none, so only two calls are recorded.
                es.UnRegister(KeyA.X, first);
                es.UnRegister(KeyA.X, second);
            };
            es.Register(KeyA.X, first);
            es.Register(KeyA.X, second);
            es.Send(KeyA.X);
            es.Send(KeyA.X);
            Assert.Equal(new[] { "first", "second" }, calls);
        }

        [Fact]
        public void PoolReusesRecycledInstancesAndStopsAtItsMax()
        {
            Fresh();
            // A pool named "Ball" holding at most 2 instances.
            GameObjectPoolMgr.S.CreatePool("Ball", new GameObject("Ball"), 2, 0);
            var first = GameObjectPoolMgr.S.Allocate("Ball");
            Assert.NotNull(GameObjectPoolMgr.S.Allocate("Ball"));
            // A third allocation past the maximum returns null.
            Assert.Null(GameObjectPoolMgr.S.Allocate("Ball"));
            // Recycling deactivates the object, and the next Allocate hands back that same
            // instance reactivated.
            GameObjectPoolMgr.S.Recycle(first);
            Assert.False(first.activeSelf);
            Assert.Same(first, GameObjectPoolMgr.S.Allocate("Ball"));
            Assert.True(first.activeSelf);
            Assert.Null(GameObjectPoolMgr.S.Allocate("NoSuchPool"));
        }

        [Fact]
        public void GuideStepLocksButtonsUntilItsEventThenRestoresThemOnce()
        {
            Fresh();
            // Each guide step paired with the event that ends it.
            var steps = new (AbstractGuideCommand step, EventID ev)[]
            {
                (new MoveCommand(), EventID.LoadShootTowerGuide),
                (new RecycleCommand(), EventID.OnItemRecycle),
                (new MergeCommand(), EventID.OnNewMaxLvl),
            };
            foreach (var (step, ev) in steps)
            {
                // A button that exists before the step starts is made non-interactable by Start.
                var old = new GameObject("old").AddComponent<Button>();
                step.Start();
                Assert.False(old.interactable);
                new GameObject("made").AddComponent<Button>();
                EventSystem.S.Send(ev);
                // The step's event makes the locked button interactable again.
                Assert.True(old.interactable);
                // The finished step no longer hears its event.
                old.interactable = false;
                EventSystem.S.Send(ev);
                Assert.False(old.interactable);
            }
        }
    }
}
