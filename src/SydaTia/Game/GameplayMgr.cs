/*
 * Boots and runs the game session. InitGameplay sends a user with no stored id through the credit
 * login panel, which continues in LoginCallBack; a known user goes straight on. Both paths create
 * PlayerInfoMgr, load resources and call StartGameplay. StartGameplay wires app pause, focus and
 * quit events to saving and offline checks, initialises the managers, and starts repeating minute
 * timers for the last play time and the wheel activity's play time.
 */
using UnityEngine;
using Ixberex;
using DG.Tweening;
using System;
using DoozyUI;
using Log = Ixberex.Log;

namespace SydaTia.Game
{
    public class GameplayMgr : TMonoSingleton<GameplayMgr>
    {
        PlayerInfoMgr m_PlayInfoMgr;

        ResLoader m_Loader;
        SpritesHandler m_SprHandler;

        public ResLoader ResLoader
        {
            get { return m_Loader; }
        }

        public SpritesHandler GameSprHandler
        {
            get
            {
                return m_SprHandler;
            }
        }

        private int m_GameplayTimer;
        private bool m_Inited = false;
        private bool m_IsPlaying = false;
        public bool isPlaying
        {
            get
            {
                return m_IsPlaying;
            }

            set
            {
                m_IsPlaying = value;
            }
        }
        /// <summary>
        /// Parent for the pooled effects that EffectControl spawns.
        /// </summary>
        public Transform trsRootEffect;
        public Transform trsRootEntity;

        #region Init
        public void InitGameplay()
        {

            // Input is single-touch for the whole game.
            Input.multiTouchEnabled = false;

            CreditMgr.S.InitInfo();
            RealNameRemoteConfMgr.S.Init(CreditHttpConfig.remoteConfUrl, CreditHttpConfig.remoteConfAppName, CustomExtensions.GetSDKChannel());
            //CreditLogin
            if (string.IsNullOrEmpty(CreditLocalData.data.userId))
            {
                // On this path gameplay does not start here; it resumes in LoginCallBack once the
                // login panel reports a code.
                CreditLoginPanel.OnLoginCallBack += LoginCallBack;
                UIMgr.S.ClosePanelAsUIID<UIID>(UIID.LogoPanel);
                CreditRemoteConfMgr.S.EarlyInit(); // 需要等网络请求回来后才登录
                UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.CreditLoginPanel);
            }
            else
            {
                // Order matters. StartGameplay reads GameData.data, so PlayerInfoMgr must exist
                // first. LoadRes must run before it because it creates the ResLoader that
                // EffectControl and DropCoinMgr load from.
                CreditMgr.S.Init();
                m_PlayInfoMgr = new PlayerInfoMgr();
                LoadRes();
                UIMgr.S.ClosePanelAsUIID<UIID>(UIID.LogoPanel);
                StartGameplay();
            }

        }

        public void LoginCallBack(string wechatCode)
        {

            // Runs the same startup sequence as the logged-in branch once, after 0.8 seconds,
            // passing the login code to CreditMgr.Init.
            Timer.S.Post2Scale(delegate (int v)
            {
                CreditMgr.S.Init(wechatCode);
                m_PlayInfoMgr = new PlayerInfoMgr();
                LoadRes();
                UIMgr.S.ClosePanelAsUIID<CreditUI>(CreditUI.CreditLoginPanel);
                StartGameplay();
            }, 0.8f, 1);
        }

        void LoadRes()
        {
            // The loader is keyed by this class's type name.
            m_Loader = ResLoader.Allocate(GetType().Name);
            //初始化一些资源
            m_SprHandler = new SpritesHandler();
            InitGamePool();
            InitAudio();
            GameSceneMgr.S.LoadGameScene();
        }

        void StartGameplay()
        {
            EventSystem.S.Register(EngineEventID.OnApplicationPauseChange, OnGamePauseChange);
            EventSystem.S.Register(EngineEventID.OnApplicationFocusChange, OnGameFocusChange);
            EventSystem.S.Register(EngineEventID.OnApplicationQuit, OnGameQuit);
            SpriteControl.S.Init();
            DropCoinMgr.S.Init();
            GetPropertyMgr.S.Init();
            DailyRefreshMgr.S.Init();
            // CheckTimeReward runs here, outside a pause check, and ends by calling
            // StartTimeRecord, which overwrites the stored last play time. The offline gap is
            // therefore measured before it is replaced.
            CheckTimeReward();
            RecordPlayTime();
            GameData.data.GetGameStartTime();
            UIMgr.S.OpenPanel(UIID.MainPanel);
            CreditTaskMgr.S.RegisterValidator(new GameParamValidator());
            EventSystem.S.Send(CreditEventID.OnCreditTaskTrigger);

            // BallGameMgr starts 0.1 seconds later, after the main panel has been opened.
            Timer.S.Post2Scale(delegate (int i) {
                BallGameMgr.S.Init();
            },0.1f);
        }

        void InitAudio()
        {
            var fadeInBgmId = AudioMgr.S.PlayBg(AudioID.BGM, true, null, -1);
            AudioMgr.S.SetVolume(fadeInBgmId, 0.7f);
            SoundButton.defaultClickSound = AudioID.BUTTON;
        }
        protected void InitGamePool()
        {
            EffectControl.S.InitEffectControl(m_Loader);
        }
        #endregion

        #region track time

        /// <summary>
        /// Saves the current timestamp at once, then again every 60 seconds through a repeating
        /// Post2Really timer.
        /// </summary>
        public void StartTimeRecord()
        {
            OnGameTimeRecord(0);
            m_GameplayTimer = Timer.S.Post2Really(OnGameTimeRecord, 60f, -1);
        }
        void OnGamePauseChange(int key, params System.Object[] args)
        {
            // args[0] carries the paused flag. Only resuming runs the offline check, which then
            // refreshes the last play time without starting a second save timer.
            bool paused = (bool)args[0];
            if (!paused)
            {
                Log.i("Game Unpause.");
                CheckTimeReward(true);
            }
        }
        void OnGameFocusChange(int key, params System.Object[] args)
        {
            bool focus = (bool)args[0];
            if (!focus)
            {
                // Saves when focus is lost, not when it returns.
                GameData.Save();
            }
        }

        void OnGameQuit(int key, params System.Object[] args)
        {
            GameData.Save();
        }

        void OnGameTimeRecord(int count)
        {
            GameData.data.SetLastPlayTime(CustomExtensions.GetTimeStamp());
            GameData.Save();
        }


        void CheckTimeReward(bool isPauseCheck = false)
        {
            var ladtPlayTimeStr = GameData.data.lastPlayTimeString;
            // An empty string or "0" means no play time was recorded, so no offline check runs.
            if (!string.IsNullOrEmpty(ladtPlayTimeStr) && ladtPlayTimeStr != "0")
            {
                //1970年
                System.DateTime dtStart = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);

                string timeStamp = CustomExtensions.GetTimeStamp();

                if (!string.IsNullOrEmpty(timeStamp))
                {
                    long lTime;
                    if (!long.TryParse(ladtPlayTimeStr, out lTime))
                    {
                        // A stored value that fails to parse falls back to the current timestamp,
                        // giving a gap near zero and no panel.
                        lTime = long.Parse(timeStamp);
                    }
                    // The stored value is read as milliseconds since 1970. A gap of 300 seconds
                    // exceeds the 120-second threshold and opens OfflinePanel with 300 as its
                    // argument.
                    System.DateTime toNow = dtStart.AddMilliseconds(lTime);
                    int secondDiff = (int)(System.DateTime.Now - toNow).TotalSeconds;
                    Log.i(secondDiff);
                    if (secondDiff > 120)
                    {
                        UIMgr.S.OpenPanel(UIID.OfflinePanel, secondDiff);
                    }
                }
            }

            // On resume only the timestamp is refreshed; the minute timer started earlier by
            // StartTimeRecord keeps running.
            if (isPauseCheck)
            {
                GameData.data.SetLastPlayTime(CustomExtensions.GetTimeStamp());
                return;
            }
            StartTimeRecord();
        }


        #endregion

        #region playTime
        int playTimer = 0;
        void RecordPlayTime()
        {
            if (playTimer > 0)
                Timer.S.Cancel(playTimer);
            // Every 60 seconds this adds game time to the wheel activity and notifies listeners.
            // The timer cancels itself once dailyPlayTimeRecord exceeds 66, and any earlier timer
            // is cancelled first so repeated calls do not stack.
            playTimer = Timer.S.Post2Scale(delegate(int i) {
                GameData.data.wheelActData.AddGameTime();
                EventSystem.S.Send(EventID.OnWheelTaskTimeChange);
                if (GameData.data.wheelActData.dailyPlayTimeRecord > 66 && playTimer> 0)
                {
                    Timer.S.Cancel(playTimer);
                }
            }, 60f, -1);
        }
        #endregion

        #region game state
        /// <summary>
        /// 网络是否可用
        /// </summary>
        /// <returns></returns>
        public bool CheckisOnline()
        {
            // Only the reachability type is checked: a carrier or local network counts as online,
            // without testing an actual connection.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {

                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region 离线奖励

        private void PlayOffTimeInter()
        {
        }
        #endregion
    }
}
