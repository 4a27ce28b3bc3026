/*
 * Plain data holder pairing a panel with an index, base sort order and depth.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class RootPanel : MonoBehaviour
    {
        public int index;
        public UIPanel panel;
        public int baseSortOrder;
        public int baseDepth;
    }
}
