/*
 * Trigger type that adds no behaviour to the base Enter and Exit.
 */
namespace CysaVel
{
    public class ExeTrig_Collide : ExeTriggerBase
    {
        public ExeTrig_Collide() { }
    }
}
