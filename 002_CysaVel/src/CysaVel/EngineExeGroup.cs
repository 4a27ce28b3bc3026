/*
 * Runs an ordered list of steps, one at a time, for a unit. Ready starts at the first step. When a
 * step's action finishes, StepDone tells the unit, clears the step's trigger and readies the next
 * step, or reports the whole group done after the last one. OrderUpdate forwards frame updates
 * only to the current step, and Clear stops that step so the unit can switch to another group.
 */
using System.Collections.Generic;
using System;



namespace CysaVel
{
    /// <summary>
    /// 与EngineExeGroup关联起来的step之间是互斥的，同一时刻只能有一个EngineExeGroup在运行
    /// </summary>
    public class EngineExeGroup
    {
        /// <summary>
        /// Null before Ready, after Clear, and after the last step is done.
        /// </summary>
        public EngineExeStep currentStep =null;
        /// <summary>
        /// Index of currentStep within steps; it stays on the last index once the group finishes.
        /// </summary>
        protected int currentIndex = 0;
        /// <summary>
        /// The order in which steps are added is their execution order; EngineExeUnit.Init adds
        /// them as it reads the unit's step ids.
        /// </summary>
        protected List<EngineExeStep> steps = new List<EngineExeStep>();

        public EngineExeGroup(EngineExeUnit unit, int groupID)
        {
            this.unit = unit;
            this.groupID = groupID;
        }

        public int groupID { get; protected set; }

        public EngineExeUnit unit { get; private set; }

        public void AddEngineExeStep(EngineExeStep step)
        {
            steps.Add(step);
        }

        /// <summary>
        /// A linear search on the step data id that returns the first match, or null if there is
        /// none.
        /// </summary>
        public EngineExeStep GetStepById(int id)
        {
            foreach (var item in steps)
            {
                if(item.modelData.id == id)
                {
                    return item;
                }
            }

            return null;
        }
        
        public void Ready()
        {
            // Restarts from step 0 on every Ready. steps is never empty here, because
            // EngineExeUnit.Init adds a step right after creating each group.
            currentIndex = 0;
            currentStep = steps[currentIndex];
            currentStep.Ready();
        }

        public void StepDone(EngineExeStep step)
        {
            // Only the current step may report completion; an out-of-order report throws with both
            // step names.
            if (step != currentStep)
            {
                throw new System.ExecutionEngineException(("current exeStep index error" + "\n" + "current step:" + currentStep.modelData.name + " done step:" + step.modelData.name));
            }

            // The unit is notified before the step is cleared, so it still sees the finished step
            // intact.
            unit.OnStepDone(currentStep);

            currentStep.Clear();
            currentStep = null;

            // For example, with 3 steps, finishing index 1 readies index 2, and finishing index 2
            // calls OnGroupDone and leaves currentStep null.
            if (currentIndex < steps.Count - 1)
            {
                currentIndex += 1;
            	currentStep = steps[currentIndex];
                currentStep.Ready();
            }
            else
            {
                unit.OnGroupDone(this);
            }

           

        }

        public void Clear()
        {
            // Only the trigger of the active step needs clearing; finished steps were already
            // cleared in StepDone.
            if(currentStep != null)
            {
                currentStep.Clear();
            }
            
            currentStep = null;
        }

        public void OrderUpdate()
        {
            if (currentStep != null)
            {
                currentStep.OrderUpdate();
            }
        }

        private void OnCopyAnimEnd(SceneEvent msg)
        {
            if (currentStep != null)
            {
                if (currentStep.trigger.modelData.type == "copy_ainm_end")
                {
                    //自己有动画执行完成的触发器说明自己就是要执行的，就不被动画执行完成事件影响了
                    return;
                }
            }

            for (int i = currentIndex + 1; i < steps.Count; i++)
            {
                var item = steps[i];

                if (item.trigger.modelData.type == "copy_ainm_end" && item !=  currentStep)
                {
                    // The skipped-from step is cleared here, so its trigger does not stay
                    // registered.
                    if (currentStep != null)
                    {
                        currentStep.Clear();
                    }
                    currentIndex = i;
                    currentStep = item;
                    item.Ready();
                    item.trigger.Trigger();
                    break;
                }

            }
        }

        private void OnDialogEnd(SceneEvent msg)
        {
            if (currentStep != null)
            {
                if (currentStep.trigger.modelData.type == "dialog_end")
                {
                    //自己有动画执行完成的触发器说明自己就是要执行的，就不被动画执行完成事件影响了
                    return;
                }
            }

            for (int i = currentIndex + 1; i < steps.Count; i++)
            {
                var item = steps[i];

                if (item.trigger.modelData.type == "dialog_end" && item != currentStep)
                {
                    if (currentStep != null)
                    {
                        currentStep.Clear();
                    }
                    currentIndex = i;
                    currentStep = item;
                    item.Ready();
                    item.trigger.Trigger();
                    break;
                }

            }
        }

    }
}
