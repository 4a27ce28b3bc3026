/*
 * Turns the Light on the same GameObject on only at eGood and off at eBad and eNormal, following
 * the performance manager through PerfCompMono.
 */
using UnityEngine;

namespace CysaVel
{
    public class PerfMono_Light : PerfCompMono
    {
        private Light m_Light;

        public override void Awake()
        {
            // Must come before base.Awake, which calls SetPerfLv right away; otherwise that first
            // call finds m_Light null and does nothing.
            m_Light = GetComponent<Light>();

            base.Awake();
        }

        public override void SetPerfLv(EPerfLv lv)
        {
            // Without a Light component, level changes are ignored.
            if (null == m_Light) return;

            switch (lv)
            {
                case EPerfLv.eBad:
                    {
                        m_Light.enabled = false;
                    }
                    break;
                case EPerfLv.eNormal:
                    {
                        m_Light.enabled = false;
                    }
                    break;
                case EPerfLv.eGood:
                    {
                        m_Light.enabled = true;
                    }
                    break;
            }
        }
    }
}
