/*
 * Binds one table-driven trigger to one action for a skill. InitData loads the trigger row, builds
 * the trigger and the action from their type enums, and hands each its parameters. Ready registers
 * OnTrigger as the trigger's callback, while OrderUpdate and Clear forward to the parts. When the
 * trigger fires, a random roll against triggerRadio decides whether the owning skill runs the
 * action.
 */
namespace Battle.Engine
{
    public class HeroSkillTalet:ILogicModel
    {
        #region properties
        public DictHeroSkillTrigger.Model modelData;
        protected PassitiveTrigger trigger;
        protected PassitiveAction action;

        public double triggerRadio
        {
            get
            {
                return modelData.triggerRadio;
            }
        }
        public int triggerNum { get; protected set; }
        public EngienSkill ownerSkill { get; protected set; }
        public EngineHero owner
        {
            get
            {
                return ownerSkill.owner;
            }
        }
        public EngineManager manager
        {
            get
            {
                return owner.manager;
            }
        }
        #endregion

        public void InitData(int triggerID, EngienSkill bs)
        {
            ownerSkill = bs;
            modelData = owner.manager.currentTableDataUtil.dictDataManager.dictHeroSkillTrigger.GetModel(triggerID);
            trigger = PassitiveTriggerFactory.CreateTrigger((ExtraSkillTriggerType)modelData.TriggerType);
            trigger.InitData(modelData.TriggerParams, this);
            action = PassitiveActionFactory.CreateAction((ExtraTriggerResultType)modelData.TriggerResultType);
            action.InitData(modelData.TriggerResultParams, modelData.addParams, this);
            // A table count of 0 stands for unlimited and is stored as int.MaxValue.
            if (modelData.TigerNum == 0)
            {
                triggerNum = int.MaxValue;
            }
            else
            {
                triggerNum = modelData.TigerNum;
            }
        }

        public void Ready()
        {
            trigger.Ready(OnTrigger);
        }

        /// <summary>
        /// Fires when the roll is at most the ratio: with triggerRadio 0.3, a roll of 0.25 fires
        /// and 0.31 does not. triggerNum drops by one per successful roll.
        /// </summary>
        public void OnTrigger(BaseTrigger trigger)
        {
            // 判断概率
            if (owner.randomUtil.value <= triggerRadio)
            {
                triggerNum -= 1;
                ownerSkill.PassitiveTrigger(trigger as PassitiveTrigger, action);
            }
        }

        public void OrderUpdate()
        {
            trigger.OrderUpdate();
        }

        public void Clear()
        {
            trigger.Clear();
            action.Clear();
        }

        public void LevelUp(int addlev)
        {
        }
    }
}
