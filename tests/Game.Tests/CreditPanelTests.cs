/*
 * Tests the credit panels through the UI on AppTestBase. Each test boots a guest, or a WeChat user
 * where payouts need one, opens a panel through its opener button, and presses its buttons. It
 * then compares the coins the server holds with the local points and the texts shown. Click waits
 * of 2 to 5 seconds cover server round trips and panel animations.
 */
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Issue 9: each credit panel opened from its opener, doing what its code says.</summary>
    public class CreditPanelTests : AppTestBase
    {
        /// <summary>
        /// The value is null when the server has no record of the user, which makes the equality
        /// checks below fail.
        /// </summary>
        static int? Coins => CreditServer.Server.CoinsOf(Local.userId);

        /// <summary>A logged-in guest with the credit main panel open.</summary>
        static void OpenMain()
        {
            Boot();
            // The top entry button opens the credit main panel.
            Click("CreditTopEntryPanel/m_BtnEnter");
        }

        [Fact]
        public void SignInGivesTheDaysCoins()
        {
            OpenMain();
            Click("CreditMainPanel/m_BtnSign");
            // Opened from the hub, it stands above it in the top layer.
            Assert.NotNull(Find<CreditSignPanel>("TopRoot/CreditSignPanel"));
            Click("CreditSignPanel/m_BtnSign", 2);
            // The first day's sign gives 100 coins, and the day's text changes to the signed text.
            Assert.Equal(100, Coins);
            Assert.Equal("已签", TextOf("Day1/m_TxtDays"));
        }

        [Fact]
        public void ThreeDrawsCompleteTheDrawTaskWhoseRewardIsClaimed()
        {
            OpenMain();
            Click("CreditMainPanel/m_BtnDraw");
            for (int i = 0; i < 3; i++)
            {
                Click("CreditDrawPanel/m_BtnDraw", 3);
            }
            // After three draws the local points equal the server's coins.
            Assert.Equal(Local.strPt, Coins.ToString());
            int drawn = Coins.Value;
            Assert.True(drawn > 0);
            Click("CreditDrawPanel/m_BtnClose");
            Click("CreditMainPanel/m_BtnTask");
            // Of several active m_BtnFinish buttons, Find takes the last one. The claimed draw
            // task adds 100 coins to the draw total.
            Click("m_BtnFinish", 2);
            Assert.Equal(drawn + 100, Coins);
            Assert.Contains(Local.taskData.GetDailyMap().Values, r => r.rewarded);
        }

        [Fact]
        public void BrokenEggCoinsReachTheServer()
        {
            OpenMain();
            Click("CreditMainPanel/m_BtnBreakEgg");
            Click("CreditBreakEggPanel/m_BtnDraw", 2);
            Assert.True(Coins > 0);
            Assert.Equal(Local.strPt, Coins.ToString());
            // After one break-egg draw, the remaining-count text shows 4.
            Assert.Equal("剩余4次", TextOf("CreditBreakEggPanel/m_TxtLeft"));
        }

        [Fact]
        public void RankListsTheServersUsers()
        {
            Boot();
            string rich = Local.userId;
            Earn(60000);
            OpenMain();
            Click("CreditMainPanel/m_BtnRank", 2);
            // The rich user boots first and earns 60000. OpenMain then boots a new guest, and the
            // rank's first row shows the first user with 60000.
            Assert.Equal("用户" + rich, TextOf("List/Item_0/m_TxtName"));
            Assert.Equal("60000", TextOf("List/Item_0/m_TxtValue"));
        }

        [Fact]
        public void JackpotChanceIsDrawnAndItsRewardPopsUp()
        {
            OpenMain();
            Click("CreditMainPanel/m_BtnJackpot");
            Click("m_ChanceItems_0/m_GetBtn", 2);
            // The first chance row gives one draw chance. The draw spends it, counts one drawn
            // item and opens the reward pop-up.
            Assert.Equal(1, DataClassHandler<CreditJackpotData>.data.m_CurrentDrawCount);
            Click("CreditJackpotPanel/m_BtnDraw", 5);
            Assert.Equal(0, DataClassHandler<CreditJackpotData>.data.m_CurrentDrawCount);
            Assert.Equal(1, DataClassHandler<CreditJackpotData>.data.m_CurrentDrawnCount);
            Assert.NotNull(Find<CreditJackpotPopPanel>("CreditJackpotPopPanel"));
        }

        [Fact]
        public void JackpotAdChanceIsClaimedAgainAndAgain()
        {
            OpenMain();
            Click("CreditMainPanel/m_BtnJackpot");
            for (int i = 0; i < 3; i++)
            {
                Click("m_ChanceItems_1/m_GetBtn", 2);
            }
            var data = DataClassHandler<CreditJackpotData>.data;
            // Three claims of the ad row give 3 draw chances.
            Assert.Equal(3, data.m_CurrentDrawCount);
            // The row moves on to the next task after each claim.
            Assert.All(new[] { 1, 2, 3 }, id => Assert.Equal(1, data.GetCreditJPTaskDatas()[id].current));
        }

        [Fact]
        public void WheelTaskGivesAChanceThatASpinSpendsAndItsCashIsPaidOut()
        {
            Boot("m_BtnWechat");
            Earn(3100);
            DataClassHandler<GameData>.data.levelData.level = 3;
            // The level and the wheel fetch event come before the main panel is reopened.
            EventSystem.S.Send(CreditEventID.OnRCWheelFetch);
            // Opened again, the main panel shows the wheel button from the config already fetched.
            UIMgr.S.ClosePanelAsUIID(UIID.MainPanel);
            UIMgr.S.OpenPanel(UIID.MainPanel);
            EngineHost.RunFor(0.1f);
            Click("MainPanel/m_BtnAct");
            var wheel = DataClassHandler<GameData>.data.wheelActData;
            int chances = wheel.wheelDailyChance;
            Click("Task0/m_Button");
            // Task 0 adds one wheel chance, and a spin uses it.
            Assert.Equal(chances + 1, wheel.wheelDailyChance);
            Click("CreditWheelPanel/m_BtnSpin", 0.3f);
            Assert.Equal(chances, wheel.wheelDailyChance);
            Assert.StartsWith("获得", TextOf("m_PopMsg/m_ShowMsg"));
            // The first spin lands on cash: the small cash payout takes its points.
            Click("LittleCashPanel/m_ClaimBtn");
            Click("LittleCashCommitPanel/m_BtnOK", 2);
            // 3100 earned less the cash payout leaves 100 coins on the server.
            Assert.Equal(100, Coins);
            // With no cash entry open, a spin wins tokens, named with their count once.
            Click("Task1/m_Button");
            Click("CreditWheelPanel/m_BtnSpin", 0.3f);
            // The regex rejects a prize text with two "xN" counts in a row.
            Assert.DoesNotMatch(@"x\d+x\d+", TextOf("m_PopMsg/m_ShowMsg"));
        }

        [Fact]
        public void ShareCompletesTheShareTaskWhoseRewardIsClaimed()
        {
            OpenMain();
            Click("CreditMainPanel/m_BtnInvitation");
            Click("CreditInvitationPanel/m_BtnShare");
            Click("CreditInvitationPanel/m_BtnClose");
            Click("CreditMainPanel/m_BtnTask");
            Click("m_BtnFinish", 2);
            // The share task's reward is 200 coins.
            Assert.Equal(200, Coins);
            // The reward pop-up brings the pop-prize coins; the last one pays 150, once.
            Click("m_Coins_4/m_BtnCoin");
            Click("m_Coins_4/m_BtnCoin");
            // The second click on the fifth coin adds nothing: 200 + 150 = 350.
            Assert.Equal(350, Coins);
            // Doubled after the ad: the pop-up shows again with the doubled amount.
            Click("GetPropertyPanel/m_BtnDouble", 4);
            Assert.Equal("400金币", TextOf("GetPropertyPanel/m_TxtMainValue"));
            // The double shows 400, that is 2 × 200, and adds 200 more: 350 + 200 = 550.
            Assert.Equal(550, Coins);
            Click("GetPropertyPanel/m_BtnClose");
            Assert.Null(Find<CreditPopPrizePanel>("CreditPopPrizePanel"));
        }

        [Fact]
        public void EveryThirdUndoubledRewardCloseShowsAnInterstitial()
        {
            Boot();
            var log = new System.IO.StringWriter();
            var console = System.Console.Out;
            // Console output is captured to see when an interstitial is logged. The finally block
            // puts the console back.
            System.Console.SetOut(log);
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    UIMgr.S.OpenTopPanel(CreditUI.GetPropertyPanel, null, PropertyType.Coin, 100, 2);
                    EngineHost.RunFor(4);
                    Click("GetPropertyPanel/m_BtnClose");
                    // Only the third close, with i = 2, logs an interstitial.
                    Assert.Equal(i == 2, log.ToString().Contains("interstitial"));
                }
            }
            finally
            {
                System.Console.SetOut(console);
            }
        }

        [Fact]
        public void InviteCodeIsBoundAndAwarded()
        {
            Boot();
            string code = Local.inviteCode;
            OpenMain();
            Click("CreditMainPanel/m_BtnInvitation");
            Click("m_BtnGetInvitation");
            Find<InputField>("m_InputCode").text = code;
            Click("m_BtnBind");
            // Binding the code read from this same user's data gives 1000 coins.
            Assert.Equal(1000, Coins);
        }

        [Fact]
        public void LevelRedPackPaysTheFirstBonusToANewPlayerAndLaterTheCoinBandsRedPack()
        {
            Boot();
            UIMgr.S.OpenTopPanel(CreditUI.CreditRedPackPanel);
            Click("CreditRedPackPanel/m_BtnOpen", 2);
            // A new player's first red pack pays 88000 coins.
            Assert.Equal(88000, Coins);
            // A later level with no coins: band 0's level red pack after the ad.
            Boot();
            DataClassHandler<GameData>.data.levelData.level = 3;
            UIMgr.S.OpenTopPanel(CreditUI.CreditRedPackPanel);
            Click("CreditRedPackPanel/m_BtnOpen", 2);
            // The payout falls within band 0's level coin range from the coins reward table.
            Assert.InRange(Coins.Value, TDCoinsRewardTable.GetData(0).levelCoinsBot, TDCoinsRewardTable.GetData(0).levelCoinsTop);
        }

        [Fact]
        public void TvPieceRewardIsGivenAgainAfterTheDoubleAd()
        {
            Boot();
            UIMgr.S.OpenTopPanel(CreditUI.GetPropertyPanel, null, PropertyType.TvPiece, 2, 2);
            Click("GetPropertyPanel/m_BtnDouble", 2);
            // After the double ad, the phone chip count is 2.
            Assert.Equal(2, DataClassHandler<CreditJackpotData>.data.m_PhoneChip);
        }

        [Fact]
        public void DropCoinIsCollected()
        {
            Boot();
            // Waits the DAILY_DROP_DELAY constant in seconds so the coin drops before it is
            // clicked.
            EngineHost.RunFor(TDCreditConstTable.GetKeyInt("DAILY_DROP_DELAY"));
            Click("WorldUI_PopCoin(Clone)/m_BtnCoin");
            Assert.Equal(1, Local.dropBonusCount);
            Assert.True(Coins > 0);
            // Collecting counts one drop bonus, adds coins and removes the coin object.
            Assert.Null(Find<WorldUI_PopCoin>("WorldUI_PopCoin(Clone)"));
        }
    }
}
