/*
 * Terrain performance component whose Awake and SetPerfLv do nothing; Awake skips base.Awake, so
 * it never registers.
 */
using UnityEngine;

namespace CysaVel
{
    public class PerfMono_Terrain : PerfCompMono
    {
        private Terrain m_Terrain;



        public override void Awake()
        {
        }

        public override void SetPerfLv(EPerfLv lv)
        {
        }
    }
}
