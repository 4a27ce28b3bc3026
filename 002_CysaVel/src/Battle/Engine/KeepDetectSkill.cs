/*
 * Keeps a skill's casts scanning for targets over a time window and hits each target only once.
 * BeginSkill0 opens the window for each cast and schedules its end event. Cast0 checks the window,
 * looks for targets, exports to newly found ones, and reschedules itself one frame later until
 * enough distinct targets are hit. EndSkill, Interrupt and Clear0 all close the window and delete
 * both pending events, so no scheduled Cast or end callback outlives the skill.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Battle.Engine
{
    public class KeepDetectSkill : EngienSkill
    {
        #region construction and deconstruction

        public KeepDetectSkill()
        {
        }
        #endregion

        #region logic
        protected override void BeginSkill0()
        {
            base.BeginSkill0();
            for (int i = 0; i < skillCasts.Count; i++)
            {
                // 技能释放时机
                skillCasts[i].keepRelease = true;
                // Window length falls back to releasetime when releaseEndtime is 0.
                double releaseEndTime = (skillCasts[i].modelData.releaseEndtime != 0 ? skillCasts[i].modelData.releaseEndtime : skillCasts[i].modelData.releasetime);
                skillCasts[i].keepReleaseEndTimeHandler = manager.timeEventManager.CreateEvent(skillCasts[i].KeepReleaseEndTime, releaseEndTime);
            }
        }
        protected override void Cast0(SkillCast skillRelease)
        {
            if(!skillRelease.keepRelease)
            {
                return;
            }
            List<EngineHero> targets =  skillRelease.GetTargets(skillRelease.targets);
            skillRelease.CorrectCastDirection();
            if(targets == null)
            {
                return;
            }
            // Walks backwards so RemoveAt keeps the remaining indices valid. Already-hit heroes
            // are dropped and new ones are recorded, so each hero is hit once per cast.
            for(int i=targets.Count-1;i>=0;i--)
            {
                if(skillRelease.targets.Contains(targets[i]))
                {
                    targets.RemoveAt(i);
                }
                else
                {
                    skillRelease.targets.Add(targets[i]);
                }
            }
            if(targets.Count>0)
            {
                Export(skillRelease,targets,skillRelease.realRangeCenter);
            }
            // Keeps polling every deltaTime while fewer distinct targets than selectRandomCount
            // have been hit. Example: with a count of 3, a first scan finding 2 exports to both
            // and reschedules. A next scan finding those 2 plus 1 exports only to the new one, the
            // total reaches 3, and polling stops.
            if (skillRelease.targets.Count < skillRelease.modelData.selectRandomCount)
            {
                skillRelease.keepDetectEventHandler = manager.timeEventManager.CreateEvent(skillRelease.Cast, manager.deltaTime);
            }
        }

        protected override void EndSkill()
        {
            for (int i = 0; i < skillCasts.Count; i++)
            {
                skillCasts[i].keepRelease = false;
                manager.timeEventManager.Delete(skillCasts[i].keepDetectEventHandler);
                manager.timeEventManager.Delete(skillCasts[i].keepReleaseEndTimeHandler);
            }
            base.EndSkill();
        }

        public override void Interrupt(bool accord)
        {
            for(int i=0;i<skillCasts.Count;i++)
            {
                skillCasts[i].keepRelease = false;
                manager.timeEventManager.Delete(skillCasts[i].keepDetectEventHandler);
                manager.timeEventManager.Delete(skillCasts[i].keepReleaseEndTimeHandler);
            }
            base.Interrupt(accord);
        }

        protected override void Clear0()
        {
            for (int i = 0; i < skillCasts.Count; i++)
            {
                skillCasts[i].keepRelease = false;
                manager.timeEventManager.Delete(skillCasts[i].keepDetectEventHandler);
                manager.timeEventManager.Delete(skillCasts[i].keepReleaseEndTimeHandler);
            }
            base.Clear0();
        }

        #endregion
    }
}
