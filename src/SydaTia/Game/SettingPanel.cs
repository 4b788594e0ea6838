/*
 * Settings dialog with a sound toggle, a vibration toggle and a privacy button. The sound toggle
 * is bound to AudioMgr's isSoundEnable, and the vibration toggle is stored in PlayerPrefs under
 * BUZZ_STATE as 1 or 0, with a missing key counting as on. The privacy button opens the policy
 * page through Application.OpenURL. Both toggles load from their stores on open, and the close
 * button hides the panel with its animation before it closes.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class SettingPanel : AbstractAnimPanel
    {
        [SerializeField]
        private Button m_BtnClose;
        [SerializeField]
        private Toggle m_TogSound;
        [SerializeField]
        private Toggle m_TogShake;
        [SerializeField]
        private Button m_BtnPrivacy;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnClose.onClick.AddListener(HideSelfWithAnim);
            m_TogSound.onValueChanged.AddListener(SoundValueChange);
            m_TogShake.onValueChanged.AddListener(ShakeValueChange);
            m_BtnPrivacy.onClick.AddListener(() =>
            {
                Application.OpenURL("https://www.publisher.example/privacy/policy.html");
            });
        }

        void SoundValueChange(bool isOn)
        {
            TMonoSingleton<AudioMgr>.S.isSoundEnable = isOn;
            // Reading the value back shows the stored state. Setting a Toggle to its current value
            // fires no event, so this does not recurse.
            m_TogSound.isOn = TMonoSingleton<AudioMgr>.S.isSoundEnable;
        }

        void ShakeValueChange(bool isOn)
        {
            PlayerPrefs.SetInt(Define.BUZZ_STATE, isOn ? 1 : 0);
            m_TogShake.isOn = PlayerPrefs.GetInt(Define.BUZZ_STATE, 1) == 1;
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            m_TogSound.isOn = TMonoSingleton<AudioMgr>.S.isSoundEnable;
            m_TogShake.isOn = PlayerPrefs.GetInt(Define.BUZZ_STATE, 1) == 1;
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();
            CloseSelfPanel();
        }
    }
}
