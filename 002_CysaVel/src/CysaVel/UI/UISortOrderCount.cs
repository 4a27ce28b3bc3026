/*
 * Per-object sort offset that UIManager uses instead of the renderer's.
 */
#region
using UnityEngine;
#endregion

namespace CysaVel.UI
{
    public class UISortOrderCount : MonoBehaviour
    {
        public int sortLayer;
    }
}
