/*
 * Shows floating text messages from pooled copies of m_Prefab, each rising from m_StartPos to
 * m_EndPos and fading out over m_AnimTime. A message that arrives within m_SendOffsetTime of the
 * last shown one is pushed onto a stack, and Update pops one each time the gap has passed, so
 * queued messages come out newest first. Setup runs lazily from OnUIInit or the first ShowMsg.
 * While the panel is open, Update closes it once the stack is empty and no item is still fading.
 */
using Ixberex;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
namespace SydaTia.Game
{
    public class CoinFloatMessagePanel : AbstractPanel
    {
        [SerializeField]
        private GameObject m_Prefab;

        [SerializeField]
        private Transform m_Root;

        [SerializeField]
        private float m_AnimTime = 1f;

        [SerializeField]
        private Vector3 m_StartPos;

        [SerializeField]
        private Vector3 m_EndPos;

        [SerializeField]
        private float m_SendOffsetTime = 0.1f;


        /// <summary>
        /// Pending messages. Because this is a stack, the most recently queued message is shown
        /// next.
        /// </summary>
        private Stack<FloatMsg> m_MsgList;

        private GameObjectPool m_GameObjectPool;

        private float m_LastSendTime;

        /// <summary>
        /// Items still fading. Each shown item adds one, the text fade's completion subtracts one,
        /// and Update waits for zero before closing.
        /// </summary>
        private int m_AnimItemCount;

        private bool m_IsOpen;

        private bool m_IsInit;

        /// <summary>
        /// The prefab's text colour, reapplied to every reused item before its fade, since recycled
        /// objects come back fully transparent.
        /// </summary>
        private Color m_InitColor;

        public override int sortIndex
        {
            get
            {
                return 20000001;
            }
        }
        #region 生命周期
        #region Init
        protected override void OnUIInit()
        {
            // The guard stops setup from running twice when a ShowMsg before OnUIInit has already
            // created the pool.
            if (!m_IsInit)
            {
                InitFloatMessage();
            }
        }
        #endregion
        #region Open
        protected override void OnOpen()
        {
            m_IsOpen = true;
        }
        #endregion

        #region Close
        protected override void OnClose()
        {
            m_IsOpen = false;
        }
        protected override void OnPanelOpen(params object[] args)
        {
            // An open with no arguments or a non-string first argument shows nothing, and Update
            // then closes the panel again.
            if (args == null || args.Length == 0)
            {
                return;
            }
            string str = args[0] as string;
            if (str == null)
            {
                return;
            }
            PlayFloatMessage(str);
        }

        public void ShowMsg(string msg)
        {
            if (msg == null)
            {
                return;
            }
            PlayFloatMessage(msg);
        }
        #endregion
        #endregion
        #region Destroy
        protected override void BeforDestroy()
        {
            if (m_GameObjectPool != null)
            {
                m_GameObjectPool.RemoveAllObject();
                m_GameObjectPool = null;
            }
        }
        #endregion
        #region Func
        public void PlayFloatMessage(string msg)
        {
            PlayFloatMessage(msg, Vector3.zero, Vector3.zero);
        }

        public void PlayFloatMessage(string msg, Vector3 from, Vector3 to)
        {
            // Messages are dropped while the application is quitting. Otherwise the text is
            // wrapped in a FloatMsg and shown or queued.
            if (MonoSingleton.isApplicationQuit)
            {
                return;
            }

            FloatMsg item = new FloatMsg();
            item.message = msg;
            ShowMsg(item);
        }

        void InitFloatMessage()
        {
            m_MsgList = new Stack<FloatMsg>();
            m_GameObjectPool = TMonoSingleton<GameObjectPoolMgr>.S.CreatePool("FloatMessagePool", m_Prefab, -1, 5, TSingleton<UIPoolStrategy>.S);
            // Hides the template so only pooled copies appear.
            m_Prefab.SetActive(false);
            var text = m_Prefab.GetComponent<Text>();
            m_InitColor = text.color;
            m_IsInit = true;
        }

        private bool CheckIsShowAble()
        {
            // For example, with m_SendOffsetTime 0.1, a message 0.05 seconds after the last one is
            // queued, while one 0.15 seconds after is shown.
            if (Time.realtimeSinceStartup - m_LastSendTime > m_SendOffsetTime)
            {
                return true;
            }
            return false;
        }

        void ShowMsg(FloatMsg msgVo, bool check = true)
        {
            if (!m_IsInit)
            {
                InitFloatMessage();
            }
            // Update passes check as false because it has already tested the gap itself.
            if (check && !CheckIsShowAble())
            {
                m_MsgList.Push(msgVo);
                return;
            }
            GameObject obj = m_GameObjectPool.Allocate();
            // If the pool returns nothing, the message is dropped without being queued.
            if (obj)
            {
                obj.SetActive(true);
                m_AnimItemCount++;

                FloatMessageItem item = obj.GetComponent<FloatMessageItem>();
                item.SetFloatMsg(msgVo);

                obj.transform.SetParent(m_Root, true);
                // The local start position is set after parenting, so the object's earlier
                // placement has no effect.
                obj.transform.localPosition = m_StartPos;

                var text = obj.GetComponent<Text>();
                var refImage = obj.GetComponentInChildren<Image>();

                text.color = m_InitColor;
                refImage.color = m_InitColor;

                refImage.DOColor(new Color(m_InitColor.r, m_InitColor.g, m_InitColor.b, 0), m_AnimTime);
                // Only the text fade's completion recycles the item. The image fade and the move
                // last the same m_AnimTime.
                text.DOColor(new Color(m_InitColor.r, m_InitColor.g, m_InitColor.b, 0), m_AnimTime).OnComplete(() =>
                {
                    m_GameObjectPool.Recycle(obj);
                    m_AnimItemCount--;
                });

                obj.transform
                .DOLocalMove(m_EndPos, m_AnimTime)
                .SetEase(Ease.Linear);

                // Only shown messages update the timestamp; queued ones do not.
                m_LastSendTime = Time.realtimeSinceStartup;
            }
        }

        #endregion

        #region Update
        void Update()
        {
            if (!m_IsOpen)
            {
                return;
            }
            if (m_MsgList.Count == 0)
            {
                if (m_AnimItemCount == 0)
                {
                    CloseSelfPanel();
                }
                return;
            }
            if (CheckIsShowAble())
            {
                ShowMsg(m_MsgList.Pop(), false);
            }
        }
        #endregion
    }
}
