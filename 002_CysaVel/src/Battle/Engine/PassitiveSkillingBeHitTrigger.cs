/*
 * After each damage the owner takes, fires the trigger if the owner's current skill is the one
 * named by "registerSkillID" and is still in progress. It first stores the damage source as the
 * owner's ConditionTarget.
 */
namespace Battle.Engine
{
    /// <summary>
    /// 指定技能释放中受到伤害时触发
    /// </summary>
    public class PassitiveSkillingBeHitTrigger : PassitiveTrigger
    {
        public int registerSkillID;
        public override void Ready(OnTrigger trigger)
        {
            base.Ready(trigger);
            registerSkillID = int.Parse(vals["registerSkillID"]);
            owner.onPostDamageHandler += SkillHarmHandler;
        }

        public override void Clear()
        {
            owner.onPostDamageHandler -= SkillHarmHandler;
            base.Clear();
        }

        public void SkillHarmHandler(EngineExportOnceData package, ExportValue hp)
        {
            if (owner.heroSkillManager.currentSkill.modelData.id == registerSkillID&&
                owner.heroSkillManager.currentSkill.skilling)
            {
                owner.ConditionTarget = hp.source;
                // Trigger is called directly rather than through RequestTrigger, so triggerData
                // keeps whatever it last held.
                Trigger();
            }
            if (skillTalet.triggerNum <= 0) {
                owner.onPostDamageHandler -= SkillHarmHandler;
            }
        }

    }
}
