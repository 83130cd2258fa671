/*
 * Drives one task row on the wheel panel. Init stores the config and wires the button; InitTask
 * repaints text, colours and clickability by task id: 0 is a daily sign-in, 1 is an ad with a
 * cooldown, and higher ids are progress tasks read from game data. For id 1, UpdateBtnTxt runs a
 * 0.5 second countdown while the panel's canClickAD is false; each claim adds a daily wheel
 * chance, saves progress and broadcasts update events.
 */
using System;
using SydaTia.Game;
using Ixberex;
using Unity.Notifications.Android;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    /// <summary>
    /// 限时任务子项
    /// </summary>
    public class WheelTaskItem : MonoBehaviour
    {
        [SerializeField] private Text m_TxtDesc;
        [SerializeField] private Button m_Button;
        [SerializeField] private Image m_ImgButton;
        [SerializeField] private Text m_TxtButton;
        [SerializeField] private GameObject m_GoAd;
        [SerializeField] private CreditWheelPanel m_Panel;

        private TDWheelTask m_Conf;
        
        /// <summary>
        /// 倒计时ID
        /// </summary>
        private int refreshTimer;
        
        
        public void Init(TDWheelTask conf)
        {
            m_Conf = conf;
            // Listeners are cleared first so calling Init again does not stack click handlers.
            m_Button.onClick.RemoveAllListeners();
            m_Button.onClick.AddListener(() =>
            {
                // This event goes out on every click, even when the daily limit then rejects it.
                EventSystem.S.Send(CreditEventID.OnWheelTaskUpdate);
                if (m_Conf.id == 1)//如果是首个广告显示，只能看广告获取抽奖次数
                {
                    #region 每日通关令领取上限
                    // When the limit is reached the handler returns here, so the analytics event
                    // below is not sent.
                    if (m_Conf.DailyChanceUseOut())
                    {
                        FloatMessage.S.ShowMsg("今日观看视频机会已用完，请明日再来！");
                        return;
                    }
                    #endregion
                    // The callback's argument is not read; reaching the callback is enough to
                    // grant the chance.
                    CustomExtensions.PlayAd(nameof(RewardID.WheelAct),b =>
                    {
                        DataClassHandler<GameData>.data.wheelActData.AddDailyWheelChance();
                        DataClassHandler<GameData>.data.wheelActData.SaveWheelTaskProgress(conf.id);
                        // The claimable stamp is now plus 120 seconds; with now = 1000 the stamp
                        // is 1120, and at now = 1100 the countdown shows 20 seconds.
                        DataClassHandler<GameData>.data.wheelActData.SetStampWheel(long.Parse(CustomExtensions.GetTimeStampUniSec())+120);//记录奖励可领取的时间戳
                        #region 创建领取后的倒计时
                        m_Panel.DoRemainColdTime();
                        #endregion
                        //点击后显示倒计时，重新获取一些显示和状态
                        InitTask();
                        EventSystem.S.Send(CreditEventID.OnCreditPtUpdate);
                    }, "Reward0", Define.AD_PLACEMENT_REWARD);
                }
                else
                {
                    // Non-ad tasks grant directly; InitTask only makes the button clickable when a
                    // claim is allowed.
                    DataClassHandler<GameData>.data.wheelActData.AddDailyWheelChance();
                    DataClassHandler<GameData>.data.wheelActData.SaveWheelTaskProgress(conf.id);
                    //重新获取一些显示和状态
                    InitTask();
                    EventSystem.S.Send(CreditEventID.OnCreditPtUpdate);
                }
                // The label is id and progress joined by an underscore, e.g. "2_3"; for id 1 it is
                // sent once PlayAd returns, regardless of the reward callback.
                DataAnalysisMgr.S.CustomEvent( "wheel_act",$"{m_Conf.id}_{DataClassHandler<GameData>.data.wheelActData.GetWheelTaskProgress(m_Conf.id)}");
            });
            InitTask();
        }

        /// <summary>
        /// 刷新任务项
        /// </summary>
        public void InitTask()
        {
            // taskName is a format string: {0} receives the current progress and {1} the goal,
            // which is GetGoal(times) once the daily chances are used up and GetTarGoal()
            // otherwise.
            m_TxtDesc.text = String.Format(m_Conf.taskName,GetcurProgressValueByID(m_Conf.id),m_Conf.DailyChanceUseOut()? m_Conf.GetGoal(m_Conf.times):m_Conf.GetTarGoal());
            #region 根据任务类型做显示
            if (m_Conf.id>1)//如果是进度类的直接通过id检测获取并显示
            {
                // Used up wins first and shows "已领取"; otherwise progress at or above the goal
                // shows "领取", else "未完成".
                m_TxtButton.text = m_Conf.DailyChanceUseOut() ? "已领取":GetcurProgressValueByID(m_Conf.id)>=m_Conf.GetTarGoal() ? "领取":"未完成";
                m_TxtButton.color = m_Conf.DailyChanceUseOut() ? GameExtensions.HexToColor("afaaaa"):GameExtensions.HexToColor("ffffff"); 
                m_ImgButton.color = m_Conf.DailyChanceUseOut() ? GameExtensions.HexToColor("ffffff00", true):GetcurProgressValueByID(m_Conf.id)>=m_Conf.GetTarGoal()?GameExtensions.HexToColor("ff865b"):GameExtensions.HexToColor("bdbdbd"); 
                // Clickable only when chances remain and progress has reached the goal; progress 2
                // against a goal of 3 stays disabled.
                m_Button.interactable = !m_Conf.DailyChanceUseOut() && GetcurProgressValueByID(m_Conf.id) >= m_Conf.GetTarGoal();
            }
            else
            {
                switch (m_Conf.id)
                {
                    case 0://如果是签到的
                        // The sign-in row needs no progress, so it is claimable until its daily
                        // chances run out.
                        m_TxtButton.text = m_Conf.DailyChanceUseOut() ? "已领取":"领取";
                        m_TxtButton.color = m_Conf.DailyChanceUseOut() ? GameExtensions.HexToColor("afaaaa"):GameExtensions.HexToColor("ffffff"); 
                        m_ImgButton.color = m_Conf.DailyChanceUseOut() ? GameExtensions.HexToColor("ffffff00", true):GameExtensions.HexToColor("ff865b");
                        m_Button.interactable = !m_Conf.DailyChanceUseOut();
                        break;
                    case 1:
                        //对于免费广告的观看
                        var time = (int)(DataClassHandler<GameData>.data.wheelActData.GetStampWheel()-long.Parse(CustomExtensions.GetTimeStampUniSec()));
                        // Clickability follows the panel's canClickAD, not the time; the time only
                        // feeds the label.
                        m_TxtButton.text = m_Panel.canClickAD ? "领取":DateFormatHelper.FormatTime(time);
                        m_ImgButton.color = m_Panel.canClickAD ? GameExtensions.HexToColor("bd8afd"):GameExtensions.HexToColor("bdbdbd");
                        m_Button.interactable = m_Panel.canClickAD;
                        #region 倒计时刷新领取按钮的颜色
                        UpdateBtnTxt();
                        #endregion
                        break;
                }
            }
            #endregion
            // The ad marker shows only for id 1 while claimable and not used up.
            m_GoAd.SetActive(m_Conf.id == 1 && m_Panel.canClickAD && !m_Conf.DailyChanceUseOut());//只有广告可领取状态下显示
        }

        /// <summary>
        /// 刷新倒计时领取按钮
        /// </summary>
        public void UpdateBtnTxt()
        {
            // refreshTimer of 0 means no countdown runs, which keeps a second timer from starting
            // while one is active.
            if (!m_Panel.canClickAD && refreshTimer==0)
            {
                //开始倒计时
                refreshTimer = Timer.S.Post2Scale(i =>
                {
                    // Each tick recomputes the remaining time; the null checks use Unity's
                    // overloaded comparison, which also reports destroyed components as null.
                    var time = (int)(DataClassHandler<GameData>.data.wheelActData.GetStampWheel()-long.Parse(CustomExtensions.GetTimeStampUniSec()));
                    if (m_TxtButton!=null)
                    {
                        m_TxtButton.text = m_Panel.canClickAD ? "领取":DateFormatHelper.FormatTime(time);
                    }
                    if (m_ImgButton!=null)
                    {
                        m_ImgButton.color = m_Panel.canClickAD ? GameExtensions.HexToColor("bd8afd"):GameExtensions.HexToColor("bdbdbd");
                    }
                    if (m_Button!=null)
                    {
                        m_Button.interactable = m_Panel.canClickAD;
                    }
                }, 0.5f, -1);
            }

            // The tick itself never stops the timer; it stops only when this method runs again
            // with canClickAD true, when chances are used up, or on destroy.
            if (m_Panel.canClickAD)
            {
                //关闭倒计时
                if (refreshTimer>0)
                {
                    Timer.S.Cancel(refreshTimer);
                }
                refreshTimer = 0;
            }

            // Used-up chances override the countdown label with "已领取" in grey.
            if (m_Conf.DailyChanceUseOut())
            {
                //关闭倒计时
                if (refreshTimer>0)
                {
                    Timer.S.Cancel(refreshTimer);
                }
                refreshTimer = 0;
                m_TxtButton.text = "已领取";
                m_TxtButton.color = GameExtensions.HexToColor("afaaaa");
            }
        }

        private void OnDestroy()
        {
            // The countdown repeats without end, so it goes with the item.
            if (refreshTimer > 0)
            {
                Timer.S.Cancel(refreshTimer);
            }
        }

        /// <summary>
        /// 通关或游戏试玩需从数据进行实时读取
        /// </summary>
        /// <param name="id"></param>
        private int GetcurProgressValueByID(int id)
        {
            // Only ids 2 and 3 read live progress; every other id reads 0, so such a progress task
            // never reaches a goal above 0.
            switch (id)
            {
                case 2:
                    return DataClassHandler<GameData>.data.levelData.dailyLevelPassCount;
                case 3:
                    return DataClassHandler<GameData>.data.wheelActData.dailyPlayTimeRecord;
                default:
                    return 0;
            }
        }
    }
}
