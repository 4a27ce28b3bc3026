/*
 * Base state that keeps its type key and its owning controller. Enter, Leave and Update are empty
 * hooks that derived states override, and the controller calls them on a switch or an update.
 */
namespace Fsm
{
    /// <summary>
    /// Fsm状态的基础类
    /// </summary>
    public class FsmStateBase<T> : IFsmState<T> {

        protected readonly T stateType;
        protected readonly FsmControllerBase<T> controller;

        public FsmStateBase(T stateType, FsmControllerBase<T> controller)
        {
            this.stateType = stateType;
            this.controller = controller;
        }

        public T GetStateType()
        {
            return stateType;
        }

        public virtual void Enter()
        {
        }

        public virtual void Leave()
        {
        }

        public virtual void Update()
        {
        }
    }
}
