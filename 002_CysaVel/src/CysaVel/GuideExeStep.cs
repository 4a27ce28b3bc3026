/*
 * Runs one guide step: a list of conditions joined by AND and a single action, both built from
 * table rows. The call order is Init, then Ready, then OrderUpdate each tick. This moves state
 * from UnCondition to Update once all conditions pass, which also starts the action, and on to
 * Finished when ActionDone reports to the owning unit. Clear puts the step back to None, where
 * OrderUpdate does nothing.
 */
using Battle.Engine;
using System.Collections.Generic;
using System.Text;

namespace CysaVel
{
    [System.Serializable]
	public class GuideExeStep : ILogicModel
	{
		public enum GuideStepState
		{
			/// <summary>
			/// None after construction or Clear, UnCondition while waiting on conditions, Update
			/// while the action runs, Finished after ActionDone.
			/// </summary>
			None,
			UnCondition,
            Update,
			Finished
		}
		
		public GuideExeUnit owner{ get; protected set; }
		
		public EngineExeAction action;
		
        public List<GuideExeCondition> conditions = new List<GuideExeCondition>();

        public DictGuideStep.Model modelData;
		
        public GuideStepState state = GuideStepState.None;

        public long guid { get; protected set; }


		/// <summary>
		/// Throws when the step id is not in the table. Otherwise it takes a unique id from the
		/// battle engine and builds one condition per condition id through the factory. It then
		/// gets the action for the step's type and subtype and hands it ActionDone as its
		/// completion callback.
		/// </summary>
		public void Init(GuideExeUnit unit, int stepID)
		{
			modelData = DictDataManager.Instance.dictGuideStep.GetModel(stepID);
			if (modelData == null)
				throw new System.Exception("麻烦策划检查一下大步骤" +  unit.modelData.guide_unit_id + "中填写的小步骤ID是不是未在表中填写:" + stepID);
			
            guid = SceneManager.Instance.m_battleEngine.GetUniquedId;
			owner = unit;
			int conditionID;
			foreach(var item in modelData.conditions)
			{
				conditionID = item;
				DictGuideCondition.Model conditionModelData = DictDataManager.Instance.dictGuideCondition.GetModel(conditionID);
				GuideExeCondition c = GuideExeConditionFactory.CreateCondition(conditionModelData.condition_type.ToString());
				c.Init(this, conditionModelData);
                conditions.Add(c);
			}
			
			action = ActionFactory.GetAction(modelData.action_type, modelData.action_sub_type);
			action.Init(this, modelData, ActionDone);
			
			
		}

        /// <summary>
        /// Builds a debug text from the unit id, the step id, the condition descriptions and the
        /// action description.
        /// </summary>
        public string desc
        {
            get
            {
                return "unit id:" + owner.modelData.guide_unit_id +
                    " exe step ready ID:" + modelData.guide_step_id +
                    " condtion:" + conditionDesc +
                    " action:" + modelData.desc;
            }
        }

        public StringBuilder conditionDesc
        {
            get 
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("condition:");
                foreach (GuideExeCondition item in conditions)
                {
                    sb.Append(item.modelData.desc + ",");
                }
                return sb;
            }
        }

        /// <summary>
        /// Evaluates conditions in list order and stops at the first one that fails, logging it
        /// when debug checking is on. An empty list passes.
        /// </summary>
        public bool CheckCondition()
        {
            for (int i = 0; i < conditions.Count; i++ )
            {
               if (!conditions[i].CheckCondition())
               {
                  if (SceneManager.Instance.guideExeUnitManager.checkDebug && UnityEngine.Debug.logger.logEnabled)
                  {
                      LogFact.Inst().LogMsg("step:" + modelData.guide_step_id + " condition not support:" + conditions[i].modelData.desc);

                  }
                  return false;
               }
            }
            return true;
        }

        /// <summary>
        /// Must follow Init. It gives an immediate chance to start, so a step whose conditions
        /// already hold begins its action without waiting for the next OrderUpdate.
        /// </summary>
        public void Ready ()
        {
            state = GuideStepState.UnCondition;
            if (CheckCondition())
            {
                state = GuideStepState.Update;
                this.action.ActionStart(null);
            }
        }

		/// <summary>
		/// Marks the step finished before telling the owning unit, so the unit sees a finished
		/// state.
		/// </summary>
		public void ActionDone()
		{
			state = GuideStepState.Finished;
			owner.StepDone(this);
		}

        public void Clear()
        {
            state = GuideStepState.None;
        }
        /// <summary>
        /// In UnCondition it re-checks every tick and starts the action the first time all
        /// conditions pass. In Update it only forwards the tick to the action. None and Finished do
        /// nothing.
        /// </summary>
        public void OrderUpdate()
        {
            switch (state)
            {
                case GuideStepState.UnCondition:
                    if (CheckCondition())
                    {
                        state = GuideStepState.Update;
                        this.action.ActionStart(null);
                    }
                    break;
                case GuideStepState.Update:
                    if (SceneManager.Instance.guideExeUnitManager.checkDebug && UnityEngine.Debug.logger.logEnabled)
                        LogFact.Inst().LogMsg("step:" + modelData.guide_step_id + " update action:" + action.desc);
                    action.OrderUpdate();
                    break;
                case GuideStepState.Finished:
                    break;
            }
        }
	}
}
