/*
 * Two guide steps that lock the active UI buttons while they run and finish on a game event.
 * MergeCommand waits for UpdatePlaneBuyLevel and MoveCommand for LoadShootTowerGuide. On start,
 * each records every found Button's interactable state in a dictionary and disables the button. On
 * finish, it unregisters the event, restores the recorded state on buttons still found, and
 * empties the dictionary.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class MergeCommand : AbstractGuideCommand
    {
        /// <summary>
        /// Maps each button to its interactable value from before the step locked it.
        /// </summary>
        private Dictionary<Button, bool> m_DicButtonState = new Dictionary<Button, bool>();

        protected override void OnStart()
        {
            TSingleton<EventSystem>.S.Register<EventID>(EventID.UpdatePlaneBuyLevel, UpdatePlaneBuyLevel);

            // FindObjectsOfType returns only active objects, so buttons under inactive objects are
            // neither recorded nor disabled.
            Button[] arrButton = UnityEngine.Object.FindObjectsOfType<Button>();
            for (int i = 0; i < arrButton.Length; i++)
            {
                m_DicButtonState.Add(arrButton[i], arrButton[i].interactable);
                arrButton[i].interactable = false;
            }
        }

        private void UpdatePlaneBuyLevel(int key, params object[] para)
        {
            FinishStep();
        }

        protected override void OnFinish(bool forceClean)
        {
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.UpdatePlaneBuyLevel, UpdatePlaneBuyLevel);
            Button[] arrButton = UnityEngine.Object.FindObjectsOfType<Button>();
            for (int i = 0; i < arrButton.Length; i++)
            {
                // Buttons created during the step are not in the dictionary and keep their current
                // state.
                if (m_DicButtonState.ContainsKey(arrButton[i]))
                {
                    arrButton[i].interactable = m_DicButtonState[arrButton[i]];
                }
            }
            // Emptying the dictionary lets the command run again without Add hitting keys that are
            // already present.
            m_DicButtonState.Clear();
        }
    }
    /// <summary>
    /// Same locking pattern as MergeCommand, but finished by LoadShootTowerGuide.
    /// </summary>
    public class MoveCommand : AbstractGuideCommand
    {
        private Dictionary<Button, bool> m_DicButtonState = new Dictionary<Button, bool>();

        protected override void OnStart()
        {
            TSingleton<EventSystem>.S.Register<EventID>(EventID.LoadShootTowerGuide, LoadShootTowerGuide);

            Button[] arrButton = UnityEngine.Object.FindObjectsOfType<Button>();
            for (int i = 0; i < arrButton.Length; i++)
            {
                m_DicButtonState.Add(arrButton[i], arrButton[i].interactable);
                arrButton[i].interactable = false;
            }
        }

        private void LoadShootTowerGuide(int key, params object[] para)
        {
            FinishStep();
        }

        protected override void OnFinish(bool forceClean)
        {
            TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.LoadShootTowerGuide, LoadShootTowerGuide);
            Button[] arrButton = UnityEngine.Object.FindObjectsOfType<Button>();
            for (int i = 0; i < arrButton.Length; i++)
            {
                if (m_DicButtonState.ContainsKey(arrButton[i]))
                {
                    arrButton[i].interactable = m_DicButtonState[arrButton[i]];
                }
            }
            m_DicButtonState.Clear();
        }
    }
}
