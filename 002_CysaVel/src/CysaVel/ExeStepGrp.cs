/*
 * Runs its steps one after another. AddStep hooks each step's exit to OnOneStepFin, which enters
 * the next step, or exits the group after the last one. A reentrancy flag stops the group's own
 * Exit from starting further steps while its children are being exited.
 */
using Battle;

namespace CysaVel
{
    public class ExeStepGrp : ExeElemGrp
    {
        int mStepGrpId;
        int mCurStepIdx;
        bool mExiting;

        public ExeStepGrp() { }

        public int stepGrpId
        {
            get
            {
                return mStepGrpId;
            }
            set
            {
                mStepGrpId = value;
            }
        }

        public int curRunningStepIdx
        {
            get { return mCurStepIdx; }
            set { mCurStepIdx = value; }
        }

        public override void Init(DataBase aData)
        {
            base.Init(aData);
        }

        /// <summary>
        /// Enters the first step alone; OnOneStepFin enters each one after it.
        /// </summary>
        public override void Enter()
        {
            // Requires at least one step; child[0] on an empty group throws.
            if (onEnter != null)
            {
                onEnter.Invoke();
            }
            curRunningStepIdx = 0;
            child[0].Enter();
        }

        /// <summary>
        /// base.Exit calls onExit and then exits every child. Each child's exit would call
        /// OnOneStepFin, and the flag makes those calls return instead of entering more steps or
        /// exiting again.
        /// </summary>
        public override void Exit()
        {
            if (mExiting)
            {
                return;
            }
            mExiting = true;
            base.Exit();
            mExiting = false;
        }

        public void AddStep(ExeStep exeStep)
        {
            AddElement(exeStep);
            exeStep.onExit = this.OnOneStepFin;
        }

        void OnOneStepFin()
        {
            if (mExiting)
            {
                return;
            }
            ExeStep exeStep = GetNextStep();
            if (exeStep != null)
            {
                exeStep.Enter();
                ++curRunningStepIdx;
            }
            else
            {
                Exit();
            }
        }

        /// <summary>
        /// With 3 steps and index 1, returns child[2]; with index 2, returns null, which ends the
        /// group. A child that is not an ExeStep also gives null.
        /// </summary>
        ExeStep GetNextStep()
        {
            ExeStep exeStep = null;
            if (child.Length <= curRunningStepIdx + 1)
            {
                return exeStep;
            }
            exeStep = child[curRunningStepIdx + 1] as ExeStep;
            return exeStep;
        }
    }
}
