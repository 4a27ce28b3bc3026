/*
 * Trigger that completes at once: Enter runs onEnter and then calls Exit, so onExit fires within
 * the same call.
 */
using Battle;

namespace CysaVel
{
    public class ExeTrig_RunOrdered : ExeTriggerBase
    {
        public ExeTrig_RunOrdered() { }

        public override void Init(DataBase data)
        {
            base.Init(data);
        }

        public override void Enter()
        {
            base.Enter();
            Exit();
        }

        public override void Exit()
        {
            base.Exit();
        }
    }
}
