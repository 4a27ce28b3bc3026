/*
 * Attaches an extra buff, built from the buff table, to a chosen cast of another skill of the
 * owner, and detaches it again in Clear. It needs targetSkill, targetSkillrelease and dict_buff in
 * its parameters. If any key is missing, or the skill or cast cannot be found, it changes nothing
 * and still returns true.
 */
namespace Battle.Engine
{
    public class PassitiveAddBuff:PassitiveAction
    {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            if(!vals.ContainsKey("targetSkill"))
            {
                return true;
            }
            if(!vals.ContainsKey("targetSkillrelease"))
            {
                return true;
            }
            if(!vals.ContainsKey("dict_buff"))
            {
                return true;
            }
            EngienSkill targetSkill;
            SkillCast targetSR;
            DictHeroSkillReleaseBuff.Model buffData = owner.manager.currentTableDataUtil.dictDataManager.dictHeroSkillReleaseBuff.GetModel(int.Parse(vals["dict_buff"]));
            // The buff takes the level of the skill that owns this talent, not the level of the
            // target skill.
            EngineBuff buff = BufferFactory.CreateBuffer((BufferClassId)buffData.buffClass);
            buff.InitData(owner.manager, buffData.id, skillTalet.ownerSkill.level);
            owner.heroSkillManager.skills.TryGetValue(int.Parse(vals["targetSkill"]), out targetSkill);
            if (targetSkill==null)
            {
                return true;
            }
            targetSR = targetSkill.GetSkillCastByID(int.Parse(vals["targetSkillrelease"]));
            if(targetSR == null)
            {
                return true;
            }

            targetSR.buffers.Add(buff);
            added = true;
            return true;
        }
        internal override void Clear()
        {
            if(!added)
            {
                return;
            }
            // Clear looks up the skill and cast again with the stored IDs and removes the buff by
            // its table ID.
            EngienSkill targetSkill = owner.heroSkillManager.skills[int.Parse(vals["targetSkill"])];
            SkillCast targetSR = targetSkill.GetSkillCastByID(int.Parse(vals["targetSkillrelease"]));
            targetSR.DeleteBuffById(int.Parse(vals["dict_buff"]));
        }
    }
}
