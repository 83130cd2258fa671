/*
 * Manages the pooled particle effects of the game. InitEffectControl, which GameplayMgr calls with
 * its ResLoader, synchronously loads effect prefabs and registers each with GameObjectPoolMgr
 * under its resource name. Each Play method allocates an instance by name and returns quietly when
 * the pool yields null. Otherwise it attaches a ParticleCtrller if one is absent and places the
 * instance under GameplayMgr.trsRootEffect, this object or a supplied parent. InitEffectControl
 * must therefore run before any Play call that uses the pools it creates.
 */
using System;
using System.Linq;
using UnityEngine;
using Ixberex;
using DoozyUI;
using DG.Tweening;

namespace SydaTia.Game
{
    public class EffectControl:TMonoSingleton<EffectControl>
    {
        ResLoader m_Loader;
        [SerializeField]
        LineRenderer m_LineDirection;
        [SerializeField]
        LineRenderer m_LineRetry;
        [SerializeField]
        LineRenderer m_LineGuide;

        public void InitEffectControl(ResLoader loader)
        {
            Log.i("InitEffectControl.");
            m_Loader = loader;
            Init();
        }

        void Init()
        {
            InitPool();
        }

        /// <summary>
        /// Registers ten pools: cleareff, cleareff_0 through cleareff_4, circle_eff, cross_eff,
        /// horizental_eff and sparkle_eff. Each pool key matches the loaded resource name, which
        /// the Play methods rely on when they allocate by name.
        /// </summary>
        void InitPool()
        {
            var prfEff = m_Loader.LoadSync("cleareff") as GameObject;
            GameObjectPoolMgr.S.AddPool("cleareff", prfEff, -1, 50);
            // i runs from 0 to 4, so only types 0 to 4 of PlayClearEff(int, ...) find a pool
            // registered here.
            for(int i=0;i< 5; i++)
            {
                var prfClearEff = m_Loader.LoadSync(string.Format("cleareff_{0}",i)) as GameObject;
                GameObjectPoolMgr.S.AddPool(string.Format("cleareff_{0}", i), prfClearEff, -1, 50);
            }
            
            var prfCircleEff = m_Loader.LoadSync("circle_eff") as GameObject;
            GameObjectPoolMgr.S.AddPool("circle_eff", prfCircleEff, -1, 50);
            var prfCrossEff = m_Loader.LoadSync("cross_eff") as GameObject;
            GameObjectPoolMgr.S.AddPool("cross_eff", prfCrossEff, -1, 50);
            var prfHorizentalEff = m_Loader.LoadSync("horizental_eff") as GameObject;
            GameObjectPoolMgr.S.AddPool("horizental_eff", prfHorizentalEff, -1, 50);
            var prfSparkleEff = m_Loader.LoadSync("sparkle_eff") as GameObject;
            GameObjectPoolMgr.S.AddPool("sparkle_eff", prfSparkleEff, -1, 50);
        }

        void PlayParticleSystem(GameObject p, Vector3 position)
        {
            ParticleSystem partSys = p.GetComponent<ParticleSystem>();
            partSys.Clear();
            partSys.transform.SetParent(this.transform);
            partSys.transform.position = position;
            partSys.Play();
        }

        float ParticleSystemLength(ParticleSystem ps)
        {
            float length = 0;
            if (ps.emission.enabled)
            {
                if (ps.main.loop)
                    return -1;
                else
                {
                    float ptime = 0;

                    if (ps.emission.rateOverDistanceMultiplier <= 0)
                        ptime = ps.main.startDelayMultiplier + ps.main.startLifetimeMultiplier;
                    else
                        ptime = ps.main.startDelayMultiplier + Mathf.Max(ps.main.duration, ps.main.startLifetimeMultiplier);

                    if (ptime > length)
                    {
                        length = ptime;
                    }
                }
            }
            return length;
        }

        /// <summary>
        /// Takes any pool name and parents the instance under the gameplay effect root. Scale is
        /// not set here.
        /// </summary>
        public void PlayEff(Vector3 pos,string name)
        {
            var g = GameObjectPoolMgr.S.Allocate(name);
            if (g == null)
            {
                return;
            }
            g.AddMissingComponent<ParticleCtrller>();
            g.transform.SetParent(GameplayMgr.S.trsRootEffect);
            g.transform.position = pos;
        }

        
        /// <summary>
        /// Scale multiplies Vector3.one, so 0.5 gives (0.5, 0.5, 0.5).
        /// </summary>
        public void PlayClearEff(Vector3 pos, float scale = 1)
        {
            var g = GameObjectPoolMgr.S.Allocate("cleareff");
            if (g == null)
            {
                return;
            }
            g.AddMissingComponent<ParticleCtrller>();
            g.transform.SetParent(GameplayMgr.S.trsRootEffect);
            g.transform.position = pos;
            g.transform.localScale = Vector3.one * scale;
        }

        /// <summary>
        /// type selects the pool cleareff_{type}, so 3 gives cleareff_3. Values outside 0 to 4 name
        /// no pool that InitPool registers.
        /// </summary>
        public void PlayClearEff(int type, Vector3 pos, float scale=1)
        {
            var g = GameObjectPoolMgr.S.Allocate(string.Format("cleareff_{0}", type));
            if (g == null)
            {
                return;
            }
            g.AddMissingComponent<ParticleCtrller>();
            g.transform.SetParent(GameplayMgr.S.trsRootEffect);
            g.transform.position = pos;
            g.transform.localScale = Vector3.one * scale;
        }

        public void PlayFunctionEff(int type,Vector3 pos,float scale=1)
        {
            // CircleBall maps to circle_eff and CrossBall to cross_eff. Every other type,
            // including values outside BallType, falls through to horizental_eff.
            string tname = type == (int)BallType.CircleBall ? "circle_eff" : type == (int)BallType.CrossBall ? "cross_eff" : "horizental_eff";
            var g = GameObjectPoolMgr.S.Allocate(tname);
            if (g == null)
            {
                return;
            }
            g.AddMissingComponent<ParticleCtrller>();
            g.transform.SetParent(GameplayMgr.S.trsRootEffect);
            g.transform.position = pos;
            g.transform.localScale = Vector3.one * scale;
        }

        public void PlayLockTarEff(int type,Vector3 pos, Vector3 to,float scale=1)
        {
            // level_tar_trail_{type} pools are not among those InitPool registers. The instance
            // starts at pos, and EffectAnim.ShowAnim receives the destination to with a fixed 0.4.
            string tname = string.Format("level_tar_trail_{0}", type);
            var g = GameObjectPoolMgr.S.Allocate(tname);
            if (g == null)
            {
                return;
            }
            g.AddMissingComponent<ParticleCtrller>();
            g.transform.SetParent(GameplayMgr.S.trsRootEffect);
            g.transform.position = pos;
            g.transform.localScale = Vector3.one * scale;
            g.AddMissingComponent<EffectAnim>().ShowAnim(to, 0.4f);
        }

        /// <summary>
        /// The callback runs exactly once on either path: at once when no effect can be allocated,
        /// otherwise when the move tween finishes. Callers can therefore chain follow-up work on it
        /// either way.
        /// </summary>
        public void PlayGetBigCoinsEffect(Transform trs,Vector3 src,Vector3 des,Action callback=null, float duration=0.5f)
        {
            GameObject effect = GameObjectPoolMgr.S.Allocate("Eff_DiamondBigGet");
            if (effect == null)
            {
                if (callback != null)
                    callback();
                return;
            }
            // SetMaxTimeUseless is called here and ResetMaxTimeUseful only after the move
            // completes, so the pair brackets the whole tween.
            effect.AddMissingComponent<ParticleCtrller>().SetMaxTimeUseless();
            // Parenting to trs.parent makes des a local position in that parent's space, because
            // the move uses DOLocalMove. src is applied as a world position.
            effect.transform.SetParent(trs.parent);
            effect.transform.position = src;
            effect.transform.localScale = Vector3.one;
            // Both tweens wait 0.5 seconds, then shrink to half size and move over duration. With
            // the defaults the effect arrives one second after the call.
            effect.transform.DOScale(Vector3.one*0.5f, duration).SetDelay(0.5f);
            effect.transform.DOLocalMove(des, duration).SetDelay(0.5f).OnComplete(delegate {
                if (callback != null)
                    callback();
                effect.GetComponent<ParticleCtrller>().ResetMaxTimeUseful();
            });
        }

        public void PlayTargetEffect(Vector3 pos,bool ui = false)
        {
            var g = GameObjectPoolMgr.S.Allocate("sparkle_eff");
            if (g == null)
            {
                return;
            }
            g.AddMissingComponent<ParticleCtrller>();
            // ui chooses between the named UI and Default layers, applied to the whole hierarchy
            // through SetAllLayer.
            g.SetAllLayer(ui?LayerMask.NameToLayer("UI"): LayerMask.NameToLayer("Default"));
            g.transform.SetParent(this.transform);
            g.transform.position = pos;
            g.transform.localScale = Vector3.one;
        }

        public void PlayWordEffect(string word,Vector3 pos)
        {
            // The pool key is p_eff_ followed by the word, so "good" gives p_eff_good. None of
            // these pools come from InitPool.
            var g = GameObjectPoolMgr.S.Allocate("p_eff_" + word);
            if (g == null)
            {
                return;
            }
            g.AddMissingComponent<ParticleCtrller>();
            g.transform.SetParent(this.transform);
            // The spawn is offset 2 units up and 1.5 toward negative z, so pos (1,0,0) yields
            // (1,2,-1.5).
            g.transform.position = pos+Vector3.up*2+Vector3.back*1.5f;
            g.transform.localScale = Vector3.one;
        }

        public ParticleCtrller PlayBingoEffect(Vector3 pos, string name= "p_boom",Action callback = null)
        {
            var g = GameObjectPoolMgr.S.Allocate(name);
            if (g == null)
            {
                return null;
            }
            // This overwrites any overCallback left on the pooled object, and sets null when no
            // callback is passed.
            g.AddMissingComponent<ParticleCtrller>().overCallback = callback;
            g.transform.SetParent(this.transform);
            g.transform.position = pos;
            g.transform.localScale = Vector3.one;
            // Returns null when allocation fails, so callers must check before using the
            // controller.
            return g.GetComponent<ParticleCtrller>();
        }

        public void PlaySplashEffect(Vector3 pos,string name)
        {
            var g = GameObjectPoolMgr.S.Allocate(name);
            if (g == null)
            {
                return;
            }
            g.AddMissingComponent<ParticleCtrller>();
            g.transform.SetParent(this.transform);
            // Only pos.x is kept; y is pinned at -7 and z at 0, so pos (3,2,5) gives (3,-7,0).
            g.transform.position = new Vector3(pos.x, -7, 0);
        }

        public void PlayUiEffect(string name,Transform parent,UIElement element,float scale=50)
        {
            var g = GameObjectPoolMgr.S.Allocate(name);
            if (g == null)
            {
                return;
            }
            // Layer 5 is Unity's built-in UI layer.
            g.SetAllLayer(5);
            g.AddMissingComponent<ParticleCtrller>();
            g.transform.SetParent(parent);
            g.transform.localPosition = Vector3.zero;
            // The default scale of 50 gives (50,50,50) relative to the UI parent.
            g.transform.localScale = Vector3.one * scale;
            // UIEffect ties the particles to the target UIElement. The two use flags switch on the
            // custom sorting layer "UI" and order 50 set just after.
            UIEffect uie = g.AddMissingComponent<UIEffect>();
            uie.targetUIElement = element;
            uie.RegisterToUIManager();
            uie.useCustomOrderInLayer = true;
            uie.useCustomSortingLayerName = true;
            uie.customSortingLayerName = "UI";
            uie.customOrderInLayer = 50;
            // Unlike the other Play methods, this one starts the ParticleSystem explicitly, so the
            // pooled root object must carry one.
            g.GetComponent<ParticleSystem>().Play();
        }
    }
}
