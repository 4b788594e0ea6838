using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    /// Put on a Button: plays its click sound on each click, defaultClickSound when it has none.
    /// </summary>
    public class SoundButton : MonoBehaviour
    {
        public static string defaultClickSound;

        [SerializeField]
        private string m_ClickSound;

        private void Awake()
        {
            Button button = GetComponent<Button>();
            if (button != null)
            {
                button.onClick.AddListener(OnClick);
            }
        }

        private void OnClick()
        {
            string sound = string.IsNullOrEmpty(m_ClickSound) ? defaultClickSound : m_ClickSound;
            if (!string.IsNullOrEmpty(sound))
            {
                TMonoSingleton<AudioMgr>.S.PlaySound(sound);
            }
        }
    }
}
