/*
 * Animates a dropped pickup. Init chooses the fly target and the event to raise from the coin
 * type, scales the object to 0.1 and throws it with an impulse under gravity. After 1.5 s, Recyle
 * turns gravity off and shrinks and flies the object to the target over 0.6 s. When that move
 * completes, it sends the event, returns the object to the pool and decrements SpawnMgr.CoinCount.
 */
using UnityEngine;
using Ixberex;
using DG.Tweening;

namespace SydaTia.Game
{
    public class CoinDrop : MonoBehaviour
    {

        [SerializeField]
        private Rigidbody m_Rig;
        private CoinType m_Type;
        private Vector3 m_TargetPos;
        private EventID m_TargetEventId;
        public void Init(Vector3 punchPos, CoinType type)
        {
            m_Type = type;
            // A type outside these three cases keeps the target and event left from this pooled
            // object's previous use.
            switch (m_Type)
            {
                case CoinType.Coin:
                    m_TargetPos = TMonoSingleton<SpawnMgr>.S.FlyCoinTarget;
                    m_TargetEventId = EventID.OnCoinsAdd;
                    break;
                case CoinType.Piggy:
                    m_TargetPos = TMonoSingleton<SpawnMgr>.S.FlyPiggyTarget;
                    m_TargetEventId = EventID.OnPiggyCoinsAdd;
                    break;
                case CoinType.Gem:
                    m_TargetPos = TMonoSingleton<SpawnMgr>.S.FlyDiamondTarget;
                    m_TargetEventId = EventID.OnDiamondAdd;
                    break;
            }
            transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            m_Rig.useGravity = true;
            m_Rig.AddForce(punchPos,ForceMode.Impulse);
            TMonoSingleton<Timer>.S.Post2Really((int count) =>
            {
                Recyle();
            }, 1.5f);
        }

        private void Recyle()
        {
            m_Rig.useGravity = false;
            transform.DOScale(transform.localScale * 0.1f, 0.6f);
            transform.DOMove(m_TargetPos, 0.6f).OnComplete(() =>
            {
                TSingleton<EventSystem>.S.Send(m_TargetEventId);
                TMonoSingleton<GameObjectPoolMgr>.S.Recycle(gameObject);
                TMonoSingleton<SpawnMgr>.S.CoinCount--;
            });
        }
    }
}
