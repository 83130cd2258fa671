/*
 * Runs the ball-clearing game: it spawns and registers balls, turns a tap into a set of balls to
 * clear, builds special balls from big clears and merges, and moves on through floors and levels
 * when collected counts reach their targets. Init builds the spawn and level modules, hooks events
 * and touch input, then loads the current level, which spawns the opening balls on a timer and
 * only then turns taps on through StartGame. A tap runs Match, which fills the shared queue
 * m_QueCanClickBallBase, and ClearBallByQue kills a copy of that queue, then either ends the level
 * or refills balls up to the opening count. m_CanClick gates input while balls spawn, the camera
 * moves and levels change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using SydaTia.Game;
using HedgehogTeam.EasyTouch;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    /// <summary>
    /// Every ball made by the Create methods is registered under its serializedID in
    /// m_DicBallInScene, and the matching, merging, refill and level-clear passes all iterate that
    /// dictionary.
    /// </summary>
    public class BallGameMgr : TMonoSingleton<BallGameMgr>
    {
        #region 字段

        //游戏初始状态下会创建球的地方
        private readonly Dictionary<int, BallBase> m_DicBallInScene = new Dictionary<int, BallBase>();

        //场景上的冰层锁 和 变化环
        public List<LockAndRing> lockInScene = new List<LockAndRing>();

        //模块
        private BallSpawnModule m_SpawnModule;

        //关卡模块
        private LevelLoadModule m_LevelLoadModule;

        //Root
        public Transform ballRoot;
        /// <summary>
        /// Handed to LevelLoadModule.Init when the modules are built.
        /// </summary>
        public Transform mapRoot;

        //初始关卡有几个球
        private int m_InitCount = 55;

        //初始化关卡局部参数
        private int m_CurFloor = 0;

        //初始化游戏局部参数
        private float m_LeftSpawnArea = -0.5f; //左侧生成球的X左边界
        /// <summary>
        /// Every spawned ball gets a random X between these two bounds and the shared Y in
        /// m_BallSpawnY, so all spawns start on one horizontal line.
        /// </summary>
        private float m_RightSpawnArea = 0.5f; //右侧生成球的X边界

        //点击时判定球的处理
        Queue<BallBase> m_QueCanClickBallBase = new Queue<BallBase>();
        /// <summary>
        /// The queue collects the balls of one tap, or of one guide probe, and the wait set holds
        /// the candidates that the normal flood fill may still visit; a ball leaves the set when it
        /// joins the queue, so no ball is visited twice.
        /// </summary>
        Dictionary<int, BallBase> m_DicWaitCheck = new Dictionary<int, BallBase>();

        //定时器
        private int m_ReAddBallTimer;
        /// <summary>
        /// OnLevelFinish sets this back to 0, and a floor change sets it to the camera's new Y once
        /// the camera move ends, so new balls appear at the height of the current floor.
        /// </summary>
        private float m_BallSpawnY; //关卡启动的时候球生成的位置
        /// <summary>
        /// Id of the opening spawn timer; InitBallInScene cancels one that is still running before
        /// it posts a new one.
        /// </summary>
        private int m_SpawnTimer;
        /// <summary>
        /// Input gate read by OnTouchStart and MergeBall; StartGame and the end of a floor change
        /// set it true, while GameOver, floor completion and level completion set it false.
        /// </summary>
        private bool m_CanClick;
        private int m_CheckGuideTimer;
        /// <summary>
        /// Merge scratch: m_LstMerge holds the live function balls of the scanned type, and each
        /// MergeBall call rebuilds m_DicMerge from it.
        /// </summary>
        private Dictionary<int, BallBase> m_DicMerge = new Dictionary<int, BallBase>();
        private List<BallBase> m_LstMerge = new List<BallBase>();

        #endregion

        #region 功能判定变化值

        /// <summary>
        /// World-space tolerances for special balls: a ball is on the same row if its Y differs by
        /// less than 0.75 and in the same column if its X differs by less than 0.75; row and cross
        /// clears also cap the distance at m_CircleCheck + 2, which is 6, and circle clears take
        /// balls closer than 4.
        /// </summary>
        private float m_HorizentalCheck = 0.75f;
        private float m_CrossCheck = 0.75f;
        private float m_CircleCheck = 4f;

        #endregion

        #region 属性

        public int maxLv
        {
            get => Define.MAX_LEVEL_CONF_COUNT;
        }

        public int curLevel
        {
            get => DataClassHandler<GameData>.data.GetCurLevel();
        }

        public int curFloor
        {
            get => m_CurFloor;
        }

        #endregion

        #region 核心流程

        /// <summary>
        /// The modules must exist before LoadLevel, which returns at once while m_LevelLoadModule
        /// is null.
        /// </summary>
        public void Init()
        {
            InitModule();
            RegisterEvents();
            InitInput();
            LoadLevel(curLevel);
        }


        #endregion

        #region 小球生成

        /// <summary>
        /// Casts RandomHelper.Range(0, 5) to BallType, so ordinary balls use the enum's lowest
        /// values; Dictionary.Add throws if the new ball's serializedID is already registered.
        /// </summary>
        public void CreateBall(Vector3 localPos)
        {
            BallBase ballBase =
                m_SpawnModule.CreateBall((BallType)RandomHelper.Range(0, 5), transform, localPos);
            m_DicBallInScene.Add(ballBase.serializedID, ballBase);
        }

        public void CreateBalls(int count, bool delay = false)
        {
            if (!delay)
            {
                for (int i = 0; i < count; i++)
                {
                    CreateBall(new Vector2(RandomHelper.Range(m_LeftSpawnArea, m_RightSpawnArea), m_BallSpawnY));
                }
            }
            else
            {
                // Spawns one ball per timer tick, 0.02 s apart, count times; the id is kept so
                // LevelFinishRoutine can cancel a refill that is still running.
                m_ReAddBallTimer = Timer.S.Post2Scale(i =>
                {
                    CreateBall(new Vector2(RandomHelper.Range(m_LeftSpawnArea, m_RightSpawnArea), m_BallSpawnY));
                }, 0.02f, count);
            }
        }

        public void CreateFunctionBall(BallType type, Vector3 localPos, MatchStrategy strategy)
        {
            BallBase ballBase =
                m_SpawnModule.CreateFunctionBall(type, transform, localPos, strategy);
            m_DicBallInScene.Add(ballBase.serializedID, ballBase);
        }


        #region 限制球壳的生成

        /// <summary>
        /// Shell balls and ice boxes are made as children of the given parent with the given
        /// rotation and the UnClickAble strategy, so Match does nothing when one is tapped.
        /// </summary>
        public void CreateShellBall(Transform parent, Vector3 localPos, Vector3 rot)
        {
            var strategy = MatchStrategy.UnClickAble;
            BallBase ballBase =
                m_SpawnModule.CreateShellBall(BallType.ShellBall, parent, localPos, rot, strategy);
            m_DicBallInScene.Add(ballBase.serializedID, ballBase);
        }

        public void CreateIceBox(Transform parent, Vector3 localPos, Vector3 rot)
        {
            var strategy = MatchStrategy.UnClickAble;
            BallBase ballBase =
                m_SpawnModule.CreateShellBall(BallType.IceBox, parent, localPos, rot, strategy);
            m_DicBallInScene.Add(ballBase.serializedID, ballBase);
        }

        #endregion

        #endregion

        #region 小球回收

        public void RecycleBall(BallBase ball)
        {
            if (m_DicBallInScene.ContainsKey(ball.serializedID))
            {
                m_SpawnModule.RecycleBall(ball);
                m_DicBallInScene.Remove(ball.serializedID);
            }
            else
            {
                // A ball missing from the registry is still handed back to the spawn module, so it
                // is never left out of the recycling.
                Log.e("illegal ball id is {0}", ball.serializedID);
                m_SpawnModule.RecycleBall(ball);
            }
        }

        #endregion

        #region 游戏迭代

        /// <summary>
        /// 关卡推进
        /// </summary>
        /// <param name="level"></param>
        public void LoadLevel(int level)
        {
            if (m_LevelLoadModule == null)
            {
                return;
            }

            // The registry and the level and floor counters are reset before the new level loads,
            // and the floor lock is set up before the opening balls spawn.
            m_DicBallInScene.Clear();
            DataClassHandler<GameData>.data.levelData.ResetLevelParams();
            DataClassHandler<GameData>.data.levelData.ResetFloorParams();
            m_LevelLoadModule.LoadLevelByInfo(level);

            m_CurFloor = 0;
            InitFloorLock();
            EventSystem.S.Send(EventID.OnLevelTarUpdate);
            InitBallInScene();
            // The target panel opens through the cross-stage panel's callback, so it appears only
            // after that panel has run.
            Action action = () =>
            {
                UIMgr.S.OpenPanel(UIID.LevelTargetPanel, level, m_LevelLoadModule.GetLevelTarget());
            };
            UIMgr.S.OpenPanel(UIID.CrossStagePanel, action);
        }

        /// <summary>
        /// Returns the current floor's unlock targets with suc true, or null with suc false when
        /// the module is missing or the floor has no targets, so callers must test suc before using
        /// the list.
        /// </summary>
        public List<LevelTargetInfo> GetCurFloorTar(out bool suc)
        {
            if (m_LevelLoadModule == null)
            {
                Log.e("level module is null!");
                suc = false;
                return null;
            }

            if (m_LevelLoadModule.GetFloorUnlockTarInfo(m_CurFloor) != null &&
                m_LevelLoadModule.GetFloorUnlockTarInfo(m_CurFloor).Count > 0)
            {
                suc = true;
                return m_LevelLoadModule.GetFloorUnlockTarInfo(m_CurFloor);
            }
            else
            {
                suc = false;
                return null;
            }
        }

        /// <summary>
        /// Works like GetCurFloorTar, but reads the targets of the whole level.
        /// </summary>
        public List<LevelTargetInfo> GetCurLevelTar(out bool suc)
        {
            if (m_LevelLoadModule == null)
            {
                Log.e("level module is null!");
                suc = false;
                return null;
            }

            if (m_LevelLoadModule.GetLevelTarget() != null && m_LevelLoadModule.GetLevelTarget().Count > 0)
            {
                suc = true;
                return m_LevelLoadModule.GetLevelTarget();
            }
            else
            {
                suc = false;
                return null;
            }
        }

        public LockAndRing GetCurLockInScene()
        {
            // Returns null once curFloor runs past the locks placed in the scene, for example on
            // floor 2 of a scene that holds two locks.
            if (curFloor < lockInScene.Count)
            {
                return lockInScene[curFloor];
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region 初始化核心方法

        private void InitModule()
        {
            m_SpawnModule = new BallSpawnModule();
            m_SpawnModule.Init();
            m_LevelLoadModule = new LevelLoadModule();
            m_LevelLoadModule.Init(mapRoot);
        }

        private void InitInput()
        {
            // Only TouchStart does work; the Down and Up handlers are empty.
            EasyTouch.On_TouchStart += OnTouchStart;
            EasyTouch.On_TouchDown += OnTouchDown;
            EasyTouch.On_TouchUp += OnTouchUp;
        }

        private void RegisterEvents()
        {
            // OnBallFlyAnimFinish drives floor progress: each time it fires, the floor targets are
            // checked again.
            EventSystem.S.Register(EventID.OnLevelFinish, OnLevelFinish);
            EventSystem.S.Register(EventID.OnBallFlyAnimFinish, OnLockTarAnimFinish);
        }

        private void InitBallInScene()
        {
            // Cancels a spawn timer still running from an earlier load, so two timers never fill
            // the same level.
            if (m_SpawnTimer > 0)
            {
                Timer.S.Cancel(m_SpawnTimer);
            }

            m_SpawnTimer = Timer.S.Post2Scale(i =>
            {
                // The bubble sound plays on every other tick, not once per ball.
                if (i % 2 == 0)
                {
                    AudioMgr.S.PlaySoundShoot(AudioID.BUBBLE);
                }

                // StartGame runs on the tick whose index equals m_InitCount, before that tick's
                // ball is created, which turns on taps and the guide check.
                if (i == m_InitCount)
                {
                    StartGame();
                }

                CreateBall(new Vector2(RandomHelper.Range(m_LeftSpawnArea, m_RightSpawnArea), m_BallSpawnY));
            }, 0.02f, m_InitCount);
        }

        private void InitFloorLock()
        {
            // Only the lock whose index equals m_CurFloor is set up, using just the first unlock
            // target of that floor; when the floor has no targets, no lock is set up.
            if (lockInScene.Count > 0 && lockInScene != null)
            {
                for (int i = 0; i < lockInScene.Count; i++)
                {
                    if (m_LevelLoadModule.GetFloorUnlockTarInfo(m_CurFloor) != null &&
                        m_LevelLoadModule.GetFloorUnlockTarInfo(m_CurFloor).Count > 0)
                    {
                        if (m_CurFloor == i)
                        {
                            lockInScene[i].InitLock((BallType)m_LevelLoadModule.GetFloorUnlockTarInfo(m_CurFloor)[0].type,
                                m_LevelLoadModule.GetFloorUnlockTarInfo(m_CurFloor)[0].count);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 触发提示手的方法
        /// </summary>
        public void StartGame()
        {
            m_CanClick = true;
            // Only level 1 checks for a playable group and shows the guide hand.
            if (curLevel == 1) //第一关引导用户点击
            {
                var showGuideHand = false;
                if (m_CheckGuideTimer > 0)
                {
                    Timer.S.Cancel(m_CheckGuideTimer);
                }

                // Checks again every second, posted with a count of -1, until one probe finds a
                // group; the next tick then cancels the timer.
                m_CheckGuideTimer = Timer.S.Post2Scale(i =>
                {
                    if (showGuideHand)
                    {
                        Timer.S.Cancel(m_CheckGuideTimer);
                        return;
                    }

                    // Here the wait set holds balls of every type; the type test inside
                    // FindNormalMatchBallBase still limits each probe to the seed's colour.
                    m_DicWaitCheck.Clear();
                    foreach (var kv in m_DicBallInScene)
                    {
                        m_DicWaitCheck.Add(kv.Key, kv.Value);
                    }

                    foreach (KeyValuePair<int, BallBase> kv in m_DicBallInScene)
                    {
                        m_QueCanClickBallBase.Clear();
                        FindNormalMatchBallBase(kv.Value);

                        // The seed is not enqueued first, but a neighbour's recursion enqueues it,
                        // so two touching balls of one type already give a count of 2.
                        if (m_QueCanClickBallBase.Count > 1)
                        {
                            EventSystem.S.Send(EventID.OnShowGuideHand, true,
                                kv.Value.transform.position);
                            showGuideHand = true;
                            break;
                        }
                    }
                }, 1f, -1);
            }
        }

        public void ResetGame()
        {
        }

        public void GameOver()
        {
            m_CanClick = false;
        }

        #region 下一个关卡相关

        private void OnLevelFinish(int key, params object[] param)
        {
            // The camera and spawn height go back to 0 before the reload, so the next level's
            // balls spawn at the base height.
            GameCamMgr.S.ResetCamY();
            m_BallSpawnY = 0f;
            // The level number goes up first, so LoadLevel(curLevel) loads the next level.
            DataClassHandler<GameData>.data.levelData.AddLevel(1);
            LoadLevel(curLevel);
            // Taps stay locked while the opening balls spawn; StartGame opens them.
            m_CanClick = false;
        }

        #endregion

        #endregion

        #region 游戏输入回调

        private void OnTouchStart(Gesture ges)
        {
            if (!m_CanClick)
            {
                return;
            }

            // Touches over the UI are ignored, so panels never pass taps through to the balls.
            if (ges.isOverGui || ges.IsOverUIElement())
            {
                return;
            }

            // A raycast with a zero direction from the touch's world point returns whatever
            // collider lies under the finger.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(ges.startPosition), Vector2.zero);
            if (hit.transform != null)
            {
                BallBase ball = hit.transform.GetComponent<BallBase>();
                if (ball != null)
                {
                    Match(ball);
                    // After every tap the board is scanned for touching horizontal balls and then
                    // for touching cross balls; a second scan returns at once while the first is
                    // still merging.
                    FindCanMergeBall();
                    FindCanMergeBall(BallType.CrossBall);
                    EventSystem.S.Send(EventID.OnShowGuideHand, false, Vector3.zero);
                }
            }
        }

        private void OnTouchDown(Gesture ges)
        {
        }

        private void OnTouchUp(Gesture ges)
        {
        }

        #endregion

        #region 小球消除判定

        private void Match(BallBase ball)
        {
            m_QueCanClickBallBase.Clear();
            m_DicWaitCheck.Clear();

            // Only balls of the tapped type go into the wait set, so the normal flood fill never
            // crosses into other colours.
            foreach (var kv in m_DicBallInScene)
            {
                if (kv.Value.ballType == ball.ballType)
                {
                    m_DicWaitCheck.Add(kv.Key, kv.Value);
                }
            }

            switch (ball.strategy)
            {
                case MatchStrategy.Normal: //普通判定

                    // The tapped ball is enqueued first, so JudgeCombo counts it; for example, a
                    // tap on a group of five touching balls gives 5 and makes a cross ball.
                    m_QueCanClickBallBase.Enqueue(ball);
                    FindNormalMatchBallBase(ball);
                    JudgeCombo(ball, m_QueCanClickBallBase.Count);


                    break;
                case MatchStrategy.Horizental: //横向判定

                    FindHorizentalMatchBallBase(ball);
                    break;
                case MatchStrategy.Cross: //十字判定
                    FindCrossMatchBallBase(ball);
                    break;
                case MatchStrategy.Circle: //圆形判定
                    FindCircleMatchBallBase(ball);
                    break;
                case MatchStrategy.RedBag: //红包判定(不受匹配策略和球的类型影响)
                    ClickRedBagBall(ball);
                    break;
                case MatchStrategy.UnClickAble: //不受点击影响的球
                    //do nothing
                    break;
            }

            // Normal clears run at once, while special-ball clears wait 0.33 s.
            ClearBallByQue(ball.strategy != MatchStrategy.Normal);
        }

        /// <summary>
        /// 根据队列消除球
        /// </summary>
        /// <param name="delay"></param>
        private void ClearBallByQue(bool delay)
        {
            // At least two balls are needed, so tapping a lone normal ball clears nothing; a
            // special ball kills itself in its Find method and clears the others only when at
            // least two of them are in range.
            if (m_QueCanClickBallBase.Count > 1)
            {
                // This tap's balls are copied before the delay, so a tap or guide check that
                // refills the shared queue meanwhile does not change what this clear kills.
                var que = new Queue<BallBase>(m_QueCanClickBallBase);
                var count = que.Count;
                this.CallWithDelay(() =>
                {
                    AudioMgr.S.PlaySoundShoot(AudioID.CLEAR);
                    //这里有可能会有点击的球还没入队但是结算已经开始了
                    for (int i = 0; i < count; i++)
                    {
                        // Stops early if the copied queue runs out before count kills.
                        if (que.Count == 0)
                        {
                            return;
                        }
                        que.Dequeue().Kill(true);
                    }

                    // Checks the level targets only after the kills, so this clear's balls can
                    // complete the level; a completed level skips the refill.
                    if (CheckLevelTarFinish())
                    {
                        StartCoroutine(LevelFinishRoutine());
                    }
                    else
                    {
                        // Counts registered balls whose type value is below 10.
                        var colourBallCount = 0;
                        foreach (var ballBase in m_DicBallInScene)
                        {
                            if ((int)ballBase.Value.ballType < 10)
                            {
                                colourBallCount++;
                            }
                        }

                        // Refills toward the opening count; for example, with m_InitCount 55 and
                        // 40 such balls still registered, 15 new balls spawn 0.02 s apart.
                        var restCount = m_InitCount - colourBallCount;

                        if (restCount > 0)
                        {
                            CreateBalls(restCount, true);
                        }
                    }
                    
                    // A PlayerPrefs key records the first clear, so the analytics event is sent
                    // only once per install.
                    if(!PlayerPrefs.HasKey("first_clear_ball_autumn"))
                    {
                        PlayerPrefs.SetInt("first_clear_ball_autumn", 1);
                        DataAnalysisMgr.S.CustomEvent("first_clear");
                        
                    }
                    
                    
                }, delay ? 0.33f : 0f);
            }
        }

        /// <summary>
        /// 普通匹配
        /// </summary>
        /// <param name="ball"></param>
        private void FindNormalMatchBallBase(BallBase ball)
        {
            // Stops as soon as every candidate has been claimed.
            foreach (var kv in m_DicBallInScene)
            {
                if (m_DicWaitCheck.Count == 0)
                {
                    return;
                }

                // Two balls join when they share a type and their local centres lie no farther
                // apart than the sum of their radii, so they touch or overlap.
                if (m_DicWaitCheck.ContainsKey(kv.Key) &&
                    ball.serializedID != kv.Key && ball.ballType == kv.Value.ballType &&
                    Vector2.Distance(ball.transform.localPosition, kv.Value.transform.localPosition) <=
                    ball.radius + kv.Value.radius
                    && !m_QueCanClickBallBase.Contains(kv.Value) && m_DicWaitCheck.ContainsKey(kv.Key))
                {
                    m_QueCanClickBallBase.Enqueue(kv.Value);
                    m_DicWaitCheck.Remove(kv.Key);
                    // Depth-first: each new member searches its own neighbours before the outer
                    // loop goes on.
                    FindNormalMatchBallBase(kv.Value);
                }
            }
        }

        /// <summary>
        /// 横向匹配
        /// </summary>
        /// <param name="ball"></param>
        private void FindHorizentalMatchBallBase(BallBase ball)
        {
            // The tapped special ball is killed straight away and never enqueued; only balls with
            // a type value below 100 can be cleared by it.
            ball.Kill(true);
            foreach (var kv in m_DicBallInScene)
            {
                if ((int)kv.Value.ballType < 100 && kv.Value.serializedID != ball.serializedID &&
                    Mathf.Abs(kv.Value.transform.position.y - ball.transform.position.y) < m_HorizentalCheck &&
                    Vector2.Distance(ball.transform.position, kv.Value.transform.position) <= m_CircleCheck + 2f)
                {
                    m_QueCanClickBallBase.Enqueue(kv.Value);
                }
            }
        }

        /// <summary>
        /// 十字匹配
        /// </summary>
        /// <param name="ball"></param>
        private void FindCrossMatchBallBase(BallBase ball)
        {
            ball.Kill(true);
            foreach (var kv in m_DicBallInScene)
            {
                if ((int)kv.Value.ballType < 100 && kv.Value.serializedID != ball.serializedID)
                {
                    // A ball is hit if it lies on the same row or the same column, and also within
                    // the distance of 6.
                    if (Mathf.Abs(kv.Value.transform.position.y - ball.transform.position.y) < m_HorizentalCheck ||
                        Mathf.Abs(kv.Value.transform.position.x - ball.transform.position.x) < m_CrossCheck)
                    {
                        if (Vector2.Distance(ball.transform.position, kv.Value.transform.position) <=
                            m_CircleCheck + 2f)
                        {
                            m_QueCanClickBallBase.Enqueue(kv.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 圆形匹配
        /// </summary>
        /// <param name="ball"></param>
        private void FindCircleMatchBallBase(BallBase ball)
        {
            ball.Kill(true);
            foreach (var kv in m_DicBallInScene)
            {
                // The comparison is strict: a ball exactly 4 units away is not cleared.
                if ((int)kv.Value.ballType < 100 && kv.Value.serializedID != ball.serializedID
                                                 && Vector2.Distance(kv.Value.transform.position,
                                                     ball.transform.position) < m_CircleCheck)
                {
                    m_QueCanClickBallBase.Enqueue(kv.Value);
                }
            }
        }


        /// <summary>
        /// 点击了红包球
        /// </summary>
        /// <param name="ball"></param>
        private void ClickRedBagBall(BallBase ball)
        {
            // A circle ball is spawned where the red-bag ball stood, and the red-pack panel opens.
            CreateFunctionBall(BallType.CircleBall, ball.transform.localPosition, MatchStrategy.Circle);
            ball.Kill(true);
            //红包弹窗
            UIMgr.S.OpenPanel(CreditUI.CreditRedPackPopPanel);
        }

        #endregion

        #region 球的合并

        private bool isCheckingMerge;
        private int m_MergingCount;

        /// <summary>
        /// isCheckingMerge stays set until the last merge tween completes, so a new scan cannot start
        /// while two balls are flying together.
        /// </summary>
        private void FindCanMergeBall(BallType type = BallType.HorizentalBall)
        {
            // isCheckingMerge stays set while any pair is still tweening, so a scan started in
            // that time returns at once.
            if (isCheckingMerge)
            {
                return;
            }

            isCheckingMerge = true;
            m_DicMerge.Clear();
            m_LstMerge.Clear();
            foreach (var kv in m_DicBallInScene)
            {
                // Balls already marked killed are skipped, so a ball cleared by this tap cannot
                // merge.
                if (kv.Value.ballType == type && !kv.Value.isKilled)
                {
                    m_LstMerge.Add(kv.Value);
                }
            }

            if (m_LstMerge.Count > 0)
            {
                for (int i = 0; i < m_LstMerge.Count; i++)
                {
                    MergeBall((FunctionBall)(m_LstMerge[i]));
                }
            }
            else
            {
                isCheckingMerge = false;
            }
        }


        /// <summary>
        /// JudgeCombo thresholds: a normal clear of 4 makes a horizontal ball, 5 a cross ball, and
        /// 6 or more a circle or red-bag ball.
        /// </summary>
        private const int HORIZEN_COUNT = 4;
        private const int CROSS_COUNT = 5;
        private const int CIRCLE_COUNT = 6;

        

        private void MergeBall(FunctionBall ball)
        {
            // Returns at once while input is locked.
            if (!m_CanClick)
            {
                return;
            }

            var noPartner = true;
            // The lookup is rebuilt from the current list on every call, since earlier pairs have
            // already been taken out of it.
            m_DicMerge.Clear();
            if (m_LstMerge.Count > 0)
            {
                for (int i = 0; i < m_LstMerge.Count; i++)
                {
                    m_DicMerge.Add(m_LstMerge[i].serializedID, m_LstMerge[i]);
                }
            }

            if (m_DicMerge.Count > 0)
            {
                foreach (var item in m_DicMerge)
                {
                    // Partners must touch, using the same radius-sum test as the normal match.
                    if (item.Key != ball.serializedID &&
                        Vector2.Distance(ball.transform.localPosition, item.Value.transform.localPosition) <=
                        ball.radius + item.Value.radius)
                    {
                        // Both balls leave the candidate list at once, so neither can pair again
                        // while its tween runs.
                        m_LstMerge.Remove(item.Value);
                        m_LstMerge.Remove(ball);
                        m_MergingCount++;
                        isCheckingMerge = true;
                        // The higher ball flies onto the lower one over 0.4 s with physics off,
                        // and the new ball appears at the lower ball's position.
                        if (item.Value.transform.localPosition.y > ball.transform.localPosition.y)
                        {
                            AudioMgr.S.PlaySoundShoot(ball.ballType == BallType.HorizentalBall
                                ? AudioID.MERGE_1
                                : AudioID.MERGE_2);
                            item.Value.EnableRigibody(false);
                            ball.EnableRigibody(false);
                            item.Value.transform.DOLocalMove(ball.transform.localPosition, 0.4f)
                                .OnComplete(() =>
                                {
                                    // The upgrade adds 1 to the ball type and uses that same value
                                    // as the strategy, so it relies on the next BallType and its
                                    // MatchStrategy sharing one number.
                                    CreateFunctionBall((BallType)((int)ball.ballType + 1),
                                        ball.transform.localPosition,
                                        (MatchStrategy)((int)ball.ballType + 1));
                                    item.Value.BasicKill();
                                    ball.BasicKill();
                                    // Each finished pair lowers the count, and the guard clears
                                    // only when the last pair lands.
                                    isCheckingMerge = --m_MergingCount > 0;
                                });
                        }
                        else
                        {
                            item.Value.EnableRigibody(false);
                            ball.EnableRigibody(false);
                            ball.transform.DOLocalMove(item.Value.transform.localPosition, 0.4f)
                                .OnComplete(() =>
                                {
                                    AudioMgr.S.PlaySoundShoot(ball.ballType == BallType.HorizentalBall
                                        ? AudioID.MERGE_1
                                        : AudioID.MERGE_2);
                                    CreateFunctionBall((BallType)((int)ball.ballType + 1),
                                        item.Value.transform.localPosition,
                                        (MatchStrategy)((int)ball.ballType + 1));
                                    item.Value.BasicKill();
                                    ball.BasicKill();
                                    isCheckingMerge = --m_MergingCount > 0;
                                });
                        }

                        // Any remaining candidates are tried at once; their pairs tween in
                        // parallel, and the last tween to finish clears the guard.
                        if (m_LstMerge.Count > 0)
                        {
                            // The recursion rebuilds m_DicMerge, which this loop is enumerating,
                            // so the break right after is needed: going on would step a changed
                            // dictionary, which throws.
                            MergeBall((FunctionBall)m_LstMerge[0]);
                        }


                        noPartner = false;
                        break;
                    }
                }
            }

            // No partner was found and no pair is still tweening, so the guard is released here;
            // otherwise it stays set until the last tween's OnComplete.
            if (noPartner && m_MergingCount == 0)
            {
                isCheckingMerge = false;
            }
        }

        #endregion

        #region 关卡阶段判定

        private bool CheckFloorTarFinish()
        {
            bool finish = false;
            var targets = GetCurFloorTar(out var suc);
            if (suc)
            {
                // Counts down once for each target that is met, so finish is true only when all
                // are met; for example, targets of 10 and 5 against counts of 12 and 3 leave one
                // unmet and return false.
                var unmetCount = targets.Count;
                targets.ForEach(item =>
                {
                    if (DataClassHandler<GameData>.data.levelData.GetFloorBallCount((BallType)item.type) >= item.count)
                    {
                        if (--unmetCount == 0)
                        {
                            finish = true;
                        }
                    }
                });
            }

            return finish;
        }

        /// <summary>
        /// When the floor targets are met, input locks, the current ring unlocks unless this is the
        /// last floor, and the floor index moves up.
        /// </summary>
        private void OnLockTarAnimFinish(int key, params object[] param)
        {
            if (CheckFloorTarFinish())
            {
                m_CanClick = false;
                if (lockInScene.Count > 0 && m_CurFloor < m_LevelLoadModule.floorCount - 1 && m_CurFloor < lockInScene.Count)
                {
                    lockInScene[m_CurFloor].UnLockRing();
                }

                m_CurFloor++;

                // A floor with a camera Y of 0 does not move the camera; otherwise input comes
                // back only after the 2 s move, along with the new spawn height.
                if (m_LevelLoadModule.GetFloorCamMoveY(m_CurFloor) != 0f)
                {
                    GameCamMgr.S.DoMoveLocalY(m_LevelLoadModule.GetFloorCamMoveY(m_CurFloor), 2f,
                        () =>
                        {
                            m_BallSpawnY = m_LevelLoadModule.GetFloorCamMoveY(m_CurFloor);
                            m_CanClick = true;
                        });
                    DataClassHandler<GameData>.data.levelData.ResetFloorParams();
                }
                else
                {
                    DataClassHandler<GameData>.data.levelData.ResetFloorParams();
                    m_CanClick = true;
                }

                // Sets up the lock of the floor just entered.
                InitFloorLock();
            }
        }

        //颜色特殊球生成
        private void JudgeCombo(BallBase ball, int count)
        {
            // Clears of fewer than 4 balls make no special ball.
            if (count < HORIZEN_COUNT)
            {
                return;
            }

            BallType type = BallType.HorizentalBall;

            switch (count)
            {
                case HORIZEN_COUNT:
                    type = BallType.HorizentalBall;
                    AudioMgr.S.PlaySoundShoot(AudioID.WOW);
                    break;
                case CROSS_COUNT:
                    type = BallType.CrossBall;
                    AudioMgr.S.PlaySoundShoot(AudioID.GOOD);
                    break;
                case CIRCLE_COUNT:
                default:
                    AudioMgr.S.PlaySoundShoot(AudioID.GREAT);
                    // Red-bag balls replace circle balls only when GetCoinHelper.AllowPop and the
                    // withdraw flag both allow it, and each one raises the daily pop count.
                    if (GetCoinHelper.AllowPop() &&
                        CreditRemoteConfMgr.S.withdrawHandler.hasWithdraw)
                    {
                        type = BallType.RedBagBall;
                        DataClassHandler<GameData>.data.levelData.AddDailyPopCount();
                    }
                    else
                    {
                        type = BallType.CircleBall;
                    }

                    break;
            }


            // The BallType is cast straight to MatchStrategy, so the two enums must share values
            // for the special types.
            CreateFunctionBall(type, ball.transform.localPosition, (MatchStrategy)type);
        }


        #endregion

        #region 关卡流程判定

        private bool CheckLevelTarFinish()
        {
            bool finish = false;
            var targets = GetCurLevelTar(out var suc);
            if (suc)
            {
                var unmetCount = targets.Count;
                targets.ForEach(item =>
                {
                    if (DataClassHandler<GameData>.data.levelData.GetLevelBallCount((BallType)item.type) >= item.count)
                    {
                        if (--unmetCount == 0)
                        {
                            finish = true;
                        }
                    }
                });
            }

            return finish;
        }

        private IEnumerator LevelFinishRoutine()
        {
            // Taps lock at once, and the sweep waits 1 s for the stage-clear sound.
            m_CanClick = false;
            AudioMgr.S.PlaySound(AudioID.STAGE_CLEAR);
            yield return new WaitForSeconds(1f);
            // Cancels any refill still running, so no new balls spawn during the sweep.
            if (m_ReAddBallTimer > 0)
            {
                Timer.S.Cancel(m_ReAddBallTimer);
            }

            // The registry is copied to a queue first, so the kills never iterate the dictionary
            // directly.
            Queue<BallBase> queue = new Queue<BallBase>();
            foreach (var kv in m_DicBallInScene)
            {
                queue.Enqueue(kv.Value);
            }

            AudioMgr.S.PlaySound(AudioID.CLEAR_SCENE);
            //通关的时候所有小球一起消失
            var size = queue.Count;
            for (int i = 0; i < size; i++)
            {
                if (queue.Count > 0)
                {
                    var item = queue.Dequeue();
                    // Ice boxes get BasicKill, while every other ball gets the full Kill.
                    if (item.ballType == BallType.IceBox)
                    {
                        item.BasicKill();
                    }
                    else
                    {
                        item.Kill();
                    }
                }
            }

            // The wait grows with the ball count; for example, 55 balls wait 0.01 × 55 + 1 = 1.55
            // s before the finish panel opens.
            yield return new WaitForSeconds(0.01f * size + 1);

            UIMgr.S.OpenPanel(UIID.LevelFinishPanel, curLevel);
        }

        #endregion
    }
}
