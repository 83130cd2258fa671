/*
 * Runs the main game screen overlay, which shows cash, the level number, the player portrait,
 * withdraw access, the wheel activity button and the per-level ball targets. On each open it
 * subscribes handlers to credit and game events, then calls most of them once with key 0 so the
 * overlay shows current data before any event arrives. Ball-fly animations take pooled image
 * objects and map gameplay-camera positions into UI space through viewport coordinates. They tween
 * the balls with DOTween and return them to the pool when the tween completes. A ball that reaches
 * a target slot pops that slot's icon and sends OnLevelTarUpdate, which this same panel handles by
 * recounting and redrawing the targets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Ixberex;
using Ixberex.Extension;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class MainPanel : AbstractPanel
    {
        [SerializeField]
        private GameObject m_ObjWithdraw;

        [SerializeField]
        private Button m_BtnPlayerInfo;
        [SerializeField]
        private Text m_TxtCash;

        [SerializeField]
        private Text m_TxtLevel;
        [SerializeField]
        private Text m_TxtLevelTitle;
        [SerializeField]
        private Image m_ImgLevel;

        [SerializeField]
        private NetImageView m_ImgPortrait;
        [SerializeField]
        private Image m_ImgPortraitDefualt;

        [SerializeField]
        private GameObject m_GoHand;
        [SerializeField]
        private GameObject m_GoActHand;
        [SerializeField]
        private GameObject m_GoTips;

        [SerializeField]
        private Button m_BtnRule;
        [SerializeField]
        private Button m_BtnAct;
        [SerializeField]
        private SkeletonGraphic m_SpineAct;

        private Transform m_TranLevelTar;

        /// <summary>
        /// One slot per displayed level target; ShowLevelTar fills the slots in order, and
        /// OnShowLevelTarBallAnim indexes into this list with the event's third argument.
        /// </summary>
        [SerializeField]
        private List<LevelTargetItem> m_ListLevelTarItem;

        private int m_CurrentBuyLvl = 1;

        private int m_CancleID = -1;

        /// <summary>
        /// Fixed time of the last target effect played by OnShowBallAnim; because it starts at 0,
        /// no effect plays until the fixed clock passes 2 seconds.
        /// </summary>
        private float lastEffTime;
        /// <summary>
        /// Created once in OnUIInit from m_GoBallPre; every flying ball is taken from it through
        /// CreateGo and goes back in its tween's completion callback.
        /// </summary>
        private GameObjectPool m_ObjPoolBalls;
        [SerializeField]
        private GameObject m_GoBallPre;
        [SerializeField]
        private Image m_ImgCoin;
        /// <summary>
        /// Pop sequence of the target slot hit last; it is killed before a new one starts, so only
        /// one pop held here runs at a time.
        /// </summary>
        private Sequence m_SeqTargetIcon;
        /// <summary>
        /// Targets from the last UpdateTarget call, replaced whole on each call.
        /// </summary>
        private List<LevelTargetInfo> m_LstCurLevelTar = new List<LevelTargetInfo>();

        #region 界面开启关闭
        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnPlayerInfo.onClick.AddListener(OnClickPlayerInfo);
            m_BtnRule.onClick.AddListener(OnClickRule);
            m_BtnAct.onClick.AddListener(OnClickAct);

            InitPool();
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            RegisterEvent<CreditEventID>(CreditEventID.OnCreditPtUpdate, UpdatePt);

            RegisterEvent<EventID>(EventID.OnShowGuideHand, ShowGuideHand);
            RegisterEvent<CreditEventID>(CreditEventID.OnCreditRemoteConfFetched_Withdraw, UpdateWithdrawState);
            RegisterEvent<CreditEventID>(CreditEventID.OnCreditUserInfoFetched, OnUserInfoUpdate);
            RegisterEvent<CreditEventID>(CreditEventID.OnRCWheelFetch, OnWheelActFetch);
            RegisterEvent<CreditEventID>(CreditEventID.OnWheelTaskUpdate, OnWheelTaskUpdate);
            RegisterEvent<EventID>(EventID.OnShowBallFlyAnim, OnShowBallAnim);
            RegisterEvent<EventID>(EventID.OnShowTargetBallAnim, OnShowLevelTarBallAnim);
            RegisterEvent<EventID>(EventID.OnLevelTarUpdate, UpdateTarget);
            RegisterEvent<EventID>(EventID.OnAddLevel, UpdateLevelState);

            // Each handler is run once directly so the overlay shows current values without
            // waiting for its event; the withdraw call passes Withdraw as args[0] so that it gets
            // past that handler's type filter.
            OnUserInfoUpdate(0);
            UpdatePt(0);
            UpdateLevelState(0);
            UpdateWithdrawState(0, CreditRemoteConfType.Withdraw);
            // The wheel button starts hidden on every open, and shows again if the wheel config
            // already fetched allows it.
            m_BtnAct.gameObject.SetActive(false);
            m_GoActHand.SetActive(false);
            OnWheelActFetch(0);
        }

        protected override void OnClose()
        {
            base.OnClose();
        }
        #endregion

        #region 小球飞行
        private void InitPool()
        {
            m_ObjPoolBalls = GameObjectPoolMgr.S.CreatePool("BallAnimItem", m_GoBallPre);
        }
        #endregion

        private void OnUserInfoUpdate(int key, params object[] args)
        {
            m_ImgPortrait.imageUrl = DataClassHandler<CreditLocalData>.data.headImgurl;
            // The default portrait covers the net image only when the URL is null or empty.
            m_ImgPortraitDefualt.gameObject.SetActive(string.IsNullOrEmpty(m_ImgPortrait.imageUrl));
        }

        private void UpdateWithdrawState(int key, params object[] args)
        {

            // Acts only for a call that names the Withdraw config type, and only once the withdraw
            // handler exists; any other call leaves the button and the marker as they were.
            if (args != null && args.Length > 0)
            {
                if (CreditRemoteConfMgr.S.withdrawHandler == null)
                    return;
                if (args[0].ToString().GetStringEnum<CreditRemoteConfType>() != CreditRemoteConfType.Withdraw)
                    return;
                m_BtnPlayerInfo.interactable = CreditRemoteConfMgr.S.withdrawHandler.hasWithdraw;
                if (m_ObjWithdraw != null)
                    m_ObjWithdraw.SetActive(CreditRemoteConfMgr.S.withdrawHandler.hasWithdraw);

            }
        }

        private void UpdateLevelState(int key, params object[] args)
        {
            // The raw level is written first, then overwritten for levels 1000 and up or cleared
            // above 12000.
            m_TxtLevel.text = DataClassHandler<GameData>.data.GetCurLevel().ToString();
            int level = 0;
            int group = 0;
            m_ImgLevel.gameObject.SetActive(false);
            // Above 12000 the title becomes the endless-level text, the number is blanked and the
            // level image stays hidden.
            if (DataClassHandler<GameData>.data.GetCurLevel() > 12000)
            {
                m_TxtLevelTitle.text = "无尽关卡";
                m_TxtLevel.text = "";

                return;
            }
            // Example: level 3025 gives group (int)(3025 × 0.001) = 3 and shown level 3025 − 3000
            // = 25, whose sprite comes from SpriteControl; the group value itself is never
            // displayed.
            if (DataClassHandler<GameData>.data.GetCurLevel() >= 1000)
            {
                group = (int)(DataClassHandler<GameData>.data.GetCurLevel() * 0.001f);
                level = DataClassHandler<GameData>.data.GetCurLevel() - group * 1000;
                m_TxtLevel.text = level.ToString();
                m_ImgLevel.gameObject.SetActive(true);
                m_ImgLevel.sprite = SpriteControl.S.GetLevelSprite(level);
                m_ImgLevel.SetNativeSize();
            }
            else
            {
                // Below 1000 the image is enabled again with whatever sprite it last held.
                m_ImgLevel.gameObject.SetActive(true);
            }
        }

        private void OnWheelActFetch(int key, params object[] args)
        {
            // Shows the wheel button once the current level reaches the remote config value and
            // the wheel version reports an active event; this method never hides the button, which
            // only OnPanelOpen does.
            if (CreditRemoteConfMgr.S.wheelHandler.value <= DataClassHandler<GameData>.data.levelData.level && CreditRemoteConfMgr.S.wheelVersionHandler.hasAct)
            {
                m_BtnAct.gameObject.SetActive(true);
            }
        }

        //转盘活动入口红点改变
        private void OnWheelTaskUpdate(int key, params object[] args)
        {

            // The red-dot animation is refreshed on every task update, before the one-time guide
            // check.
            ShowActAnim(CheckWheelTask());
            // The PlayerPrefs flag limits the guide hand decision to the first task update that
            // finds the button visible; later updates leave m_GoActHand alone, and clicking the
            // button hides it.
            if (m_BtnAct.gameObject.activeSelf && !PlayerPrefs.HasKey("firstcanopenact"))
            {
                PlayerPrefs.SetInt("firstcanopenact", 1);
                m_GoActHand.SetActive(CheckGuideHand());
            }
        }

        //新手指引葫芦转盘手
        private void ShowGuideHand(int key, params object[] args)
        {
            // Expects args[0] as the show flag and args[1] as a gameplay-world position; with
            // fewer than two args the call does nothing. The tips object toggles together with the
            // hand, and the hand is moved only when shown.
            if (args != null && args.Length > 1)
            {
                bool show = (bool)args[0];
                Vector3 position = (Vector3)args[1];
                m_GoHand.SetActive(show);
                m_GoTips.SetActive(show);
                if (show)
                {
                    m_GoHand.transform.position = GetScenePosition2WorldPosition(GameCamMgr.S.gameplayCamera, UIMgr.S.uiRoot.uiCamera, position);
                }
            }

        }

        private void ShowActAnim(bool play)
        {
            // Loops on track 0: idle_2 when CheckWheelTask found a qualifying task, idle_1
            // otherwise.
            m_SpineAct.AnimationState.SetAnimation(0, play ? "idle_2" : "idle_1", true);
        }

        #region 转盘任务红点
        /// <summary>
        /// Returns true as soon as one of three rows qualifies: row 0 while it has daily chances
        /// left, row 2 when today's passed levels reach its goal with chances left, and row 3 when
        /// recorded play time reaches its goal with chances left.
        /// </summary>
        private bool CheckWheelTask()
        {
            //免费看广告增加次数任务
            if (!TDWheelTaskTable.GetData(0).DailyChanceUseOut())
            {
                return true;
            }
            //通过关卡任务
            if (DataClassHandler<GameData>.data.levelData.dailyLevelPassCount >= TDWheelTaskTable.GetData(2).GetTarGoal())
            {
                if (!TDWheelTaskTable.GetData(2).DailyChanceUseOut())
                {
                    return true;
                }
            }
            if (DataClassHandler<GameData>.data.wheelActData.dailyPlayTimeRecord >= TDWheelTaskTable.GetData(3).GetTarGoal() && !TDWheelTaskTable.GetData(3).DailyChanceUseOut())
            {
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Same test as the first check in CheckWheelTask: the hand is wanted only while row 0
        /// still has daily chances.
        /// </summary>
        private bool CheckGuideHand()
        {
            if (!TDWheelTaskTable.GetData(0).DailyChanceUseOut())
            {
                return true;
            }
            return false;
        }
        private void UpdatePt(int key, params object[] args)
        {
            // Points are divided by today's ratio and shown with two decimals; for example strPt
            // "150" with ratio 100 gives ¥1.50.
            m_TxtCash.text = string.Format("¥{0:N2}", DataClassHandler<CreditLocalData>.data.strPt.String2Float() / DataClassHandler<CreditLocalData>.data.withdrawData.todayRatio);
        }

        private void UpdateTarget(int key, params object[] args)
        {
            bool isCurLevelClear;
            // The list field is replaced on every call, but the slots are redrawn only when
            // BallGameMgr sets isCurLevelClear to true.
            m_LstCurLevelTar = BallGameMgr.S.GetCurLevelTar(out isCurLevelClear);
            if (isCurLevelClear)
                ShowLevelTar(m_LstCurLevelTar); //关卡指标改变
        }

        private void ShowLevelTar(List<LevelTargetInfo> lst)
        {
            for (int i = 0; i < m_ListLevelTarItem.Count; i++)
            {
                if (i < lst.Count)
                {
                    m_ListLevelTarItem[i].gameObject.SetActive(true);
                    // Each slot shows the remaining count: a target of 10 red balls with 4 already
                    // counted for red displays 6.
                    m_ListLevelTarItem[i].Init((BallType)lst[i].type, lst[i].count - DataClassHandler<GameData>.data.levelData.GetLevelBallCount((BallType)lst[i].type));
                }
                else
                {
                    // Slots beyond the number of targets are both deactivated and told to hide.
                    m_ListLevelTarItem[i].gameObject.SetActive(false);
                    m_ListLevelTarItem[i].Hide();
                }
            }
        }

        private void OnShowBallAnim(int key, params object[] args)
        {
            // Expects args as ball type, gameplay-world start and gameplay-world target;
            // PlaySingleBallAnim maps the target into UI space.
            BallType type = (BallType)args[0];
            Vector3 startPos = (Vector3)args[1];
            Vector3 tarPos = (Vector3)args[2];
            ShowBallAnim(type, startPos, tarPos, () =>
            {
                // The finish event is sent for every ball, whether or not the effect below plays.
                EventSystem.S.Send<EventID>(EventID.OnBallFlyAnimFinish);
                // Throttles the target effect to once per 2 seconds of fixed time: balls finishing
                // at 5.0 s and 6.5 s play it once, and another at 7.1 s plays it again.
                if (Time.fixedTime - lastEffTime > 2f)
                {
                    EffectControl.S.PlayTargetEffect(tarPos);
                    lastEffTime = Time.fixedTime;
                }
            });
        }

        private void OnShowLevelTarBallAnim(int key, params object[] args)
        {
            BallType type = (BallType)args[0];
            Vector3 startPos = (Vector3)args[1];
            // args[2] is the slot index; the ball flies to that slot's current UI world position,
            // so the target needs no camera mapping.
            Vector3 tarPos = m_ListLevelTarItem[(int)args[2]].transform.position;
            ShowTarBallAnim((int)args[2], type, startPos, tarPos);
        }

        #region 按钮相关
        private void OnClickAct()
        {
            // Clicking the wheel button dismisses the one-time guide hand before opening the wheel
            // panel.
            m_GoActHand.SetActive(false);
            UIMgr.S.OpenPanel(CreditUI.CreditWheelPanel);
        }

        private void OnClickRule()
        {
            UIMgr.S.OpenPanel(UIID.RulePanel);

        }

        private void OnClickPlayerInfo()
        {
            AudioMgr.S.PlaySound(AudioID.BUTTON);
            UIMgr.S.OpenPanel(CreditUI.MyInfoPanel);
        }
        #endregion

        #region 小球飞行动画
        public void ShowBallAnim(BallType type,
        Vector3 startPos, Vector3 tarPos, Action OnAnimFinish = null, bool fromUI = false)
        {
            // fromUI decides how startPos is read: either as a UI-camera world point turned into a
            // local point of this panel's RectTransform, or as a gameplay-world point mapped
            // through ScenePosition2UIPosition.
            GameObject tar = CreateGo(type);
            if (fromUI)
            {
                Vector2 localPosition;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(),
                UIMgr.S.uiRoot.uiCamera.WorldToScreenPoint(startPos), UIMgr.S.uiRoot.uiCamera, out localPosition);
                tar.SetLocalPos(localPosition);
            }
            else
            {
                ScenePosition2UIPosition(GameCamMgr.S.gameplayCamera, UIMgr.S.uiRoot.uiCamera, startPos, tar.transform);

            }

            // The fixed angle of -30 with a random radius gives a short hop down and to the right
            // before the flight; GetCirlePosByRadius computes the offset.
            PlaySingleBallAnim(tar.transform, tarPos, -30, RandomHelper.Range(30, 80), 0.1f)
            .OnComplete(() =>
            {
                // The caller's callback runs before the ball goes back to the pool.
                if (OnAnimFinish != null)
                    OnAnimFinish();
                m_ObjPoolBalls.Recycle(tar);

            });
        }

        public void ShowTarBallAnim(int index, BallType type,
        Vector3 startPos, Vector3 tarPos)
        {
            GameObject tar = CreateGo(type);
            // Unlike ShowBallAnim, the start here is always a gameplay-world position.
            ScenePosition2UIPosition(GameCamMgr.S.gameplayCamera, UIMgr.S.uiRoot.uiCamera, startPos, tar.transform);

            PlaySingleTargetBallAnim(tar.transform, tarPos, -30, RandomHelper.Range(30, 80), 0.1f)
            .OnComplete(() =>
            {
                // On arrival the effect plays at the slot, the ball returns to the pool, the
                // previous pop is killed and a new one starts on this index, and then
                // OnLevelTarUpdate goes out, which this panel's UpdateTarget handles to refresh
                // the counts.
                EffectControl.S.PlayTargetEffect(tarPos, true);
                m_ObjPoolBalls.Recycle(tar);
                //与目标球成功融合
                if (m_SeqTargetIcon != null)
                    m_SeqTargetIcon.Kill();
                m_SeqTargetIcon = PlayTargetIconAnim(index);
                EventSystem.S.Send<EventID>(EventID.OnLevelTarUpdate);
            });
        }
        #region 单个小球飞行
        private GameObject CreateGo(BallType type)
        {
            var item = m_ObjPoolBalls.Allocate();
            // Parenting to the panel puts the ball in the same space that ScenePosition2UIPosition
            // and the fromUI path write its position into.
            item.transform.SetParent(transform);
            item.ResetTrs();

            // The pooled prefab needs an Image component; the sprite and its native size are set
            // for the ball type on every allocation.
            item.GetComponent<Image>().sprite = SpriteControl.S.GetBallSprite(type);
            item.GetComponent<Image>().SetNativeSize();
            return item;
        }
        private void ScenePosition2UIPosition(Camera sceneCamera, Camera uiCamera, Vector3 posInScene, Transform uiTarget)
        {
            // Going through viewport coordinates keeps the point at the same fraction of the
            // screen for both cameras, so a ball at the scene view's centre (0.5, 0.5) lands at
            // the UI camera's centre; the viewport z, its distance from the scene camera, is
            // reused as the depth for the UI camera.
            Vector3 viewPortPos = sceneCamera.WorldToViewportPoint(posInScene);

            Vector3 posUI = uiCamera.ViewportToWorldPoint(viewPortPos);

            uiTarget.position = posUI;

            Vector3 pos = uiTarget.localPosition;
            // Local z is zeroed afterwards so the ball sits in the panel's plane whatever depth
            // the mapping produced.
            pos.z = 0;
            uiTarget.localPosition = pos;
        }

        private Vector3 GetScenePosition2WorldPosition(Camera sceneCamera, Camera uiCamera, Vector3 posInScene)
        {
            Vector3 viewPortPos = sceneCamera.WorldToViewportPoint(posInScene);

            // Same mapping as ScenePosition2UIPosition, but it returns the UI world point and
            // touches no transform or z.
            return uiCamera.ViewportToWorldPoint(viewPortPos);
        }

        private Sequence PlaySingleBallAnim(Transform tar, Vector3 tarPos, float angle, float r, float idleTime)
        {
            tarPos = GetScenePosition2WorldPosition(GameCamMgr.S.gameplayCamera, UIMgr.S.uiRoot.uiCamera, tarPos);
            // Timeline: a 0.1 s local hop, a 0.05 s gap, then from 0.15 s a 0.5 s world move to
            // the mapped target, ending at 0.65 s.
            return DOTween.Sequence()
                .Append(tar.DOLocalMove(GetCirlePosByRadius(tar.localPosition, angle, r), 0.1f))
                .Insert(0.15f, tar.DOMove(tarPos, 0.5f));
        }

        private Sequence PlaySingleTargetBallAnim(Transform tar, Vector3 tarPos, float angle, float r, float idleTime)
        {
            // Same hop, then from 0.15 s a 0.6 s move to the slot with a joined shrink to 0.6
            // scale over the same span, ending at 0.75 s; the target is already in UI world space.
            return DOTween.Sequence()
                .Append(tar.DOLocalMove(GetCirlePosByRadius(tar.localPosition, angle, r), 0.1f))
                .Insert(0.15f, tar.DOMove(tarPos, 0.6f)).Join(tar.DOScale(Vector3.one * 0.6f, 0.6f));
        }

        private Vector2 GetCirlePosByRadius(Vector3 origin, float angle, float r)
        {
            // Offsets the origin by r along the angle in degrees, using 3.14 for pi: an angle of
            // -30 with r 50 gives about (+43.3, -25). The Vector3 built here is returned as a
            // Vector2, so z is dropped and DOLocalMove receives z 0.
            float x = origin.x + r * Mathf.Cos(angle * 3.14f / 180);
            float y = origin.y + r * Mathf.Sin(angle * 3.14f / 180);
            return new Vector3(x, y, origin.z);
        }

        private Sequence PlayTargetIconAnim(int i)
        {
            // Pops the slot to 1.1 scale and back to 1 over 0.3 s in total.
            return DOTween.Sequence()
                .Append(m_ListLevelTarItem[i].transform.DOScale(Vector3.one * 1.1f, 0.15f))
                .Append(m_ListLevelTarItem[i].transform.DOScale(Vector3.one, 0.15f));
        }
        #endregion
        #endregion
    }
}
