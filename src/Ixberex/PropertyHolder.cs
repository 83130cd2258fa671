/*
 * Reward holders that ShowPropertyPanel calls after an ad finishes. Each opens the property panel
 * for its reward type and then applies that reward's side effect. Coin and item holders pass a
 * pre-multiplied amount and report multipliers above 1 to the server. The game-token holder sends
 * an add-token event and records an ad bonus. The double-valued piece holders add to jackpot data
 * and show a floating message.
 */
using SydaTia.Game;

namespace Ixberex
{
    public class GetCoinPropertyHolder : IGetPropertyHolder
    {
        public BigInteger reward { get; set; }
        public int multipleRate { get; set; }
        public string missionId { get; set; }
        public string recordId { get; set; }

        public void ShowPropertyPanel()
        {
            // The panel receives the amount already multiplied, with rate 1, so it does not
            // multiply again; for example, reward 50 at rate 2 shows 100.
            UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.Coin, reward * multipleRate,
                1, missionId, recordId);

            // Only a multiplier above 1 is reported to the server, together with the mission and
            // record ids.
            if (multipleRate > 1)
            {
                CreditServerMgr.S.MissionSubmitMultple(missionId, recordId, multipleRate);
            }
        }
    }

    public class GetItemPropertyHolder : IGetPropertyHolder
    {
        public BigInteger reward { get; set; }
        public int multipleRate { get; set; }
        public string icon { get; set; }

        public string missionId { get; set; }
        public string recordId { get; set; }

        public float rewardFloat { get; set; }

        public void ShowPropertyPanel()
        {
            // Same as the coin holder, with the item icon also passed to the panel.
            UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.Item, reward * multipleRate,
                1, missionId, recordId, icon);

            if (multipleRate > 1)
            {
                CreditServerMgr.S.MissionSubmitMultple(missionId, recordId, multipleRate);
            }
        }
    }

    public class GetGameTokenPropertyHolder : IGetPropertyHolder
    {
        public BigInteger reward { get; set; }
        public int multipleRate { get; set; }

        public void ShowPropertyPanel()
        {
            // The game-token reward is shown without a multiplier, and the event carries it as a
            // string.
            UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.GameToken, reward);

            EventSystem.S.Send(CreditEventID.OnCreditAddGameToken, reward.ToString());
            DataClassHandler<CreditLocalData>.data.DoAdBonus();
        }
    }

    public class GetIphonePiecePropertyHolder : IGetPropertyHolderOfDouble
    {
        public double reward { get; set; }

        public void ShowPropertyPanel()
        {
            UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.IphonePiece, reward);

            // Adds the piece amount to the jackpot data's phone chips after the panel opens.
            DataClassHandler<CreditJackpotData>.data.AddPhoneChips(reward);
            
            FloatMessage.S.ShowMsg($"iphone碎片*{reward.ToString()}");
        }
    }
    
    public class GetIphoneSuperPiecePropertyHolder : IGetPropertyHolderOfDouble
    {
        public double reward { get; set; }

        public void ShowPropertyPanel()
        {
            UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.IphoneSuperPiece, reward);

            // Super pieces go through AddSuperPhoneChips rather than AddPhoneChips.
            DataClassHandler<CreditJackpotData>.data.AddSuperPhoneChips(reward);
            
            FloatMessage.S.ShowMsg($"iphone碎片*{reward.ToString()}");
        }
    }

    public class GetCoinBagPiecePropertyHolder : IGetPropertyHolderOfDouble
    {
        public double reward { get; set; }

        public void ShowPropertyPanel()
        {
            UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.CoinBagPiece, reward);

            // Coin-bag pieces are added to their own counter in the jackpot data.
            DataClassHandler<CreditJackpotData>.data.AddCoinBagPiece(reward);
            
            FloatMessage.S.ShowMsg($"金币礼包碎片*{reward.ToString()}");
        }
    }

    public class GetTvPiecePropertyHolder : IGetPropertyHolderOfDouble
    {
        public double reward { get; set; }

        public void ShowPropertyPanel()
        {
            UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.TvPiece, reward);

            // TV pieces are credited through AddPhoneChips.
            DataClassHandler<CreditJackpotData>.data.AddPhoneChips(reward);
            
            FloatMessage.S.ShowMsg($"电视碎片*{reward.ToString()}");
        }
    }
    
    public class GetTvSuperPiecePropertyHolder : IGetPropertyHolderOfDouble
    {
        public double reward { get; set; }

        public void ShowPropertyPanel()
        {
            UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.GetPropertyPanel, null, PropertyType.TvSuperPiece, reward);

            // TV super pieces are credited through AddSuperPhoneChips.
            DataClassHandler<CreditJackpotData>.data.AddSuperPhoneChips(reward);
            FloatMessage.S.ShowMsg($"电视碎片*{reward.ToString()}");
        }
    }
}
