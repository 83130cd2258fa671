/*
 * Drives one row of the "more chances" task list. InitData picks the task data by id from the
 * shared jackpot data, registers handlers through the owning panel, and redraws. Clicking requests
 * the reward directly; for limitType 1 tasks it first plays a rewarded ad, and the ad callback
 * sends OnCreditTaskTrigger and then requests the reward. Server outcomes arrive as
 * OnJackPotActDone or OnCreditRequestTimeout events, matched by portId; a claim can move the row
 * on to the next task id. For limitType 1 rows, Update redraws the button every frame so the
 * countdown text stays current.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class CreditMoreChanceItemBase : MonoBehaviour
    {
        [SerializeField]
        private Text m_TitleTxt;

        [SerializeField]
        private Text m_LimitTxt;

        [SerializeField]
        private Button m_GetBtn;

        [SerializeField]
        private Text m_ButtonTxt;

        private CreditJPTaskData M_JPdata;

        private AbstractPanel m_Panel;

        private void Awake()
        {
            m_GetBtn.onClick.AddListener(OnGetBtnClick);
        }

        private void OnGetBtnClick()
        {
            // limitType 1 tasks are gated by an ad: the reward request is made only inside the ad
            // callback.
            if(M_JPdata.MConf.limitType == 1)
            {
                if (CustomExtensions.IsAdReady("Reward0"))
                {
                    CustomExtensions.PlayAd("ActDaily", (bResult) =>
                    {
                        EventSystem.S.Send(CreditEventID.OnCreditTaskTrigger, CreditTaskType.CheckActAdShow);
                        M_JPdata.RequestReward();
                    }, "Reward0", Define.AD_PLACEMENT_REWARD);
                    //完成观看后调用日常任务通知任务已完成
                }
                else
                {
                    FloatMessage.S.ShowMsg("视频还未准备好");
                }
            }
            else
            {
                M_JPdata.RequestReward();
            }
            
            // This redraws right away. For ad tasks, the OnCreditTaskTrigger event sent from the
            // ad callback redraws again.
            UpdateUI();
        }
        public void InitData(int taskid,AbstractPanel panel)
        {
            // The panel must be set before RegisterInterstEvent, which registers every handler
            // through it.
            m_Panel = panel;

            M_JPdata = DataClassHandler<CreditJackpotData>.data.GetCreditJPTaskDatas()[taskid];
            
            RegisterInterstEvent();

            UpdateUI();
        }

        private void RegisterInterstEvent()
        {
            m_Panel.RegisterEvent(CreditEventID.OnJackPotActDone, OnJackpotActDone);
            m_Panel.RegisterEvent(CreditEventID.OnCreditTaskTrigger, OnCreditTaskTrigger);
            m_Panel.RegisterEvent(CreditEventID.OnCreditRequestTimeout,OnCreditRequestTimeout);
        }

        private void OnCreditRequestTimeout(int key, params object[] param)
        {

            if (param != null && param.Length > 0)
            {
                // A timeout grants the reward only when the event's port id and this row's port id
                // both equal the shared m_ADTask port id, so only the row holding the ad task
                // reacts.
                if (param[0].ToString().Equals(DataClassHandler<CreditJackpotData>.data.m_ADTask.portId)
                    && M_JPdata.portId == DataClassHandler<CreditJackpotData>.data.m_ADTask.portId)
                {
                    M_JPdata.GetReward();
                    
                    FloatMessage.S.ShowMsg("获得" + M_JPdata.m_title);
                }
            }
        }

        private void OnCreditTaskTrigger(int key, params object[] param)
        {
            UpdateUI();
        }

        private void OnJackpotActDone(int key, params object[] param)
        {

            if (param != null && param.Length > 0)
            {
                // Every row receives this event; a row acts only on its own portId.
                if (param[0].ToString() != M_JPdata.portId)
                {
                    return;
                }

                M_JPdata.GetReward();

                FloatMessage.S.ShowMsg("获得" + M_JPdata.m_title);

                // Rows move on to the next task after a claim until m_Taskid reaches 36.
                if (M_JPdata.m_Taskid < 36)
                {
                    // The next task is looked up by m_Taskid + 1 in the same collection, so that
                    // entry must exist. For example, claiming task 12 loads entry 13 and redraws
                    // with it.
                    M_JPdata = DataClassHandler<CreditJackpotData>.data.GetCreditJPTaskDatas()[M_JPdata.m_Taskid + 1];
                    UpdateUI();
                }


                UpdateUI();
            }

        }

        private void UpdateUI()
        {
            m_TitleTxt.text = M_JPdata.m_title;

            m_LimitTxt.text = M_JPdata.m_Des;

            // The button is enabled only when the task is completed and not yet rewarded. For ad
            // tasks, UpdateADUI can override this just below.
            m_GetBtn.interactable = GetBtnState();

            if(M_JPdata.MConf.limitType == 0)
            {
                // limitType 0 and any type other than 1 use the same claimed/claim text.
                m_ButtonTxt.text = M_JPdata.rewarded ? "已领取" : "领取";
            }
            else if(M_JPdata.MConf.limitType == 1)
            {
                UpdateADUI();
            }
            else
            {
                m_ButtonTxt.text = M_JPdata.rewarded ? "已领取" : "领取";
            }
        }

        public bool GetBtnState()
        {
            return M_JPdata.completed && !M_JPdata.rewarded;
        }
        private void Update()
        {
            // The per-frame refresh runs only for ad tasks, so the remaining-time text from the
            // handler keeps ticking.
            if(M_JPdata.MConf.limitType == 1)
            {
                UpdateADUI();
            }
        }
        public void UpdateADUI()
        {
            // When hasChance is false, only the button text changes, to the come-back-tomorrow
            // message.
            if(M_JPdata.hasChance)
            {
                m_GetBtn.interactable = GetBtnState();

                if (!M_JPdata.completed)
                {
                    // An uncompleted task whose handler reports m_CanContiune gets its button
                    // forced on, even though GetBtnState is false. Otherwise the button shows the
                    // handler's remaining-time string.
                    if(M_JPdata.handler.m_CanContiune)
                    {
                        m_ButtonTxt.text = "领取";
                        m_GetBtn.interactable = true;
                    }
                    else
                    {
                        m_ButtonTxt.text = M_JPdata.handler.GetRemainTimeStr();
                    }
                }
                else
                {
                    if(M_JPdata.completed && !M_JPdata.rewarded)
                    {
                        m_ButtonTxt.text = "领取";
                    }
                    else
                    {
                        m_ButtonTxt.text = "领取";
                    }
                }
            }
            else
            {
                m_ButtonTxt.text = "明天再来";
            }
            
        }

    }
}
