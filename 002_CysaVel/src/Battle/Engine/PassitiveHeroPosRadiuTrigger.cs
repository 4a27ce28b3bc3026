/*
 * Parses a "radius" value in Ready and keeps an enable flag that Ready sets and Clear resets
 * before the base cleanup runs.
 */
using Battle.Engine;
using UnityEngine;

namespace Battle.Engine
{
    public class PassitiveHeroPosRadiuTrigger : PassitiveTrigger
    {
        public bool enable;
        public double radius;
        public override void Ready(OnTrigger trigger)
        {
            base.Ready(trigger);
            radius = double.Parse(vals["radius"]);
            enable = true;
        }

        public override void Clear()
        {
            enable = false;
            base.Clear();
        }
        public override void OrderUpdate()
        {


        }
    }
}
