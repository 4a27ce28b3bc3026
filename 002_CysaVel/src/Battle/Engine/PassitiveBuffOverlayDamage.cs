/*
 * On each passive trigger, deals extra damage to every current target of a registered skill,
 * scaled by how many layers of a registered buff each target carries. One once-data record is
 * created and pushed per cast of this skill.
 */
namespace Battle.Engine
{
    public class PassitiveBuffOverlayDamage:PassitiveSkill
    {
        public PassitiveBuffOverlayDamage()
        {
        }
        protected override void PassitiveTrigger0(PassitiveTrigger trigger, PassitiveAction actoin)
        {
            foreach(var item in skillCasts)
            {
                EngineExportOnceData onceData = manager.engineOnceDataUtil.CreateOnceData(item);
                EngienSkill oriSkill = owner.heroSkillManager.skills[int.Parse(trigger.vals["registerSkillID"])];
                foreach (var target in oriSkill.currentCast.targets)
                {
                    if(target == null
                        || target.IsInValid)
                    {
                        continue;
                    }
                    // The skill ID comes from the trigger's table values and the buff ID from its
                    // runtime trigger data; targets without that buff are skipped.
                    object oriBuffID = trigger.triggerData["registerBuffID"];
                    int overlayCount = target.heroBuffManager.GetCurBuffLayerNum(int.Parse(oriBuffID.ToString()));
                    if(overlayCount<=0)
                    {
                        continue;
                    }
                    ExportValue ev = manager.poolUtil.Spwan<ExportValue>();
                    // Damage is layers times (defaultNum plus defaultFactorNumber times the
                    // registered skill's level). Example: 3 layers, defaultNum 10, factor 2 and
                    // level 5 give 3 times 20, which is 60.
                    ev.Init(owner, target, overlayCount*(item.modelData.defaultNum+ item.modelData.defaultFactorNumber*oriSkill.level), ExportValueClass.DEMAGE, HpInfSpecialType.None);
                    manager.DoExportData(ev, onceData);
                }
                manager.engineOnceDataUtil.PushAndSaveBattleOnceData(onceData);
            }
        }
    }
}
