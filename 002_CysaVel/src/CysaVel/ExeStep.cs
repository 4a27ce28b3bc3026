/*
 * Step node exposing a trigger and an action through read-only properties; its Enter and Exit only
 * run the base callbacks.
 */
using Battle;

namespace CysaVel
{
    public class ExeStep : ExeElement
    {
        ExeTriggerBase  mTrigger;
        ExeActionBase   mAction;

        public ExeStep() { }

        public ExeTriggerBase trigger
        {
            get { return mTrigger; }
        }

        public ExeActionBase action
        {
            get { return mAction; }
        }

        public override void Enter()
        {
            base.Enter();
        }

        public override void Exit()
        {
            base.Exit();
        }
    }
}
