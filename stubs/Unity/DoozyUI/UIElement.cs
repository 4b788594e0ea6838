// Stand-in for DoozyUI 2's UIElement (DoozyUI): an animated UI container. The project only gets it as a
// component (GetComponent) and hands it to UIEffect.targetUIElement; no member of it is called.
using UnityEngine;

namespace DoozyUI
{
    public class UIElement : MonoBehaviour
    {
    }
}
