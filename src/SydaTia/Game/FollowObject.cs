/*
 * Makes an object trail behind its parent. Init captures the parent and starts following,
 * LateUpdate eases the object toward the parent each frame, and Recyle stops it.
 */
using UnityEngine;

namespace SydaTia.Game
{
    public class FollowObject : MonoBehaviour
    {
        [SerializeField]
        private Transform m_Meter;
        private Vector3 m_LastPos;
        private float FollowSpeed = 7f;
        private bool m_IsInit;

        void LateUpdate()
        {
            if (m_IsInit)
            {
                // Closes 7 * deltaTime of the gap each frame, about 12% at 60 fps.
                transform.position = Vector3.Lerp(m_LastPos, m_Meter.transform.position, FollowSpeed * Time.deltaTime);
                m_LastPos = transform.position;
            }
        }

        public void Init()
        {
            m_Meter = transform.parent;
            transform.localPosition = Vector3.zero;
            m_LastPos = transform.position;
            m_IsInit = true;
        }

        public void Recyle()
        {
            m_IsInit = false;
            m_Meter = null;
        }
    }
}
