using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Base of a UI element shown over a world object (placed under WorldUIPanel). Subclasses
    /// may declare their own Awake: this base needs none.
    /// </summary>
    public class WorldUIBindPos : MonoBehaviour
    {
    }
}
