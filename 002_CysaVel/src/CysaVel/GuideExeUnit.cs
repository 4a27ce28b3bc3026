/*
 * Runs one guide unit as an ordered list of steps taken from its table row. Init builds one
 * GuideExeStep per id in guide_steps, and Ready starts the first step and sends a begin event.
 * Each finished step calls StepDone, which reports it through the manager and readies the next
 * step. When the last step finishes, OnUnitDone marks the unit complete with the manager and sends
 * an end event. currentStep and currentIndex form the shared cursor, and OrderUpdate forwards
 * ticks only to that one live step.
 */
using System;
using System.Collections.Generic;
namespace CysaVel
{
    public class GuideExeUnit
    {
        /// <summary>
        /// The only step that receives OrderUpdate ticks; null before Ready and again after the
        /// last step finishes.
        /// </summary>
        public GuideExeStep currentStep;
        /// <summary>
        /// List order is execution order, and the step at index 0 is the one whose condition
        /// decides whether the unit may start.
        /// </summary>
        protected List<GuideExeStep> guideSteps = new List<GuideExeStep>();
        public DictGuideUnit.Model modelData;

        public long guid;

        public GuideExeUnit()
        {
        }

        public int stepCount
        {
            get
            {
                return guideSteps.Count;
            }
        }
        // 执行引导点的引导步骤中，正在执行的步骤
        public int currentIndex
        {
            get;
            private set;
        }

        /// <summary>
        /// 根据数据库DictRowData进行初始化
        /// </summary>
        public void Init(DictGuideUnit.Model data,int defaultExGroupId = 0)
        {
            modelData = data;
            guid = SceneManager.Instance.m_battleEngine.GetUniquedId;
            // Init must run once per instance, because the list is not cleared and a second call
            // would append every step again.
            foreach (var id in data.guide_steps)
            {
                var step = new GuideExeStep();
                step.Init(this, id);
                guideSteps.Add(step);
            }
        }

        /// <summary>
        /// Ready needs at least one step, since guideSteps[0] throws on an empty list. The manager
        /// calls it only after DetectCondition, which returns false for an empty unit.
        /// </summary>
        public virtual void Ready()
        {
            currentIndex = 0;
            currentStep = guideSteps[currentIndex];
            currentStep.Ready();

            SEvt_GuideUnit_Begin sEvt_GuideUnit_Begin = new SEvt_GuideUnit_Begin();
            sEvt_GuideUnit_Begin.unitId = this.modelData.guide_unit_id;
            SceneEventManager.SendEvent(sEvt_GuideUnit_Begin);
        }

        //引导点执行时，监控每个引导步骤执行的情况，当引导步骤完成的时候告诉执行点下一步进行
        internal void StepDone(GuideExeStep step)
        {
            // Steps must finish in order. A done report from any step other than currentStep
            // throws with both step ids and advances nothing.
            if (step != currentStep)
            {
                throw new System.ExecutionEngineException("current exeStep index error" + "\ncurrent step:" + currentStep.modelData.guide_step_id + " done step:" + step.modelData.guide_step_id);
            }

            // The step is reported before it is cleared. The cursor is then nulled so no tick
            // reaches the cleared step.
            OnStepDone(currentStep);
            currentStep.Clear();

            currentStep = null;
            // Example with 3 steps: a step done at index 0 or 1 advances the cursor. At index 2
            // the test 2 < 2 fails, so the unit finishes with currentStep left null.
            if (currentIndex < guideSteps.Count - 1)
            {
                currentIndex = currentIndex + 1;
                currentStep = guideSteps[currentIndex];
                currentStep.Ready();
            }
            else
            {
                OnUnitDone(this);
            }
        }

        //检测引导是否达到执行条件
        internal bool DetectCondition()
        {
            if (guideSteps.Count <= 0)
                return false;
            return guideSteps[0].CheckCondition();
        }
        public void Clear()
        {
            if (currentStep != null)
            {
                currentStep.Clear();
            }
        }

        public virtual void OrderUpdate()
        {
            if (currentStep != null)
            {
                currentStep.OrderUpdate();
            }
        }

        /// <summary>
        /// Every finished step is sent to the server. A step listed in key_steps also marks its
        /// unit and the unit's equip_unit_ids as shown and reports them done, while later steps
        /// still run.
        /// </summary>
        public virtual void OnStepDone(GuideExeStep doneStep)
        {
            SceneManager.Instance.guideExeUnitManager.CompleteStep(doneStep);  //选择性保存当前引导步骤
            if (modelData.key_steps.Contains(doneStep.modelData.guide_step_id))
            {
                SceneManager.Instance.guideExeUnitManager.CompleteKeyOrder(doneStep);//保存当前引导步骤为关键步骤，表示已完成，已经查看
            }
        }

        /// <summary>
        /// Clears the current step, marks this unit shown and drops it as the manager's current
        /// unit, then broadcasts the end event with the unit id.
        /// </summary>
        public virtual void OnUnitDone(GuideExeUnit engineExeGroup)
        {
            SceneManager.Instance.guideExeUnitManager.CompleteUnit(this);  //保存当前关卡为完成状态
            SEvt_GuideUnit_End sEvt_GuideUnit_End = new SEvt_GuideUnit_End();
            sEvt_GuideUnit_End.unitId = this.modelData.guide_unit_id;
            SceneEventManager.SendEvent(sEvt_GuideUnit_End);
        }
    }

}
