/*
 * Switches global shader keywords by performance level: eBad turns LOW_QUAL on and HIGH_QUAL off,
 * and eGood does the reverse.
 */
using UnityEngine;

namespace CysaVel
{
    public class PerfComp_MatLvCtrl : PerfCompBase
    {
        public override void SetPerfLv(EPerfLv lv)
        {
            // Any other level, including eNormal, leaves both keywords as they were.
            switch (lv)
            {
                case EPerfLv.eBad:
                    {
                        Shader.EnableKeyword("LOW_QUAL");
                        Shader.DisableKeyword("HIGH_QUAL");
                    }
                    break;
                case EPerfLv.eGood:
                    {
                        Shader.EnableKeyword("HIGH_QUAL");
                        Shader.DisableKeyword("LOW_QUAL");
                    }
                    break;
            }
        }
    }
}
