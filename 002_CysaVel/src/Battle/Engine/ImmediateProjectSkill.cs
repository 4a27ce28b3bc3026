/*
 * Casts a skill either instantly or through a projectile. Cast0 resolves targets. When the cast
 * has projectile data, it launches one projector aimed at the first target, or at none, and
 * records it in a pushed once-data entry; without projectile data it exports to all targets at
 * once. The projector later calls back OnColliderOne, OnCollideAll or OnDisappearProject, which
 * route hits into Export with the original cast.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Battle.Engine
{
    public class ImmediateProjectSkill : EngienSkill
    {
        #region construction and deconstruction

        public ImmediateProjectSkill()
        {
        }

        #endregion

        protected override void Cast0(SkillCast skillRelease)
        {
            skillRelease.targets = skillRelease.GetTargets(null);
            if (skillRelease.modelData == null || skillRelease.targets == null)
            {
                return;
            }
            skillRelease.CorrectCastDirection();
            if(skillRelease.projectData!= null)
            {
                EngineHero target = null;
                if (skillRelease.targets.Count > 0)
                {
                    // Only the first target steers the projectile; an empty list launches it with
                    // no target.
                    target = skillRelease.targets[0];
                }
                else
                {
                    target = null;
                }
                EngineSkillProjector prj = AddProject(skillRelease, target);
                EngineExportOnceData onceData = manager.engineOnceDataUtil.CreateOnceData(skillRelease);
                onceData.loadProject.Add(prj);
                manager.engineOnceDataUtil.PushAndSaveBattleOnceData(onceData);
            }
            else
            {
                Export(skillRelease, skillRelease.targets, skillRelease.realRangeCenter);
            }
            
        }

        public EngineSkillProjector AddProject(SkillCast boc, EngineHero tch)
        {
            var proj = manager.heroProjectManager.AddProject((ProjectCurveType)boc.projectData.ProjectCurveType);
            proj.Init(owner, tch, boc);

            // Wiring the callbacks here ties each projector's hits back to this skill's Export,
            // using the cast stored as castOwner.
            proj.onColliderOne = OnColliderOne;
            proj.onDisappear = OnDisappearProject;
            proj.onColliderAll = OnCollideAll;
            return proj;
        }

        public void OnCollideAll(List<EngineHero> behitters, EngineSkillProjector projector)
        {
            Export(projector.castOwner, behitters, projector.LocalPosition);
        }

        public virtual void OnColliderOne(EngineHero target, EngineSkillProjector projector)
        {

            List<EngineHero> targets = new List<EngineHero>();
            Vector3 targetPos = projector.LocalPosition;
            // With a blast radius, one hit affects every enemy of the projector's owner within
            // that circle around the projector. Otherwise only the struck hero is hit, at its own
            // position. The forward vector is flattened to the ground plane and renormalised
            // before it is used as the facing of the range query.
            if (projector.castOwner.bombRadius > 0)
            {
                Vector3 fwd = projector.Forward;
                fwd.y = 0;
                fwd = fwd.normalized;
                targets = manager.GetHerosByRange(
                    projector.LocalPosition, projector.castOwner.bombRadius, 360, fwd,
                    manager.GetValidHerosByTargetType(projector.owner, TargetType.ENERMY), ReleaseRangeType.Circle);
            }

            else
            {
                targetPos = target.LocalPosition;
                targets.Add(target);
            }
            Export(projector.castOwner, targets, targetPos);
        }

        /// <summary>
        /// Returns true by default; subclasses may override it.
        /// </summary>
        protected virtual bool OnDisappearProject(EngineSkillProjector prj)
        {
            return true;
        }
    }
}
