/*
 * Logs each message, then, if the float message panel is registered and opens, builds a child
 * object with a Text and a FloatMessageItem holding the message and tweens it with DOTween. A
 * count of items still fading, shared by their completion callbacks, closes the panel when the
 * last one ends.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// Short toast messages. ShowMsg logs the message and shows it on EngineUI.FloatMessagePanel:
    /// it rises and fades for SHOW_TIME seconds, then goes; the panel closes with its last
    /// message.
    /// </summary>
    public class FloatMessage : TSingleton<FloatMessage>
    {
        private const float SHOW_TIME = 1.5f;
        private const float RISE_DISTANCE = 200f;

        private int m_ShowingCount;

        public void ShowMsg(string msg)
        {
            if (msg == null)
            {
                return;
            }
            Log.i("FloatMessage: {0}", msg);

            // A panel missing from UIDataTable leaves the message only logged.
            if (UIDataTable.Get((int)EngineUI.FloatMessagePanel) == null)
            {
                return;
            }
            AbstractPanel panel = TMonoSingleton<UIMgr>.S.OpenTopPanel(EngineUI.FloatMessagePanel);
            if (panel == null)
            {
                return;
            }

            GameObject go = new GameObject("FloatMessageItem");
            go.transform.SetParent(panel.transform, false);
            Text text = go.AddComponent<Text>();
            FloatMessageItem item = go.AddComponent<FloatMessageItem>();
            FloatMsg floatMsg = new FloatMsg();
            floatMsg.message = msg;
            item.SetFloatMsg(floatMsg);

            // With two messages up, the count is 2: the first fade to end leaves 1 and keeps the
            // panel, and the second reaches 0 and closes it.
            ++m_ShowingCount;
            go.transform.DOLocalMove(go.transform.localPosition + Vector3.up * RISE_DISTANCE, SHOW_TIME);
            text.DOColor(new Color(text.color.r, text.color.g, text.color.b, 0f), SHOW_TIME).OnComplete(() =>
            {
                Object.Destroy(go);
                --m_ShowingCount;
                if (m_ShowingCount <= 0)
                {
                    m_ShowingCount = 0;
                    TMonoSingleton<UIMgr>.S.ClosePanelAsUIID(EngineUI.FloatMessagePanel);
                }
            });
        }
    }
}
