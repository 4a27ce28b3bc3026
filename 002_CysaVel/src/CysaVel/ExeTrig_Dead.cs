/*
 * Trigger whose Init, Enter and Exit only call the base. OnTrigger ends it by calling Exit, which
 * fires onExit.
 */
namespace CysaVel
{
    public class ExeTrig_Dead : ExeTriggerBase
    {
        public ExeTrig_Dead() { }

        public override void Init(DataBase data)
        {
            base.Init(data);
        }

        public override void Enter()
        {
            base.Enter();
        }

        public override void Exit()
        {
            base.Exit();
        }

        void OnTrigger(SceneEvent msg)
        {
            Exit();
        }
    }
}
