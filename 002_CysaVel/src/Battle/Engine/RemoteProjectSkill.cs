/*
 * Casts a remote skill: Cast0 picks targets and corrects the direction, then either spawns a
 * projectile or exports the release at once. A spawned projector is wired to this class's
 * callbacks, so a hit on one or all targets exports the release for the cast the projector
 * carries, and the projector is recorded in a once-data packet pushed to the engine.
 */
using System.Collections.Generic;

namespace Battle.Engine
{
    public class RemoteProjectSkill : RemoteSkill
    {
        public RemoteProjectSkill()
        {
        }
        protected override void Cast0(SkillCast skillRelease)
        {
            skillRelease.targets = skillRelease.GetTargets(null);
            skillRelease.CorrectCastDirection();
            if (skillRelease.projectData != null)
            {
                EngineHero ch = null;
                // Aims at the first target when there is one, else flies with no target.
                if (skillRelease.targets.Count > 0)
                {
                    ch = skillRelease.targets[0];
                }
                else
                {
                    ch = null;
                }
                EngineSkillProjector engineProject = this.AddProject(skillRelease, ch);
                EngineExportOnceData exportData = this.manager.engineOnceDataUtil.CreateOnceData(skillRelease);
                exportData.loadProject.Add(engineProject);
                this.manager.engineOnceDataUtil.PushAndSaveBattleOnceData(exportData);
            }
            else
            {
                // No projectile data, so the release is exported straight away.
                RemoteReleaseExport(skillRelease);
            }
        }
        public EngineSkillProjector AddProject(SkillCast boc, EngineHero tch)
        {
            EngineSkillProjector proj = this.manager.heroProjectManager.AddProject((ProjectCurveType)boc.projectData.ProjectCurveType);
            proj.Init(this.owner, tch, boc);
            // Links the projector back to this skill; castOwner is the cast that spawned it.
            proj.onColliderOne = this.OnColliderOne;
            proj.onDisappear = this.OnDisappearProject;
            proj.onColliderAll = this.OnCollideAll;
            return proj;
        }
        public void OnCollideAll(List<EngineHero> behitters, EngineSkillProjector projector)
        {
            // A projector with no cast attached exports nothing.
            if (projector.castOwner == null)
            {
                return;
            }
            RemoteReleaseExport(projector.castOwner);
        }
        public virtual void OnColliderOne(EngineHero target, EngineSkillProjector projector)
        {
            if (projector.castOwner == null)
            {
                return;
            }
            RemoteReleaseExport(projector.castOwner);
        }
        protected virtual bool OnDisappearProject(EngineSkillProjector prj)
        {
            // Returns true for every projector unless a subclass overrides it.
            return true;
        }
    }
}
