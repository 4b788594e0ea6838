// Stand-in for DoozyUI 2's UIEffect (DoozyUI): puts a particle effect in the sorting order of a UIElement's
// canvas. Nothing is rendered here, so it only keeps the settings the project gives it.
using UnityEngine;

namespace DoozyUI
{
    public class UIEffect : MonoBehaviour
    {
        public UIElement targetUIElement;
        public bool useCustomOrderInLayer;
        public bool useCustomSortingLayerName;
        public string customSortingLayerName = "Default";
        public int customOrderInLayer;

        /// <summary>Registers with DoozyUI's UIManager, which this stand-in does not have: nothing to do.</summary>
        public void RegisterToUIManager()
        {
        }
    }
}
