/*
 * Drives the whole game through its UI, as a player would. AppTestBase starts the in-process
 * credit server for each test and stops it on Dispose. Boot starts a device with a save, creates
 * AppLoader, runs frames and can press a login button. Find picks an active object by the end of
 * its hierarchy path, and Click presses its Button and then runs frames so server replies and
 * panel openings land. The tests check panel texts, the local credit data and the coins the server
 * holds, and they share static state: DataClassHandler data, singletons and the engine.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The program as the player runs it: the credit server stand-in in-process, a device with an empty
    /// save, AppLoader, frames, and clicks on the active buttons by name or path end.
    /// </summary>
    public abstract class AppTestBase : IDisposable
    {
        /// <summary>
        /// Reads the static save data, so after each Boot it is the data of the device started
        /// last.
        /// </summary>
        protected static CreditLocalData Local => DataClassHandler<CreditLocalData>.data;

        protected AppTestBase()
        {
            // The server is built from the CreditHttpConfig asset found under Resources/Config
            // beside the test binaries.
            CreditServer.Server.StartFromAsset(Path.Combine(AppContext.BaseDirectory, "Resources", "Config", "CreditHttpConfig.asset"));
        }

        public void Dispose()
        {
            // The engine quits before the server stops, so no frame runs against a stopped server.
            EngineHost.Quit();
            CreditServer.Server.Stop();
        }

        /// <summary>Starts the program on a new device (or the given save) and logs in with that button, if any.</summary>
        protected static string Boot(string login = "m_BtnGuest", string save = null)
        {
            // Quitting first lets a test boot several times, for example with several devices or
            // by reopening one save, each from a fresh engine.
            EngineHost.Quit();
            // The save in use is returned, so a later Boot(null, save) can come back to the same
            // device.
            save = TestProcess.Start(save);
            new GameObject("AppLoader").AddComponent<AppLoader>();
            // Six seconds of frames let startup reach the login panel before any button is
            // pressed.
            EngineHost.RunFor(6);
            if (login != null)
            {
                // The four-second wait covers the login round trip and the opening of the main
                // panel.
                Click(login, 4);
            }
            return save;
        }

        protected static T Find<T>(string path) where T : Component
        {
            // Both sides are prefixed with "/", so "m_BtnGuest" matches only a whole last name and
            // "A/B" needs B directly under A. Inactive objects are skipped. Among several matches,
            // the last one in AllGameObjects that has a T wins, and the result is null when none
            // has.
            return EngineHost.AllGameObjects.Where(g => g.activeInHierarchy && ("/" + PathOf(g.transform)).EndsWith("/" + path))
                .Select(g => g.GetComponent<T>()).LastOrDefault(c => c != null);
        }

        protected static void Click(string path, float wait = 1)
        {
            // When Find gives null this throws, so pressing a button that is not shown fails the
            // test. The frames run only after the click.
            Find<Button>(path).onClick.Invoke();
            EngineHost.RunFor(wait);
        }

        protected static string TextOf(string path)
        {
            return Find<Text>(path).text;
        }

        /// <summary>Coins given by the server for a mission the client reports (as a draw does).</summary>
        protected static void Earn(int coins)
        {
            // Coins reach the server as a reported mission with id "egg", without any panel, and
            // the second of frames lets the reply update the local points.
            TSingleton<CreditServerMgr>.S.MissionSubmit("egg", coins);
            EngineHost.RunFor(1);
        }

        static string PathOf(Transform t)
        {
            // Builds names from root to leaf, for example "A/B" for child B of root A.
            return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
        }
    }

    /// <summary>Issue 8: login, account, withdraw, settings, logout and the offline reward, as a user goes.</summary>
    public class AccountPanelTests : AppTestBase
    {
        [Fact]
        public void SplashClosesIntoLoginAndGuestReachesTheMainPanel()
        {
            // Passing null stops at the login panel, so the consent order can be checked before
            // any login.
            Boot(null);
            Assert.NotNull(Find<Button>("CreditLoginPanel/m_BtnWechat"));
            // The privacy switch is on: the consent opens over the login panel.
            Assert.True(Find<CreditPrivacyPanel>("CreditPrivacyPanel").transform.GetSiblingIndex() > Find<CreditLoginPanel>("CreditLoginPanel").transform.GetSiblingIndex());
            Click("m_BtnAgree");
            // Agreeing removes the consent, and Find returns null for a panel that is gone or
            // inactive.
            Assert.Null(Find<CreditPrivacyPanel>("CreditPrivacyPanel"));
            Click("m_BtnGuest", 4);
            Assert.NotNull(Find<MainPanel>("MainPanel"));
            // CoinsOf gives null for a user the server doesn't know, so this shows the guest was
            // registered.
            Assert.NotNull(CreditServer.Server.CoinsOf(Local.userId));
            Assert.True(string.IsNullOrEmpty(Local.wechatId));
        }

        [Fact]
        public void WechatLoginReachesTheMainPanelAsAWechatUser()
        {
            Boot("m_BtnWechat");
            Assert.NotNull(Find<MainPanel>("MainPanel"));
            Assert.NotNull(CreditServer.Server.CoinsOf(Local.userId));
            // The WeChat login fills wechatId, which a guest login leaves empty.
            Assert.False(string.IsNullOrEmpty(Local.wechatId));
        }

        [Fact]
        public void MyInfoShowsTheUserAndOpensWithdraw()
        {
            Boot();
            Click("m_BtnPlayerInfo");
            Assert.Equal("ID:" + Local.userId, TextOf("MyInfoPanel/m_TxtId"));
            Assert.Equal("游客", TextOf("MyInfoPanel/m_TxtNickname"));
            Click("MyInfoPanel/m_BtnWithdraw");
            Assert.Equal("￥0.3元", TextOf("Items/Item0/m_TxtCash"));
            // The 1-yuan row has no condition: the level row's progress goes.
            Assert.NotNull(Find<Text>("m_GoConditionItem/m_TxtProgress"));
            Find<Toggle>("Items/Item4").isOn = true;
            Assert.Null(Find<Text>("m_GoConditionItem/m_TxtProgress"));
            Click("CreditWithdrawPanel/m_BtnBack");
            Click("MyInfoPanel/m_BtnIAP");
            Find<Toggle>("IAPPanel/Tabs/m_Toggles_1").isOn = true;
            // Picking the second tab turns the other two off through the ToggleGroup. The toggles
            // come back in hierarchy order.
            Assert.Equal(new[] { false, true, false }, Find<ToggleGroup>("IAPPanel/Tabs").GetComponentsInChildren<Toggle>().Select(t => t.isOn));
        }

        /// <summary>Opens the withdraw panel, picks item i, agrees and presses withdraw.</summary>
        static void Withdraw(int item)
        {
            Click("m_BtnPlayerInfo");
            Click("MyInfoPanel/m_BtnWithdraw");
            Find<Toggle>("Items/Item" + item).isOn = true;
            // The agreement toggle is set on each time, before the withdraw button is pressed.
            Find<Toggle>("m_TogAgreement").isOn = true;
            Click("CreditWithdrawPanel/m_BtnWithdraw");
        }

        [Fact]
        public void SmallCoveredWithdrawGoesThroughLittleCash()
        {
            Boot("m_BtnWechat");
            Earn(12000);
            Withdraw(4);
            Click("LittleCashCommitPanel/m_BtnOK", 2);
            // 12000 earned minus this withdrawal leaves 2000, so item 4 costs 10000 coins, and the
            // local points follow the server.
            Assert.Equal(2000, CreditServer.Server.CoinsOf(Local.userId));
            Assert.Equal("2000", Local.strPt);
        }

        [Fact]
        public void OptionClosedByItsWithdrawalPassesThePickToTheNextOpenOne()
        {
            Boot("m_BtnWechat");
            Earn(12000);
            // The level is set directly in the save data before the withdraw panel opens.
            DataClassHandler<GameData>.data.levelData.level = 10;
            Withdraw(0);
            Click("LittleCashCommitPanel/m_BtnOK", 2);
            // 12000 - 9000 = 3000 taken for item 0.
            Assert.Equal(9000, CreditServer.Server.CoinsOf(Local.userId));
            // Fetching the withdraw infos again refreshes the open panel. Item 0 is now closed, so
            // the selection moves to item 1.
            TSingleton<CreditServerMgr>.S.GetWithdrawInfos();
            EngineHost.RunFor(1);
            Assert.False(Find<Toggle>("Items/Item0").isOn);
            Assert.True(Find<Toggle>("Items/Item1").isOn);
        }

        [Fact]
        public void LargeWithdrawNeedsNameAndIdCard()
        {
            string code = null;
            string inviter = Boot("m_BtnWechat");
            code = Local.inviteCode;
            // Two new devices each earn 3000 coins and bind the first device's invite code.
            for (int i = 0; i < 2; i++)
            {
                Boot();
                Earn(3000);
                TSingleton<CreditServerMgr>.S.BindInviteCode(code);
                EngineHost.RunFor(1);
            }
            // Reopens the first device's save without pressing a login button, and the steps after
            // it act as that user.
            Boot(null, inviter);
            Earn(100000);
            Withdraw(2);
            Click("CreditWithdrawCommitPanel/m_BtnWithdraw");
            // The first press, with name and id card empty, leaves all 100000 coins in place.
            Assert.Equal(100000, CreditServer.Server.CoinsOf(Local.userId));
            Find<InputField>("m_InputName").text = "张三";
            Find<InputField>("m_InputID").text = "110101199001011234";
            Find<Toggle>("m_TogCloud").isOn = true;
            Click("CreditWithdrawCommitPanel/m_BtnWithdraw", 2);
            // With name, id card and the cloud toggle filled in, the whole 100000 is paid out.
            Assert.Equal(0, CreditServer.Server.CoinsOf(Local.userId));
        }

        [Fact]
        public void UncoveredWithdrawIsRefused()
        {
            Boot("m_BtnWechat");
            // With nothing earned the balance is 0, so no confirmation panel opens.
            Withdraw(4);
            Assert.Null(Find<LittleCashCommitPanel>("LittleCashCommitPanel"));
            Assert.Equal(0, CreditServer.Server.CoinsOf(Local.userId));
        }

        [Fact]
        public void SettingsTurnSoundAndMusicOffAndOnAndLogOut()
        {
            Boot();
            Click("m_BtnPlayerInfo");
            Click("m_BtnSetting");
            // The "On" buttons switch sound and music off, and the "Off" buttons switch them back
            // on.
            Click("m_SoundOnBtn");
            Click("m_BGMOnBtn");
            Assert.False(AudioMgr.S.isSoundEnable || AudioMgr.S.isMusicEnable);
            Click("m_SoundOffBtn");
            Click("m_BGMOffBtn");
            Assert.True(AudioMgr.S.isSoundEnable && AudioMgr.S.isMusicEnable);
            Click("m_LogOutBtn");
            Click("CreditLogoutPanel/m_BtnAgree");
            Assert.NotNull(Find<CreditLogoutPanel>("CreditLogoutPanel"));
        }

        [Fact]
        public void OfflineRewardCountsOnlyTheGapOnAUtc8Device()
        {
            // TZ is set and TimeZoneInfo's cache cleared, so the local zone is read again as
            // UTC+8. The finally block restores both.
            Environment.SetEnvironmentVariable("TZ", "Asia/Shanghai");
            TimeZoneInfo.ClearCachedData();
            try
            {
                string save = Boot();
                Boot(null, save);
                // A reboot right after playing shows no offline reward.
                Assert.Null(Find<OfflinePanel>("OfflinePanel"));
                // The program quits first, so the save is edited while no frames run.
                EngineHost.Quit();
                var data = DataClassHandler<GameData>.data;
                data.lastPlayTimeString = (long.Parse(data.lastPlayTimeString) - 600000).ToString();
                DataClassHandler<GameData>.Save();
                Boot(null, save);
                // Moving the last play time back by 600000 must give a reward that starts with
                // +600, +601 or +602. A gap that also took in the UTC+8 offset would not match.
                Assert.Matches(@"^\+60[0-2]", TextOf("OfflinePanel/m_TxtReward"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", null);
                TimeZoneInfo.ClearCachedData();
            }
        }
    }
}
