/*
 * This property buff is tied to one skill slot of source. While active, each cast of that skill
 * applies the influence when the cast begins and removes it when the cast ends, and after
 * influenceCount casts the buff unloads itself. InitData takes the count and the skill slot from
 * the model's count and space fields. The cast handlers are registered on source in BeginEffect
 * and removed in EndEffect, and base.BeginEffect still applies the influence once straight away.
 */
using UnityEngine;

namespace Battle.Engine
{
    // 通过释放技能次数影响，如克制技能等
    public class SkillHandlerCountBuffer : PropertyInfluenceBuffer
    {
        public int influenceCount;
        public int skillIndex;

        public void PreSkillCast(EngineHero source, EngienSkill skill)
        {
            InfluenceOnce();
        }

        public void PostSkillCast(EngineHero source, EngienSkill skill)
        {
            UnInfluenceOnce();

            // Example with count 2: the first cast end leaves 1 and the second leaves 0, which
            // unloads the buff. A model count of 0 or less unloads it after the first cast.
            if (--influenceCount <= 0)
            {
                UnLoadBuffer();
            }
        }

        public override void InitData(EngineManager manager, int buffId, int level)
        {
            base.InitData(manager, buffId, level);
            influenceCount = modelData.count;
            // The slot index is stored in the double space field and rounded to the nearest int.
            skillIndex = Mathf.RoundToInt((float)modelData.space);

        }
        protected override void BeginEffect()
        {
            // With a null source no cast handlers are registered, so only the initial application
            // from base.BeginEffect takes place.
            if (source != null)
            {
                source.AddSkillEffectHandler(skillIndex, SkillBeginEnum.BEGINCAST, PreSkillCast);

                source.AddSkillEffectHandler(skillIndex, SkillBeginEnum.ENDCAST, PostSkillCast);
            }

            base.BeginEffect();
        }

        protected override void EndEffect(ref EngineExportOnceData onceData)
        {
            if (source != null)
            {
                source.RemoveSkillEffectHandler(skillIndex, SkillBeginEnum.BEGINCAST, PreSkillCast);

                source.RemoveSkillEffectHandler(skillIndex, SkillBeginEnum.ENDCAST, PostSkillCast);
            }

            base.EndEffect(ref onceData);
        }

        public void InfluenceOnce()
        {
            EngineExportOnceData onceData = manager.engineOnceDataUtil.CreateOnceData(source, this);
            InfluenceCharactor(Inf, ref onceData);
            manager.engineOnceDataUtil.PushAndSaveBattleOnceData(onceData);
        }

        public void UnInfluenceOnce()
        {
            EngineExportOnceData onceData = manager.engineOnceDataUtil.CreateOnceData(source, this);
            RemoveInfluence(Inf, ref onceData);
            manager.engineOnceDataUtil.PushAndSaveBattleOnceData(onceData);
        }
    }
}
