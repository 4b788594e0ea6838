/*
 * Shows a tutorial text and a pointing hand placed over other UI nodes, controlled by positional
 * args. On open both start hidden. args[1] is a language key, args[2] is a node finder that places
 * the text, and args[3] is a '|'-separated offset. args[4] and args[5] are node finders for the
 * hand's start and end. args[0] is not read here.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class GuideWordsPanel : AbstractAnimPanel
    {
        [SerializeField]
        private Text m_TxtGuide;
        [SerializeField]
        private Image m_ImgGuideHand;


        #region 系统回调

        protected override void OnUIInit()
        {
            base.OnUIInit();
        }

        protected override void OnPanelOpen(params object[] args)
        {
            //默认隐藏
            m_TxtGuide.gameObject.SetActive(false);
            m_ImgGuideHand.gameObject.SetActive(false);
            // Stops the endless move left from a previous opening before the hand is placed again.
            m_ImgGuideHand.transform.DOKill();
            if (args.Length > 1)
            {
                m_TxtGuide.gameObject.SetActive(true);
                m_TxtGuide.text = TDLanguageTable.Get(args[1].ToString());
            }

            if (args.Length > 2)
            {
                RectTransform targetTransform = (args[2] as IUINodeFinder).FindNode(false) as RectTransform;
                m_TxtGuide.transform.position = targetTransform.position;
            }

            if (args.Length > 3)
            {
                // The offset is added after args[2] has placed the text, so it is measured from
                // the target node.
                m_TxtGuide.transform.localPosition += Helper.String2Vector3(args[3].ToString(), '|');
            }

            if (args.Length > 4)
            {
                m_ImgGuideHand.gameObject.SetActive(true);
                RectTransform targetTransform = (args[4] as IUINodeFinder).FindNode(false) as RectTransform;
                RectTransform targetTransform2 = (args[5] as IUINodeFinder).FindNode(false) as RectTransform;
                m_ImgGuideHand.transform.position = targetTransform.position;
                // The hand moves linearly from start to end in 1s and restarts from the start
                // until the panel opens again.
                m_ImgGuideHand.transform.DOMove(targetTransform2.position, 1)
                    .SetLoops(-1)
                    .SetEase(Ease.Linear);
            }
        }

        #endregion

        #region 动画回调

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
        }

        #endregion
    }
}
