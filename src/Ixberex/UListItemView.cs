using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Base of a list cell (a UGridListView item). The list hands the cell's root Transform and
    /// row index to its cell renderer, which finds the subclass on it.
    /// </summary>
    public class UListItemView : MonoBehaviour
    {
    }
}
