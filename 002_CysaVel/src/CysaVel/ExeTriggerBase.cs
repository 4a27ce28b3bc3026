/*
 * Concrete trigger base that adds nothing to ExeElement; its Enter and Exit only run the
 * callbacks.
 */
namespace CysaVel
{
    public class ExeTriggerBase : ExeElement
    {
        public ExeTriggerBase() { }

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
