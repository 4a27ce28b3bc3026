/*
 * Holds one static GuideData slot, null until other code assigns it.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel {
    public class StaticData
    {
        public static GuideData guideData = null;

        
    }
}
