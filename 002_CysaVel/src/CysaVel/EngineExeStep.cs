/*
 * One trigger-action pair inside a group. Init builds both from the level data tables by the
 * step's trig_id and act_id, and gives the action ActionDone as its completion callback. Ready
 * arms the trigger with the action's start. Firing the trigger starts the action, and a finished
 * action reports back to the owning group through StepDone.
 */
using Battle.Engine;

/// <summary>
/// ExeStep具有两个层次，第一个成为phase，一个unit中只有一个phase是生效的，其他的phase就要等待，一个phase中有多个step，phase中的多个step是串行执行的(这些step记录在该phase的steps中)，内部保证Steps[i]完成才执行Steps[i+1]
/// </summary>
namespace CysaVel
{
    public class EngineExeStep : ILogicModel
    {
        public EngineExeGroup owner { get; protected set; }

        public long guid { get; protected set; }

        public EngineExeTrigger trigger;
        public EngineExeAction action;
        public ExecStepData modelData;


        public EngineExeStep()
        {
        }

        public void Init(EngineExeGroup group, ExecStepData data, ExeDataLoad levelData)
        {
            // Each step gets its own id from the battle engine.
            guid = SceneManager.Instance.m_battleEngine.GetUniquedId;

            owner = group;

            modelData = data;

            trigger = TriggerFactory.GetTrigger(levelData.Triggers[data.trig_id].type.ToString(), levelData.Triggers[data.trig_id].sub_type.ToString());
            trigger.Init(this, levelData.Triggers[data.trig_id], levelData);

            action = ActionFactory.GetAction(levelData.Actions[data.act_id].type.ToString(), levelData.Actions[data.act_id].sub_type.ToString());
            action.Init(this, levelData.Actions[data.act_id], ActionDone);
        }
        public string desc
        {
            get
            {
                return "执行单元 unit id:" + owner.unit.modelData.id + " exe step ready ID:" + modelData.id + " desc:" + modelData.name + " 触发条件:" + trigger.desc + " 执行动作:" + action.desc;
            }
        }

        public void Ready()
        {
            trigger.Ready(action.ActionStart);
        }

        public void ForceAction()
        {
            // The trigger is cleared first so the armed condition cannot start the action a second
            // time.
            trigger.Clear();
            action.ActionStart(trigger);
        }

        public void ActionDone()
        {
            owner.StepDone(this);
        }

        public void Clear()
        {
            // Only the trigger is cleared; an action that is already running is left as it is.
            trigger.Clear();
        }

        public void OrderUpdate()
        {
            action.OrderUpdate();
        }
    }

}
