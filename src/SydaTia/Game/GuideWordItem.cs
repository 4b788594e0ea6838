/*
 * Holds a guide popup's OK button and an empty show hook.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class GuideWordItem : MonoBehaviour
    {
        public Button buttonOk;

        public void OnShow()
        {
        }

    }
}
