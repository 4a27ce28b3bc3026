/*
 * Integer-keyed state machines built on SMState objects. StateMachine holds the registered states
 * and the current id, with -1 meaning none. StateMachine_Auto switches states on each Update by
 * asking the current state's CheckNextState, while StateMachine_Manual applies a target queued
 * with ChangeState on the next Update. A switch calls Exit on the old state, changes the id, then
 * calls Enter on the new one, and the current state's Update runs after that.
 */
using System;
using System.Collections.Generic;

namespace CysaVel
{
    public class StateMachine
    {
        protected int m_curStateId = -1;
        protected int m_defaultStateId = -1;

        protected Dictionary<int, SMState> m_states = new Dictionary<int, SMState>();


        /// <summary>
        /// A duplicate StateId logs an error and replaces the earlier state; the first state ever
        /// added becomes the default that StateMachine_Auto enters.
        /// </summary>
        public void AddState(SMState state)
        {
            if (m_states.ContainsKey(state.StateId))
            {
                CysaVel.LogFact.Inst().LogError("StateMachine StateId Have Exited :" + state.StateId);
                m_states[state.StateId] = state;
            }
            else
            {
                m_states.Add(state.StateId, state);
            }
            if (m_defaultStateId == -1)
            {
                m_defaultStateId = state.StateId;
            }
        }


        /// <summary>
        /// Neither the current id nor the default id is reset, so removing the current state makes
        /// CurState null.
        /// </summary>
        public void RemoveState(SMState state)
        {
            if (m_states.ContainsKey(state.StateId))
            {
                m_states.Remove(state.StateId);
            }
        }

        public SMState GetState(int stateId)
        {
            if (m_states.ContainsKey(stateId))
            {
                return m_states[stateId];
            }
            return null;
        }
        public int CurStateId
        {
            get
            {
                return m_curStateId;
            }
        }
        public SMState CurState
        {
            get
            {
                return GetState(m_curStateId);
            }
        }

        /// <summary>
        /// Sets the current id and calls Enter directly, without calling Exit on an earlier state
        /// or changing m_defaultStateId; an unregistered id makes GetState return null and the
        /// Enter call throw.
        /// </summary>
        public void SetDefaultState(int stateId)
        {
            m_curStateId = stateId;
            GetState(m_curStateId).Enter();
        }


        public virtual void Update()
        {
        }
    }












    public class StateMachine_Auto : StateMachine
    {
        protected bool m_bStart = false;

        public void Start()
        {
            m_bStart = true;
        }
        public void Stop()
        {
            m_bStart = false;
        }
        public bool IsStart()
        {
            return m_bStart;
        }

        public override void Update()
        {
            if (!IsStart() || m_states.Count <= 0)
            {
                return;
            }
            // The first running Update only enters the default state; that state's Update runs
            // from the next call on.
            if (m_curStateId == -1)
            {
                m_curStateId = m_defaultStateId;
                CurState.Enter();
            }
            else
            {
                int nextState = CurState.CheckNextState();
                if (nextState != m_curStateId)
                {
                    SMState state = GetState(nextState);
                    // A next id with no registered state is ignored, and the machine stays in its
                    // current state.
                    if (state != null)
                    {
                        CurState.Exit();
                        m_curStateId = nextState;
                        CurState.Enter();
                    }
                }
                CurState.Update();
            }
        }
    }







    public class StateMachine_Manual : StateMachine
    {
        protected int m_nextState = -1;



        public override void Update()
        {
            if (m_states.Count <= 0)
            {
                return;
            }


            // A queued switch calls Exit on CurState, so a current state must exist first, for
            // example through SetDefaultState, because CurState is null while m_curStateId is -1.
            // An unregistered target stays queued and is tried again on each Update.
            if (m_nextState != -1)
            {
                SMState state = GetState(m_nextState);
                if (state != null)
                {
                    CurState.Exit();
                    m_curStateId = m_nextState;
                    m_nextState = -1;
                    CurState.Enter();
                }
            }
            CurState.Update();
        }

        public void ChangeState(int stateId, bool bForce = false)
        {
            // A request for the current id is ignored unless bForce is set, in which case the next
            // Update runs Exit and then Enter on the same state.
            if (stateId != m_curStateId || bForce)
            {
                m_nextState = stateId;
            }
        }
    }

    public class SMState
    {
        protected int m_stateId;
        public int StateId
        {
            get
            {
                return m_stateId;
            }
        }
        public virtual void Enter()
        {
            // The id is cast to LoginStateEnum only to print its name; ids outside that enum print
            // as numbers.
            UnityEngine.Debug.Log(((LoginStateEnum)m_stateId) + "\t Enter");
        }
        public virtual void Exit()
        {
        }
        public virtual void Update()
        {
        }
        public virtual int CheckNextState()
        {
            return StateId;
        }
    }
}
