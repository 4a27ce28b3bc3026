/*
 * Holds the registered states, keyed by type, and the single current state, calling Leave on the
 * old state before Enter on the new one. InitState must run first to create the empty table, and
 * derived code then fills it, since nothing here adds entries.
 */
using System;
using System.Collections.Generic;

namespace Fsm
{
    public class FsmControllerBase<T> : IFsmController<T> {

        protected FsmStateBase<T> currentState;
        protected Dictionary<T, FsmStateBase<T>> allStates;

        public FsmControllerBase()
        {
        }

        public IFsmState<T> GetCurrentState()
        {
            return currentState;
        }

        public virtual void InitState()
        {
            allStates = new Dictionary<T, FsmStateBase<T>>();
        }

        public IFsmState<T> GetState(T stateType)
        {
            return allStates[stateType];
        }

        public T GetCurrentStateType()
        {
            if(currentState != null)
                return currentState.GetStateType();
            // With no current state this returns default(T), such as the zero value of an enum,
            // which may match a real state.
            return default(T);
        }

        public virtual void SwitchState(T stateType)
        {
            //去掉原来的状态
            if (currentState != null)
            {
                // Switching to the current state does nothing: neither Leave nor Enter runs.
                if (currentState.GetStateType().Equals(stateType))
                {
                    return;
                }
            }
            
            if (currentState != null)
            {
                currentState.Leave();
            }

            //更新状态
            currentState = allStates[stateType];

            //进入状态
            currentState.Enter();
        }

        public virtual void UpdateState()
        {
            if(currentState != null)
                currentState.Update();
        }
    }
}
