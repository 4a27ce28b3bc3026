/*
 * Contract for a state machine state: reports its type T and exposes Enter, Leave and Update.
 */
using UnityEngine;
namespace Fsm
{
    public interface IFsmState<T>
    {
        T GetStateType();
        void Enter();
        void Leave();
        void Update();
    }
}
