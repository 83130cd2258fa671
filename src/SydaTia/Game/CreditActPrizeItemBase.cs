/*
 * Shows one credit-jackpot prize row and lets the player request it. InitItem looks up the prize
 * config and the prize's progress data by the same id, subscribes to the global jackpot events and
 * draws the row. Prize id 1 reads the shared phone-chip total and id 2 reads the coins-chip total;
 * in both cases the button is enabled once that total reaches 10. A click sends an award request
 * with the current total. Later, an OnJackPotActDone event whose first argument matches this row's
 * portId applies the reward and redraws. InitItem must run before any click or event is handled.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class CreditActPrizeItemBase : MonoBehaviour
    {
        [SerializeField]
        private Image m_Icon;

        [SerializeField]
        private Text m_Label;

        [SerializeField]
        private Button m_RequestButton;

        private TDCreditPrize m_Prize;

        private CreditJPPrizeData m_Data;
        private void Awake()
        {
            m_RequestButton.onClick.AddListener(OnRequestButtonClick);
        }

        private void OnRequestButtonClick()
        {
            // Handles clicks that arrive before InitItem has filled both fields.
            if(m_Prize == null || m_Data == null)
            {
                return;
            }

            if (m_Prize.id == 1)
            {
                // Only for the phone prize: 10 chips are deducted locally when RequestAward
                // returns true. The coins prize leaves its total untouched here.
                if(m_Data.RequestAward(DataClassHandler<CreditJackpotData>.data.m_TotalPhoneChip))
                {
                    DataClassHandler<CreditJackpotData>.data.m_TotalPhoneChip -= 10;
                }
            }
            else
            {
                m_Data.RequestAward(DataClassHandler<CreditJackpotData>.data.m_TotalCoinsChip);
            }
        }

        public void InitItem(int id)
        {
            m_Prize = TDCreditPrizeTable.GetData(id);

            // The id indexes both the prize table and the prize-data collection, so the two must
            // line up for every row.
            m_Data = DataClassHandler<CreditJackpotData>.data.GetCreditJPPrizeDatas()[id];

            EventSystem.S.Register(CreditEventID.OnJackPotActDone, OnJackpotActDone);
            EventSystem.S.Register(CreditEventID.OnActValueChanged, OnActValueChanged);

            UpdateUI();
        }

        private void OnActValueChanged(int key, params object[] param)
        {
            UpdateUI();
        }

        private void OnJackpotActDone(int key, params object[] param)
        {
            if (param != null && param.Length > 0)
            {
                // Every row receives this event. A row acts only when the first argument, as a
                // string, equals its own portId.
                if(param[0].ToString() != m_Data.portId)
                {
                    return;
                }

                m_Data.GetReward();

                UpdateUI();
            }

        }

        private void UpdateUI()
        {
            // Ids other than 1 and 2 leave the label and the button as they were.
            if(m_Prize != null )
            {
                if(m_Prize.id == 1)
                {
                    if(m_Label == null)
                    {
                        return;
                    }
                    // The total is passed as a float to fill the title's placeholder; for example,
                    // 7 chips with a title containing {0} renders 7.
                    m_Label.text= string.Format(m_Prize.title, (float)DataClassHandler<CreditJackpotData>.data.m_TotalPhoneChip) ;
                    m_RequestButton.interactable= DataClassHandler<CreditJackpotData>.data.m_TotalPhoneChip >=10;
                }

                if (m_Prize.id == 2)
                {
                    if (m_Label == null)
                    {
                        return;
                    }
                    m_Label.text = string.Format(m_Prize.title, (float)DataClassHandler<CreditJackpotData>.data.m_TotalCoinsChip);
                    m_RequestButton.interactable = DataClassHandler<CreditJackpotData>.data.m_TotalCoinsChip >=10;
                }
            }
        }
    }
}
