/*
 * Idle camera touch state that adds nothing to its base state.
 */
using UnityEngine;
    public class CameraTouchNone:CameraTouchBaseState
    {
     public CameraTouchNone(Battle.CameraTouchType state, CameraTouchBase controller)
     : base(state, controller)
     {

     }
    }
