/*
 * Owns a unit's step groups and decides which one runs. Init builds the groups from the unit's
 * step ids, and Ready starts the default group. Group switches requested through
 * RequestExChangeGroup are applied on the next OrderUpdate, which clears the old group and readies
 * the new one from its first step. Groups call back OnStepDone and OnGroupDone, which do nothing
 * here and are left for subclasses to fill in.
 */
using Battle.Engine;
using System.Collections.Generic;

namespace CysaVel
{
    public class EngineExeUnit : ILogicModel
    {
        public EngineExeGroup currentStepGroup;

        public ExecUnitData modelData;
        public long guid;

        /// <summary>
        /// The group started by Ready; if the unit has no group with this id, it stays idle until a
        /// switch is requested.
        /// </summary>
        private int defaultExGroupId = 0;

        /// <summary>
        /// Groups are keyed by the group id stored in each step's data.
        /// </summary>
        protected Dictionary<int, EngineExeGroup> groups = new Dictionary<int, EngineExeGroup>();

        /// <summary>
        /// The pending switch target; -1 means there is no request.
        /// </summary>
        protected int requestExGroupId = -1;

        public EngineExeUnit()
        { 
        }


        public void Init(ExecUnitData data, ExeDataLoad levelData, int defaultExGroupId = 0)
        {
            modelData = data;
            guid = SceneManager.Instance.m_battleEngine.GetUniquedId;

            foreach (var stepId in data.exe_step_id)
            {
                // A group is created the first time one of its steps is seen, so step order within
                // a group follows exe_step_id.
                if (groups.ContainsKey(levelData.StepDatas[stepId].group) == false)
                {
                    groups[levelData.StepDatas[stepId].group] = new EngineExeGroup(this, levelData.StepDatas[stepId].group);
                }
                var exeStep = new EngineExeStep();

                exeStep.Init(groups[levelData.StepDatas[stepId].group], levelData.StepDatas[stepId], levelData);


                groups[exeStep.modelData.group].AddEngineExeStep(exeStep);
            }

            this.defaultExGroupId = defaultExGroupId;
        }







        public virtual void Ready()
        {
            //每当初始化unit时，默认的执行step组就直接从group=0开始
            requestExGroupId = -1; //每当initUnit时，发出的切换step group请求无效，相当于挂起对使用unit的执行步骤的切换

            /*若要切换组，首先请求切换组面的step并执行对应step组中的step要待请求切换step执行完毕*/
            if (groups.ContainsKey(defaultExGroupId))
            {
                currentStepGroup = groups[defaultExGroupId];
            }

            if (currentStepGroup != null)
            {
                currentStepGroup.Ready();
            }
        }

        public void ForceCurrentStep()
        {
            if (currentStepGroup == null)
            {
                return;
            }

            if (currentStepGroup.currentStep == null)
            {
                return;
            }

            // Skips waiting for the current step's trigger and starts its action now; nothing
            // happens when no group or step is active.
            currentStepGroup.currentStep.ForceAction();
        }

        public virtual void OnStepDone(EngineExeStep currentStep) { }

        public virtual void OnGroupDone(EngineExeGroup engineExeGroup) { }

        public virtual void RequestExChangeGroup(int groupID)
        {
            requestExGroupId = groupID;
        }

        public void Clear()
        {
            if (currentStepGroup != null)
            {
                currentStepGroup.Clear();
            }
            currentStepGroup = null;
        }

        /// <summary>
        /// 每Update每个unit测试是否要切换到新的StepGroup　给exchange_by_request_involke提供API
        /// </summary>
        public virtual void OrderUpdate()
        {
            if (requestExGroupId >= 0)
            {
                // The request is consumed before switching, so one request causes exactly one
                // switch.
                int requestTemp = requestExGroupId;
                requestExGroupId = -1;

                if (currentStepGroup != null)
                {
                    currentStepGroup.Clear();
                }

                // If the id is unknown, an error is logged and the previous group, already
                // cleared, is readied again from its first step.
                if (groups.ContainsKey(requestTemp))
                {
                    currentStepGroup = groups[requestTemp];
                }
                else
                {
                    E_Debug.Error("UnitID:"+modelData.id+"Error EngineExeUnit! Not Find group ID:" + requestTemp + " please correct!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                }

                if (currentStepGroup == null)
                {
                    E_Debug.Error("currentStepGroup==null!");
                    return;
                }

                currentStepGroup.Ready();

            }
            else if (currentStepGroup != null)
            {
                // Frame updates reach a group only on frames where no switch happens.
                currentStepGroup.OrderUpdate();
            }
        }
    }

}
