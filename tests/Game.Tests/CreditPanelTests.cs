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
        static int? Coins => CreditServer.Server.CoinsOf(Local.userId);

        /// <summary>A logged-in guest with the credit main panel open.</summary>
        static void OpenMain()
        {
            Boot();
            Click("CreditTopEntryPanel/m_BtnEnter");
        }

        [Fact]
        public void SignInGivesTheDaysCoins()
        {
            OpenMain();
            Click("CreditMainPanel/m_BtnSign");
            Click("CreditSignPanel/m_BtnSign", 2);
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
            Assert.Equal(Local.strPt, Coins.ToString());
            int drawn = Coins.Value;
            Assert.True(drawn > 0);
            Click("CreditDrawPanel/m_BtnClose");
            Click("CreditMainPanel/m_BtnTask");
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
        }

        [Fact]
        public void PopPrizeCoinsAreCollected()
        {
            OpenMain();
            Click("CreditMainPanel/m_BtnPopPrize");
            Click("m_Coins_4/m_BtnCoin");
            Click("m_Coins_4/m_BtnCoin");
            Assert.Equal(150, Coins);
        }

        [Fact]
        public void RankListsTheServersUsers()
        {
            Boot();
            string rich = Local.userId;
            Earn(60000);
            OpenMain();
            Click("CreditMainPanel/m_BtnRank", 2);
            Assert.Equal("用户" + rich, TextOf("List/Item_0/m_TxtName"));
            Assert.Equal("60000", TextOf("List/Item_0/m_TxtValue"));
        }

        [Fact]
        public void JackpotChanceIsDrawnAndItsRewardPopsUp()
        {
            OpenMain();
            Click("CreditMainPanel/m_BtnJackpot");
            Click("m_ChanceItems_0/m_GetBtn", 2);
            Assert.Equal(1, DataClassHandler<CreditJackpotData>.data.m_CurrentDrawCount);
            Click("CreditJackpotPanel/m_BtnDraw", 5);
            Assert.Equal(0, DataClassHandler<CreditJackpotData>.data.m_CurrentDrawCount);
            Assert.Equal(1, DataClassHandler<CreditJackpotData>.data.m_CurrentDrawnCount);
            Assert.NotNull(Find<CreditJackpotPopPanel>("CreditJackpotPopPanel"));
        }

        [Fact]
        public void WheelTaskGivesAChanceThatASpinSpends()
        {
            Boot();
            DataClassHandler<GameData>.data.levelData.level = 3;
            EventSystem.S.Send(CreditEventID.OnRCWheelFetch);
            Click("MainPanel/m_BtnAct");
            var wheel = DataClassHandler<GameData>.data.wheelActData;
            int chances = wheel.wheelDailyChance;
            Click("Task0/m_Button");
            Assert.Equal(chances + 1, wheel.wheelDailyChance);
            Click("CreditWheelPanel/m_BtnSpin", 0.3f);
            Assert.Equal(chances, wheel.wheelDailyChance);
            Assert.StartsWith("获得", TextOf("m_PopMsg/m_ShowMsg"));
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
            Assert.Equal(1000, Coins);
        }

        [Fact]
        public void DropCoinIsCollected()
        {
            Boot();
            EngineHost.RunFor(TDCreditConstTable.GetKeyInt("DAILY_DROP_DELAY"));
            Click("WorldUI_PopCoin(Clone)/m_BtnCoin");
            Assert.Equal(1, Local.dropBonusCount);
            Assert.Null(Find<WorldUI_PopCoin>("WorldUI_PopCoin(Clone)"));
        }
    }
}
