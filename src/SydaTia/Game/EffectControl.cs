/*
 * Singleton that preloads particle effect prefabs into the shared object pool and spawns pooled
 * effects at world or UI positions. InitEffectControl must be called with a loader before any Play
 * method, because Init fills the pools that those methods allocate from. When Allocate returns
 * null, each Play method returns without spawning, and PlayGetBigCoinsEffect still runs its
 * callback. Every spawned object gets a ParticleCtrller component if it lacks one, and some
 * callers also attach a finish callback or tweens to it.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class EffectControl : TMonoSingleton<EffectControl>
    {
        ResLoader m_Loader;

        [SerializeField]
        private LineRenderer m_LineDirection;

        [SerializeField]
        private LineRenderer m_LineRetry;

        [SerializeField]
        private LineRenderer m_LineGuide;

        public void InitEffectControl(ResLoader loader)
        {
            Log.i("InitEffectControl.");
            m_Loader = loader;
            Init();
        }

        private void Init()
        {
            GameObject goAssetItem = null;
            goAssetItem = m_Loader.LoadSync("Hit_Bomb0") as GameObject;
            // Pool keys can differ from asset names. For example, the asset Hit_Bomb0 is allocated
            // by the key bomb0, so Play calls must pass the key.
            TMonoSingleton<GameObjectPoolMgr>.S.AddPool("bomb0", goAssetItem, 100, 10);
            goAssetItem = m_Loader.LoadSync("Hit_Bomb1") as GameObject;
            TMonoSingleton<GameObjectPoolMgr>.S.AddPool("bomb1", goAssetItem, 50, 10);
            goAssetItem = m_Loader.LoadSync("Hit_Bomb2") as GameObject;
            TMonoSingleton<GameObjectPoolMgr>.S.AddPool("bomb2", goAssetItem, 40, 10);
            goAssetItem = m_Loader.LoadSync("Hit_Bomb3") as GameObject;
            TMonoSingleton<GameObjectPoolMgr>.S.AddPool("bomb3", goAssetItem, 30, 10);
            goAssetItem = m_Loader.LoadSync("Eff_Merge") as GameObject;
            TMonoSingleton<GameObjectPoolMgr>.S.AddPool("Eff_Merge", goAssetItem, 12, 2);
            goAssetItem = m_Loader.LoadSync("Eff_firework") as GameObject;
            TMonoSingleton<GameObjectPoolMgr>.S.AddPool("Eff_firework", goAssetItem, 3, 1);
            goAssetItem = m_Loader.LoadSync("Eff_Bullect_bomb") as GameObject;
            // This prefab is registered under the key Eff_bullect_bmb, not under its asset name
            // Eff_Bullect_bomb.
            TMonoSingleton<GameObjectPoolMgr>.S.AddPool("Eff_bullect_bmb", goAssetItem, -1, 1);
        }

        /// <summary>
        /// Restarts a particle system from empty at a world position under this object. Clear drops
        /// particles left over from an earlier use of the pooled object.
        /// </summary>
        private void PlayParticleSystem(GameObject p, Vector3 position)
        {
            ParticleSystem ps = p.GetComponent<ParticleSystem>();
            ps.Clear();
            ps.transform.SetParent(transform);
            ps.transform.position = position;
            ps.Play();
        }
        /// <summary>
        /// Estimates how long a particle system plays. It returns -1 for a looping emitter and 0
        /// when emission is off. Otherwise it returns the start delay plus the lifetime, or, when
        /// emission over distance is set, the start delay plus the longer of duration and lifetime.
        /// </summary>
        private float ParticleSystemLength(ParticleSystem ps)
        {
            float maxLength = 0f;

            if (ps.emission.enabled)
            {
                if (ps.main.loop)
                {
                    return -1f;
                }

                float lifetime = 0;
                // For example, with a delay of 0.2, a lifetime of 1 and a duration of 2, this
                // branch gives 1.2 and the distance branch gives 2.2.
                if (ps.emission.rateOverDistanceMultiplier <= 0)
                {
                    lifetime = ps.main.startDelayMultiplier + ps.main.startLifetimeMultiplier;
                }
                else
                {
                    lifetime = ps.main.startDelayMultiplier + Mathf.Max(ps.main.duration, ps.main.startLifetimeMultiplier);
                }
                if (lifetime > maxLength)
                {
                    maxLength = lifetime;
                }
            }

            return maxLength;
        }

        /// <summary>
        /// Unlike the other Play methods, this one parents the effect under the gameplay effect
        /// root rather than under this object.
        /// </summary>
        public void PlayEff(Vector3 pos, string name)
        {
            var go = TMonoSingleton<GameObjectPoolMgr>.S.Allocate(name);
            if (go == null) return;
            go.AddMissingComponent<ParticleCtrller>();
            go.transform.SetParent(TMonoSingleton<GameplayMgr>.S.trsRootEffect);
            go.transform.position = pos;
        }

        /// <summary>
        /// Flies a pooled effect from src to des. After a 0.5 second delay it shrinks to half scale
        /// and moves over duration, then runs the callback.
        /// </summary>
        public void PlayGetBigCoinsEffect(Transform trs, Vector3 src, Vector3 des, System.Action callback = null, float duration = 0.5F)
        {
            var effect = TMonoSingleton<GameObjectPoolMgr>.S.Allocate("Eff_DiamondBigGet");
            if (effect == null)
            {
                // The callback still runs when nothing could be spawned, so the caller's flow
                // carries on.
                if (callback != null) callback();
                return;
            }
            // SetMaxTimeUseless is paired with ResetMaxTimeUseful in the tween's completion
            // handler, so the change lasts only while the effect is in flight.
            effect.AddMissingComponent<ParticleCtrller>().SetMaxTimeUseless();
            effect.transform.SetParent(trs.parent);
            effect.transform.position = src;
            effect.transform.localScale = Vector3.one;
            effect.transform.DOScale(Vector3.one * 0.5f, duration).SetDelay(0.5F);
            // des is applied as a local position under trs.parent, while src was set as a world
            // position.
            effect.transform.DOLocalMove(des, duration).SetDelay(0.5F).OnComplete(() =>
            {
                if (callback != null) callback();
                effect.GetComponent<ParticleCtrller>().ResetMaxTimeUseful();
            });
        }

        public void PlayHitEffect(Vector3 pos)
        {
            var go = TMonoSingleton<GameObjectPoolMgr>.S.Allocate("p_Correct");
            if (go == null) return;
            go.AddMissingComponent<ParticleCtrller>();
            go.transform.SetParent(transform);
            go.transform.position = pos;
            go.transform.localScale = Vector3.one;
        }

        public void PlayWordEffect(string word, Vector3 pos)
        {
            GameObject go = TMonoSingleton<GameObjectPoolMgr>.S.Allocate("p_eff_" + word);
            if (go == null) return;
            go.AddMissingComponent<ParticleCtrller>();
            go.transform.SetParent(transform);
            // Word effects are lifted 2 units up and moved 1.5 units along -z, so a pos of (1,0,0)
            // becomes (1,2,-1.5).
            go.transform.position = pos + Vector3.up * 2f + Vector3.back * 1.5f;
            go.transform.localScale = Vector3.one;
        }

        /// <summary>
        /// Returns the spawned controller, or null when nothing was allocated.
        /// </summary>
        public ParticleCtrller PlayBingoEffect(Vector3 pos, string name = "p_boom", System.Action callback = null)
        {
            GameObject go = TMonoSingleton<GameObjectPoolMgr>.S.Allocate(name);
            if (go == null) return null;
            // The assignment replaces any callback left on a reused pooled object, and passing
            // null clears it.
            go.AddMissingComponent<ParticleCtrller>().overCallback = callback;
            go.transform.SetParent(transform);
            go.transform.position = pos;
            go.transform.localScale = Vector3.one;

            return go.GetComponent<ParticleCtrller>();
        }

        public void PlaySplashEffect(Vector3 pos, string name)
        {
            GameObject go = TMonoSingleton<GameObjectPoolMgr>.S.Allocate(name);
            if (go == null) return;
            go.AddMissingComponent<ParticleCtrller>();
            go.transform.SetParent(transform);
            // Only x is kept from pos; the splash is pinned to y -7 and z 0.
            go.transform.position = new Vector3(pos.x, -7f, 0f);
        }

        /// <summary>
        /// Shows a pooled particle effect inside a Doozy UI element. It sets the effect to Unity's
        /// UI layer 5 and to the UI sorting layer at order 50, and scales it by scale, which
        /// defaults to 50.
        /// </summary>
        public void PlayUiEffect(string name, Transform parent, DoozyUI.UIElement element, float scale = 50)
        {
            GameObject go = TMonoSingleton<GameObjectPoolMgr>.S.Allocate(name);
            if (go == null) return;
			go.SetAllLayer(5);
            go.AddMissingComponent<ParticleCtrller>();
            go.transform.SetParent(parent);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one * scale;
			DoozyUI.UIEffect uiEffect = go.AddMissingComponent<DoozyUI.UIEffect>();
            uiEffect.targetUIElement = element;
            uiEffect.RegisterToUIManager();
            uiEffect.useCustomOrderInLayer = true;
            uiEffect.useCustomSortingLayerName = true;
            uiEffect.customSortingLayerName = "UI";
            uiEffect.customOrderInLayer = 50;
            // The effect is started explicitly here once the UI sorting settings are in place.
            go.GetComponent<ParticleSystem>().Play();
        }
    }
}
