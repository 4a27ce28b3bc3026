/*
 * Node for one bound actor's run. Init sorts its steps into ExeStepGrp children by each step's
 * group value, and Enter starts group 0 first if there is one. When a group finishes, OnStepGrpFin
 * starts the target group if group 0 was running; after any other group, it exits the unit.
 */
using System.Collections.Generic;
using Battle;

namespace CysaVel
{
    public class ExeUnit : ExeElemGrp
    {
        int mTargetStepGrpId;
        int mCurRunningStepGrpId;

        public ExeUnit() { }

        public int targetStepGrpId
        {
            get { return mTargetStepGrpId; }
            set { mTargetStepGrpId = value; }
        }

        public int curRunningStepGrpId
        {
            get { return mCurRunningStepGrpId; }
            set { mCurRunningStepGrpId = value; }
        }

        /// <summary>
        /// viewActor must be set before Init, since each step copies it. A group is created the
        /// first time its value appears, and groups keep that order. For example, steps with groups
        /// 0, 2, 0, 1 give children [group 0, group 2, group 1], with the two group-0 steps kept in
        /// file order.
        /// </summary>
        public override void Init(DataBase aData)
        {
            base.Init(aData);
            ExecUnitData unitData = (ExecUnitData)aData;
            Dictionary<int, ExeStepGrp> stepGrpMap = new Dictionary<int, ExeStepGrp>();
            for (int i = 0; i < unitData.exe_step_id.Count; ++i)
            {
                int exe_step_id = unitData.exe_step_id[i];
                ExecStepData exeStepData = ExeDataLoad.Inst.GetStepData(exe_step_id);

                ExeStep exeStep = new ExeStep();
                exeStep.viewActor = this.viewActor;
                exeStep.Init(exeStepData);

                int grpId = exeStepData.group;
                if (!stepGrpMap.ContainsKey(grpId))
                {
                    ExeStepGrp stepGrp = new ExeStepGrp();
                    stepGrp.stepGrpId = grpId;
                    stepGrp.onExit = this.OnStepGrpFin;
                    stepGrpMap.Add(grpId, stepGrp);
                    AddElement(stepGrp);
                }
                stepGrpMap[grpId].AddStep(exeStep);
            }
        }

        /// <summary>
        /// Skips base.Enter so that only one group runs at a time. Without a group 0,
        /// targetStepGrpId is read as a position in child, which follows the order in which Init
        /// first saw each group.
        /// </summary>
        public override void Enter()
        {
            if (onEnter != null)
            {
                onEnter.Invoke();
            }
            ExeStepGrp runtGrp = null;
            for(int i = 0; i < child.Length; ++i)
            {
                ExeStepGrp g = child[i] as ExeStepGrp;
                if(g.stepGrpId == 0)
                {
                    runtGrp = g;
                    break;
                }
            }
            if(runtGrp != null)
            {
                mCurRunningStepGrpId = 0;
                runtGrp.Enter();
            }
            else
            {
                mCurRunningStepGrpId = targetStepGrpId;
                child[targetStepGrpId].Enter();
            }
        }

        public override void Exit()
        {
            base.Exit();
        }

        /// <summary>
        /// When group 0 finishes, the target group starts and becomes mCurRunningStepGrpId.
        /// </summary>
        void OnStepGrpFin()
        {
            if(mCurRunningStepGrpId == 0)
            {
                mCurRunningStepGrpId = targetStepGrpId;
                child[targetStepGrpId].Enter();
            }
            else
            {
                Exit();
            }
        }
    }
}
