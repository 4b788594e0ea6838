using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Finds a UI node for a guide step (the node to point at, drag or scroll to). Handed over in
    /// guide command params and panel args.
    /// </summary>
    public interface IUINodeFinder
    {
        /// <summary>
        /// Returns the node, or null when it is not there; includeInactive also accepts a node that
        /// is not active in the hierarchy.
        /// </summary>
        Transform FindNode(bool includeInactive);
    }
}
