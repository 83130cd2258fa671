/*
 * Reward pop-up panel. It is opened with args: type name and amount, then optionally double rate,
 * mission id, record id and icon name. It shows the matching icon and amount, the current points
 * formula, a mix ad at the top, and a close button locked for m_CloseDuration seconds. The double
 * button appears when the rate is above 1. Pressing it hands GetPropertyMgr a holder describing
 * the reward and plays a rewarded ad whose success callback is a GetPropertyMgr method. Piece
 * types use a double amount and IGetPropertyHolderOfDouble; other types use a BigInteger and
 * IGetPropertyHolder.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class GetPropertyPanel : AbstractAnimPanel
    {
        [SerializeField]
        private Image[] m_ImgIcons;

        [SerializeField]
        private Button m_BtnDouble;

        [SerializeField]
        private Text m_TxtMainValue;
        [SerializeField]
        private Text m_TxtFormula;
        [SerializeField]
        private Text m_TxtBtnWord;

        [SerializeField]
        private Text m_TxtClose;

        [SerializeField]
        private Button m_BtnClose;

        [SerializeField]
        private AdMixViewView m_AdView;

        /// <summary>
        /// -1 means no countdown is running; the cancel checks only act on ids above 0.
        /// </summary>
        private int m_CloseTimer = -1;
        private int m_CloseDuration = 3;

        /// <summary>
        /// Reset to 1 on each open. Values above 1 show the double button and are copied into
        /// holders as multipleRate.
        /// </summary>
        private int m_DoubleRate = 1;
        private PropertyType m_Type;
        private BigInteger m_Reward;
        private double m_RewardDouble;
        private string m_IconName;
        private string m_MissionId;
        private string m_DoubleId;

        /// <summary>
        /// Both maps are keyed by (int)PropertyType. Types missing from them fall back to the bare
        /// number, and the button keeps its previous text.
        /// </summary>
        private Dictionary<int, string> m_MainWords;
        private Dictionary<int, string> m_BtnWords;

        protected override void OnUIInit()
        {
            base.OnUIInit();

            m_BtnClose.onClick.AddListener(OnClickClose);
            m_BtnDouble.onClick.AddListener(OnClickDouble);

            m_MainWords = new Dictionary<int, string>();
            m_MainWords.Add((int)PropertyType.Upgrade, TDCreditLanguageTable.Get("GetProperty_Upgrade"));
            m_MainWords.Add((int)PropertyType.Coin, TDCreditLanguageTable.Get("GetProperty_Coin"));
            m_MainWords.Add((int)PropertyType.GameToken, TDCreditLanguageTable.Get("GetProperty_GameToken"));
            m_MainWords.Add((int)PropertyType.IphonePiece, TDCreditLanguageTable.Get("GetProperty_PhonePiece"));
            // The super piece types share the language keys of the normal pieces.
            m_MainWords.Add((int)PropertyType.IphoneSuperPiece, TDCreditLanguageTable.Get("GetProperty_PhonePiece"));
            m_MainWords.Add((int)PropertyType.CoinBagPiece, TDCreditLanguageTable.Get("GetProperty_CoinBag"));
            m_MainWords.Add((int)PropertyType.TvPiece, TDCreditLanguageTable.Get("GetProperty_TVPiece"));
            m_MainWords.Add((int)PropertyType.TvSuperPiece, TDCreditLanguageTable.Get("GetProperty_TVPiece"));

            m_BtnWords = new Dictionary<int, string>();
            m_BtnWords.Add((int)PropertyType.Upgrade, TDCreditLanguageTable.Get("GetPropertyBtn_DoubleItem"));
            m_BtnWords.Add((int)PropertyType.Coin, TDCreditLanguageTable.Get("GetPropertyBtn_DoubleCoin"));
            m_BtnWords.Add((int)PropertyType.GameToken, TDCreditLanguageTable.Get("GetPropertyBtn_GameToken"));
            m_BtnWords.Add((int)PropertyType.IphonePiece, TDCreditLanguageTable.Get("GetPropertyBtn_DoublePiece"));
            m_BtnWords.Add((int)PropertyType.IphoneSuperPiece, TDCreditLanguageTable.Get("GetPropertyBtn_DoublePiece"));
            m_BtnWords.Add((int)PropertyType.CoinBagPiece, TDCreditLanguageTable.Get("GetPropertyBtn_DoublePiece"));
            m_BtnWords.Add((int)PropertyType.TvPiece, TDCreditLanguageTable.Get("GetPropertyBtn_DoublePiece"));
            m_BtnWords.Add((int)PropertyType.TvSuperPiece, TDCreditLanguageTable.Get("GetPropertyBtn_DoublePiece"));

            m_AdView.BindAdInterface("GetPropertyMixView");
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);

            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
            // The pop-prize coins show with every reward pop-up; that panel closes on OnCreditGetPropClosed.
            UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.CreditPopPrizePanel);

            RegisterEvent(CreditEventID.OnOfflineBack, OnOfflineBack);
            // UpdateFormula also handles OnCreditPtUpdate, so point changes redraw the formula
            // while the panel is open.
            RegisterEvent(CreditEventID.OnCreditPtUpdate, UpdateFormula);
            RegisterEvent(SDKEventID.OnMixViewViewClicked, OnClick);

            // The anchored y is negated and truncated to int to give the top offset; for example,
            // y = -120.7 gives 120.
            int posY = (int)m_AdView.GetComponent<RectTransform>().anchoredPosition.y * -1;
            m_AdView.ShowAd(0, posY, TaurusXAdSdk.Api.AdPosition.Top);

            m_DoubleRate = 1;
            m_BtnDouble.gameObject.SetActive(false);

            // These are cleared on each open so ids and icon names from an earlier opening don't
            // reach the holders when fewer args are passed.
            m_IconName = m_MissionId = m_DoubleId = null;
            args[0].ToString().GetStringEnum<PropertyType>();

            DealWithArgs(args);
            // Tells the manager whether this reward can be doubled; OnClose and OnClickDouble set
            // it back to false.
            GetPropertyMgr.S.SetUnDoubleState(m_DoubleRate > 1);
            if(m_Type == PropertyType.Coin)
            {
                AudioMgr.S.PlaySound("money");
            }
        }

        void OnClick(int key, params object[] param)
        {
            HideMixAds();
        }

        private void DealWithArgs(params object[] args)
        {
            // With fewer than two args, the icon and amount stay as they were, but the close
            // countdown below still starts.
            if (args?.Length > 1)
            {
                m_Type = args[0].ToString().GetStringEnum<PropertyType>();
                DataAnalysisMgr.S.CustomEvent("GetProperty", m_Type.ToString());
                // The enum's numeric value is also the index into m_ImgIcons and both word maps,
                // so the icon array order must follow PropertyType.
                int index = (int)m_Type;

                for (int i = 0; i < m_ImgIcons.Length; i++)
                {
                    m_ImgIcons[i].gameObject.SetActive(i == index);
                }

                if (m_Type == PropertyType.IphonePiece || m_Type == PropertyType.IphoneSuperPiece || m_Type == PropertyType.TvPiece || m_Type == PropertyType.TvSuperPiece || m_Type == PropertyType.CoinBagPiece)
                {
                    // Piece amounts can be fractional, so they are parsed as double, e.g. "0.5".
                    m_RewardDouble = double.Parse(args[1].ToString());
                    m_TxtMainValue.text = m_MainWords.ContainsKey(index) ? string.Format(m_MainWords[index], m_RewardDouble.ToString()) : m_RewardDouble.ToString();
                }
                else
                {
                    m_Reward = new BigInteger(args[1].ToString());
                    int withdraw = 0;
                    var fNumber = withdraw != 0 ? $"{double.Parse(m_Reward.ToString()) / DataClassHandler<CreditLocalData>.data.withdrawData.todayRatio:N2}" : $"{m_Reward}";
                    m_TxtMainValue.text = m_MainWords.ContainsKey(index) ? string.Format(m_MainWords[index], fNumber) : fNumber;
                    if (withdraw == 0)
                    {
                        // The currency unit in the formatted text is swapped for the coin word.
                        m_TxtMainValue.text = m_TxtMainValue.text.Replace("元", "金币");
                    }
                }
                if (m_BtnWords.ContainsKey(index))
                {
                    m_TxtBtnWord.text = m_BtnWords[index];
                }
                // The formula text is activated first because UpdateFormula writes only while it
                // is active.
                m_TxtFormula.gameObject.SetActive(true);
                UpdateFormula(0);

                if (args.Length > 2)
                {
                    // args[2] must parse as int; the double button shows only for rates above 1.
                    m_DoubleRate = int.Parse(args[2].ToString());
                    m_BtnDouble.gameObject.SetActive(m_DoubleRate > 1);
                }
                // Mission and record ids are read only when at least five args are present.
                if (args.Length > 4)
                {
                    m_MissionId = args[3].ToString();
                    m_DoubleId = args[4].ToString();
                }
                if (args.Length > 5)
                {
                    // The icon override applies to Upgrade and the piece types; Coin and GameToken
                    // keep the prefab sprite.
                    switch (m_Type)
                    {
                        case PropertyType.Upgrade:
                        case PropertyType.IphonePiece:
                        case PropertyType.IphoneSuperPiece:
                        case PropertyType.TvPiece:
                        case PropertyType.TvSuperPiece:
                        case PropertyType.CoinBagPiece:
                            m_IconName = args[5].ToString();
                            m_ImgIcons[index].sprite = FindSprite(m_IconName);
                            m_ImgIcons[index].SetNativeSize();
                            break;
                    }
                }
            }
            // Close stays locked until the countdown ends. Any running countdown is cancelled
            // first so only one timer drives OnCloseTick.
            m_BtnClose.interactable = false;

            if (!m_BtnClose.interactable)
            {
                if (m_CloseTimer > 0)
                {
                    Timer.S.Cancel(m_CloseTimer);
                    m_CloseTimer = -1;
                }

                m_CloseTimer = Timer.S.Post2Really(OnCloseTick, 1, m_CloseDuration);
                m_TxtClose.text = m_CloseDuration.ToString();
            }
            else
            {
                m_TxtClose.text = "X";
            }
        }

        protected override void OnClose()
        {
            base.OnClose();

            // The countdown is cancelled so OnCloseTick can't touch the panel after it closes.
            if (m_CloseTimer > 0)
            {
                Timer.S.Cancel(m_CloseTimer);
                m_CloseTimer = -1;
            }
            EventSystem.S.Send(CreditEventID.OnCreditGetPropClosed);
            // The double state is cleared on every close, so it doesn't outlive the panel.
            GetPropertyMgr.S.SetUnDoubleState(false);
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            // The panel is fully closed only after its hide animation finishes; OnClickClose
            // starts that animation.
            CloseSelfPanel();
        }

        private void OnClickClose()
        {
            HideSelfWithAnim();
            HideMixAds();
            // 弹出插屏
            GetPropertyMgr.S.ShowFullscreenViewAd();
        }

        private void OnClickDouble()
        {
            HideMixAds();
            // Phone, TV and coin-bag pieces double through the fractional holder.
            if (m_Type == PropertyType.IphonePiece
                || m_Type == PropertyType.IphoneSuperPiece 
                || m_Type == PropertyType.CoinBagPiece
                || m_Type == PropertyType.TvPiece
                || m_Type == PropertyType.TvSuperPiece
            )
            {
                // The holder is stored in the manager before the ad plays, because the success
                // callback passed to PlayAd is a manager method.
                GetPropertyMgr.S.SetHolderDouble(CreatePropertyHolderOfDouble());
                CustomExtensions.PlayAd("DoubleProperty_" + m_Type.ToString(), GetPropertyMgr.S.OnDoublePropertyAdFinishSuccess, "Reward0", Define.AD_PLACEMENT_REWARD);
            }
            else
            {
                GetPropertyMgr.S.SetHolder(CreatePropertyHolder());
                CustomExtensions.PlayAd("DoubleProperty_" + m_Type.ToString(), GetPropertyMgr.S.OnPropertyAdFinishSuccess, "Reward0", Define.AD_PLACEMENT_REWARD);
            }
            GetPropertyMgr.S.SetUnDoubleState(false);
            // Closes at once, without the hide animation or the fullscreen ad that OnClickClose
            // triggers.
            CloseSelfPanel();
        }

        private IGetPropertyHolder CreatePropertyHolder()
        {
            // Only Coin, Item and GameToken get a holder; any other type yields null, which is
            // passed to SetHolder as is.
            switch (m_Type)
            {
                case PropertyType.Coin:
                    return new GetCoinPropertyHolder
                    {
                        reward = m_Reward,
                        missionId = m_MissionId,
                        recordId = m_DoubleId,
                        multipleRate = m_DoubleRate
                    };
                case PropertyType.Item:
                    return new GetItemPropertyHolder
                    {
                        reward = m_Reward,
                        missionId = m_MissionId,
                        recordId = m_DoubleId,
                        icon = m_IconName,
                        multipleRate = m_DoubleRate
                    };
                case PropertyType.GameToken:
                    // The game-token holder carries only the amount and rate, not the mission or
                    // record ids.
                    return new GetGameTokenPropertyHolder
                    {
                        reward = m_Reward,
                        multipleRate = m_DoubleRate
                    };
                default:
                    {
                        break;
                    }
            }
            return null;
        }

        private IGetPropertyHolderOfDouble CreatePropertyHolderOfDouble()
        {
            // Each piece type gets its own holder, carrying only the double amount; the rate and
            // ids aren't passed on.
            switch (m_Type)
            {
                case PropertyType.IphonePiece:
                    return new GetIphonePiecePropertyHolder
                    {
                        reward = m_RewardDouble
                    };
                case PropertyType.TvPiece:
                    return new GetTvPiecePropertyHolder
                    {
                        reward = m_RewardDouble
                    };
                case PropertyType.IphoneSuperPiece:
                    return new GetIphoneSuperPiecePropertyHolder
                    {
                        reward = m_RewardDouble
                    };
                case PropertyType.TvSuperPiece:
                    return new GetTvSuperPiecePropertyHolder
                    {
                        reward = m_RewardDouble
                    };
                case PropertyType.CoinBagPiece:
                    return new GetCoinBagPiecePropertyHolder
                    {
                        reward = m_RewardDouble
                    };
                default:
                    {
                        break;
                    }
            }
            return null;
        }
        private void OnCloseTick(int count)
        {
            // count is the number of ticks so far. With m_CloseDuration 3, count 1 shows 2, count
            // 2 shows 1, and count 3 shows X and unlocks the button.
            int leftCount = Mathf.Max(0, m_CloseDuration - count);
            if (leftCount <= 0)
            {
                m_TxtClose.text = "X";
                m_BtnClose.interactable = true;
                Timer.S.Cancel(m_CloseTimer);
                m_CloseTimer = -1;
            }
            else
            {
                m_TxtClose.text = leftCount.ToString();
            }
        }

        private void UpdateFormula(int key, params object[] args)
        {
            // Skips writing while the formula text is hidden, which is why DealWithArgs activates
            // it first.
            if (m_TxtFormula.gameObject.activeSelf)
            {
                if (CreditRemoteConfMgr.S.withdrawHandler.hasWithdraw)
                {
                    // The points string is divided by today's ratio and shown with two decimals;
                    // for example, strPt 5000 with ratio 1000 shows ≈ 5.00 元.
                    m_TxtFormula.text = string.Format("{0} ≈ <color=#FFE31F>{1:N2}</color>元", DataClassHandler<CreditLocalData>.data.GetPts().BigToShortString(), float.Parse(DataClassHandler<CreditLocalData>.data.strPt) / DataClassHandler<CreditLocalData>.data.withdrawData.todayRatio);

                }
                else
                {
                    m_TxtFormula.text = string.Format("{0}", DataClassHandler<CreditLocalData>.data.GetPts().BigToShortString());
                }
            }
        }

        private void OnOfflineBack(int key, params object[] args)
        {
            HideMixAds();

        }

        private void HideMixAds()
        {
            // Several handlers call this, so the ad view reference is checked first.
            if (m_AdView != null)
            {
                m_AdView.HideAd();
            }
        }
    }
}
