/*
 * Runs CreditServerMgr against an in-process CreditServer over real HTTP and checks both the
 * server's records and the local CreditLocalData. xUnit builds a new instance per test, so the
 * constructor starts the server from the config asset, then Fresh resets the client side and
 * Dispose stops the server. Requests finish only while engine frames run, so every Mgr call is
 * followed by Pump before anything is asserted. Register is the usual first step and returns the
 * user id stored locally once the server's reply has been handled.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Ixberex;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Credit jobs through CreditServerMgr against the credit server stand-in started in-process.
    /// </summary>
    public class CreditServerTests : IDisposable
    {
        static readonly string Asset = Path.Combine(AppContext.BaseDirectory, "Resources", "Config", "CreditHttpConfig.asset");
        /// <summary>
        /// Read through the singleton on each use, so after TestProcess.Start clears singleton
        /// instances this yields the new manager, not the one from a previous device.
        /// </summary>
        static CreditServerMgr Mgr => TSingleton<CreditServerMgr>.S;
        static CreditLocalData Local => DataClassHandler<CreditLocalData>.data;

        public CreditServerTests()
        {
            CreditServer.Server.StartFromAsset(Asset);
            // Fresh uses a new save folder each time, so no user id from an earlier test carries
            // over.
            Fresh();
        }

        public void Dispose()
        {
            CreditServer.Server.Stop();
        }

        // A new device: fresh save folder, engine and local data.
        static void Fresh()
        {
            TestProcess.Start();
            Mgr.Init();
        }

        static void Pump()
        {
            // A fixed four frames; assertions after Pump rely on the request and its callbacks
            // finishing within them.
            for (int i = 0; i < 4; i++)
                EngineHost.RunFrame();
        }

        static string Register()
        {
            // With no stored user id, InitUserInfo registers a guest, and the reply writes the new
            // id into Local.
            Mgr.InitUserInfo(null);
            Pump();
            return Local.userId;
        }

        [Fact]
        public void FirstStartRegistersAGuest()
        {
            string id = Register();
            Assert.False(string.IsNullOrEmpty(id));
            // A newly registered guest holds no coins on the server.
            Assert.Equal(0, CreditServer.Server.CoinsOf(id));
        }

        [Fact]
        public void LaterStartFetchesTheUsersInfo()
        {
            string id = Register();
            Mgr.MissionSubmit("first_bonus");
            Pump();
            // Zeroing local points and saving means the later "3000" can only come from the
            // server's fetch, not from the save.
            Local.SetPtCount(0);
            DataClassHandler<CreditLocalData>.Save();
            // Restarting with the folder already held in SAVE_DIR keeps the saved user id while
            // the engine and singletons are new.
            TestProcess.Start(Environment.GetEnvironmentVariable("SAVE_DIR"));
            Mgr.Init();
            Mgr.InitUserInfo(null);
            Pump();
            Assert.Equal(id, Local.userId);
            // 3000 is what first_bonus earned on the server before the restart.
            Assert.Equal("3000", Local.strPt);
        }

        [Fact]
        public void MissionSubmitRaisesCoinsOnServerAndInGame()
        {
            string id = Register();
            // This mission takes an explicit amount, and 40 coins show up both in the server's
            // record and in the local point string.
            Mgr.MissionSubmit("egg", 40);
            Pump();
            Assert.Equal(40, CreditServer.Server.CoinsOf(id));
            Assert.Equal("40", Local.strPt);
        }

        [Fact]
        public void RankingListsUsersByCoins()
        {
            string poor = Register();
            // A new device, so the next Register makes a second user on the same running server.
            Fresh();
            string rich = Register();
            Mgr.MissionSubmit("egg", 90);
            Pump();
            CreditHttpPortData.User_Ranking.DataReceive ranking = null;
            Mgr.RequestUserRanking(50, r => ranking = r);
            Pump();
            // rich holds 90 coins and poor holds 0, so the ranking lists rich first.
            Assert.Equal(new[] { rich, poor }, ranking.data.ConvertAll(r => r.id).ToArray());
        }

        [Fact]
        public void ServerErrorCodeShowsTheCommonPopUp()
        {
            // Registers the pop-up's resource path so the manager has a panel to open when the
            // server answers with an error code.
            UIDataTable.AddPanelData(CreditUI.CreditCommonPopPanel, null, "CreditPanels_Common/CreditCommonPopPanel/CreditCommonPopPanel", true, 0);
            // The server doesn't know this id, so GetUserInfo fails; the local id must stay as it
            // was.
            Local.userId = "no-such-user";
            Mgr.GetUserInfo();
            Pump();
            Assert.NotNull(UnityEngine.Object.FindObjectOfType<CreditCommonPopPanel>());
            Assert.Equal("no-such-user", Local.userId);
        }

        [Fact]
        public void MissionLimitIsRefusedAndCoinsStay()
        {
            Register();
            Mgr.MissionSubmit("first_bonus");
            Pump();
            // The second first_bonus hits the mission limit, so the points stay at 3000.
            Mgr.MissionSubmit("first_bonus");
            Pump();
            Assert.Equal("3000", Local.strPt);
        }

        [Fact]
        public void ReplyWithoutDataIsDropped()
        {
            // With the server stopped, a plain HttpListener on the same base URL answers instead.
            CreditServer.Server.Stop();
            using var listener = new HttpListener();
            listener.Prefixes.Add(CreditHttpConfig.baseUrl + "/");
            listener.Start();
            new Thread(() =>
            {
                // Serves exactly one request with code 0 and null data.
                var ctx = listener.GetContext();
                byte[] body = Encoding.UTF8.GetBytes("{\"code\":0,\"msg\":\"ok\",\"data\":null}");
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }) { IsBackground = true }.Start();
            int fetched = 0;
            OnEvent count = (key, args) => fetched++;
            EventSystem.S.Register(CreditEventID.OnCreditUserInfoFetched, count);
            Register();
            EventSystem.S.UnRegister(CreditEventID.OnCreditUserInfoFetched, count);
            Assert.Equal(0, fetched);
            // A reply with no data neither raises the fetched event nor stores a user id.
            Assert.Equal("", Local.userId);
        }

        [Fact]
        public void EmptyUserIdSendsNoRequestButAFailedOneTimesOut()
        {
            // With no server, any request that is actually sent fails.
            CreditServer.Server.Stop();
            object timedOut = null;
            // Records the timeout's first argument, or "none" when the event carries no arguments.
            OnEvent onTimeout = (key, args) => timedOut = args.Length > 0 ? args[0] : "none";
            EventSystem.S.Register(CreditEventID.OnCreditRequestTimeout, onTimeout);
            // On a fresh save the user id is empty, so no request goes out and no timeout can
            // fire.
            Mgr.MissionSubmit("egg", 10);
            Pump();
            Assert.Null(timedOut);
            // With a user id set, the submit is sent, fails, and its timeout event carries the
            // mission name.
            Local.userId = "100001";
            Mgr.MissionSubmit("egg", 10);
            Pump();
            EventSystem.S.UnRegister(CreditEventID.OnCreditRequestTimeout, onTimeout);
            Assert.Equal("egg", timedOut);
        }
    }
}
