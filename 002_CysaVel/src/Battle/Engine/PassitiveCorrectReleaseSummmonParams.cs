/*
 * Replaces the summon list of another skill's cast with IDs from a comma-separated summonID value,
 * then rebuilds its summon objects to match. The target is found through targetSkill and
 * targetSkillrelease; missing keys or failed lookups leave it untouched. Clear sets the summonID
 * list back to the one held in the cast's dict_model.
 */
using System.Collections.Generic;

namespace Battle.Engine
{
    public class PassitiveCorrectReleaseSummmonParams:PassitiveAction
    {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            if (!vals.ContainsKey("targetSkill"))
            {
                return true;
            }
            if (!vals.ContainsKey("targetSkillrelease"))
            {
                return true;
            }
            if (!vals.ContainsKey("summonID"))
            {
                return true;
            }

            EngienSkill targetSkill;
            owner.heroSkillManager.skills.TryGetValue(int.Parse(vals["targetSkill"]), out targetSkill);
            if (targetSkill == null)
            {
                return true;
            }
            SkillCast targetSR = targetSkill.GetSkillCastByID(int.Parse(vals["targetSkillrelease"]));
            if (targetSR == null)
            {
                return true;
            }
            // 删除原先效果
            targetSR.modelData.summonID = new List<int>();
            // Example: the value 1001,1002 gives IDs 1001 and 1002, and the loop below builds two
            // summons.
            string[] arr = CommonUtil.GetSplitString(vals["summonID"], ',');
            foreach(var item in arr)
            {
                int id = int.Parse(item);
                targetSR.modelData.summonID.Add(id);
            }
            targetSR.summons = new List<EngineSummon>();
            foreach (var item in targetSR.modelData.summonID)
            {
                DictHeroSkillReleaseSummon.Model model = targetSR.manager.currentTableDataUtil.dictDataManager.dictHeroSkillReleaseSummon.GetModel(item);
                EngineSummon summon = new EngineSummon();
                // Each summon belongs to the hero that owns the target skill and takes the passive
                // owner's level.
                summon.InitData(targetSR.owner.owner, model.heroSRSummonID, owner.level);
                targetSR.summons.Add(summon);
            }
            added = true;
            return true;
        }
        internal override void Clear()
        {
            if (!added)
            {
                return;
            }
            EngienSkill targetSkill = owner.heroSkillManager.skills[int.Parse(vals["targetSkill"])];
            SkillCast targetSR = targetSkill.GetSkillCastByID(int.Parse(vals["targetSkillrelease"]));
            if (targetSR == null)
            {
                return;
            }
            targetSR.modelData.summonID = targetSR.dict_model.summonID;
        }
    }
}
