namespace Fsm
{
    /// <summary>
    /// A state machine over states keyed by T: at most one current state, switched by SwitchState
    /// (the old state leaves, the new one enters) and driven by UpdateState.
    /// </summary>
    public interface IFsmController<T>
    {
        IFsmState<T> GetCurrentState();

        void InitState();

        IFsmState<T> GetState(T stateType);

        T GetCurrentStateType();

        void SwitchState(T stateType);

        void UpdateState();
    }
}
