/*
 * Collects the effect, animation and sound resources one hero's skill uses, from the skill tables,
 * and releases them on Destroy. InitData reads the skill row, its release rows with their bone
 * rows, and the skill sound rows, appending every non-empty path found. recentCastTime holds the
 * scene time of InitData or the latest UpdateTime, for callers comparing it with the current time.
 * Destroy hands effects back to the pool, unloads animations from the hero's model if it is still
 * in the scene, unloads sounds, and empties all three lists.
 */
using System.Collections.Generic;
using Battle;
using Battle.Engine;

namespace CysaVel
{
    public class ViewSkillInfo
    {
        /// <summary>
        /// Used by Destroy to find the hero's actor again.
        /// </summary>
        private long m_heroGUID;            //角色
        private int m_skillId;              //技能Id
        private float recentCastTime;       //最近使用时间
        private int m_continueTimeId = -1;
        /// <summary>
        /// Paths are appended without deduplication, so a repeated effect appears more than once.
        /// </summary>
        private List<string> effectRes = new List<string>();
        private List<string> animations = new List<string>();
        private List<string> soundRes = new List<string>();

        public long heroGUID
        {
            get { return m_heroGUID; }
        }

        public int skillId
        {
            get { return m_skillId; }
        }

        public ViewSkillInfo()
        {
        }

        /// <summary>
        /// The skill id must have a row in dictHeroSkill; that row is dereferenced without a null
        /// check.
        /// </summary>
        public void InitData(long guid, int skillId)
        {
            m_heroGUID = guid;
            m_skillId = skillId;
            //获取技能相关的表现资源
            DictHeroSkill.Model dictModel = DictDataManager.Instance.dictHeroSkill.GetModel(skillId);
            //技能特效
            for (int i = 0; i < dictModel.skillEffectId.Count; i++)
            {
                // Effect ids with no animation resource row return null and are skipped.
                string url = GetEffectPath(dictModel.skillEffectId[i]);
                if (!string.IsNullOrEmpty(url))
                {
                    effectRes.Add(url);
                }
            }
            //动作
            if (!string.IsNullOrEmpty(dictModel.beforeAnimationName))
            {
                // Up to three animation names are kept, in before, main and after order.
                animations.Add(dictModel.beforeAnimationName);
            }

            if (!string.IsNullOrEmpty(dictModel.animationName))
            {
                animations.Add(dictModel.animationName);
            }

            if (!string.IsNullOrEmpty(dictModel.afterAnimationName))
            {
                animations.Add(dictModel.afterAnimationName);
            }
            //技能地表特效
            var skillReleaseDictList = DictDataManager.Instance.dictHeroSkillRelease.GetDataBySkillId(skillId, "terrainEffectId");
            for (int i = 0; i < skillReleaseDictList.Count; i++)
            {
                // Terrain effects from the release rows go into the same list as skill effects.
                string url = GetEffectPath(skillReleaseDictList[i].terrainEffectId);
                if (!string.IsNullOrEmpty(url))
                {
                    effectRes.Add(url);
                }
                // Each bone row of a release row can add one hit effect and one sound.
                var dictList = DictDataManager.Instance.dictHeroSkillReleaseEffectBone.GetListByReleaseId(skillReleaseDictList[i].id);
                for (int j = 0; j < dictList.Count; j++)
                {
                    //目标受击特效
                    string url1 = GetEffectPath(dictList[j].beHitEffectId);
                    if (!string.IsNullOrEmpty(url1))
                    {
                        effectRes.Add(url1);
                    }
                    string url2 = GetAudioName(dictList[j].soundId);
                    if (!string.IsNullOrEmpty(url2))
                    {
                        soundRes.Add(url2);
                    }
                }
            }
            //技能音效
            var skillSoundList = DictDataManager.Instance.dictSkillSound.GetModelBySkillId(skillId);
            for (int i = 0; i < skillSoundList.Count; i++)
            {
                string url = GetAudioName(skillSoundList[i].soundID);
                if (!string.IsNullOrEmpty(url))
                {
                    soundRes.Add(url);
                }
            }
            // Set after all resources are gathered.
            recentCastTime = SceneManager.Instance.time;
        }

        public void UpdateTime()
        {
            recentCastTime = SceneManager.Instance.time;
        }

        public float GetRecentCastTime()
        {
            return recentCastTime;
        }

        private string GetEffectPath(int effectId)
        {
            var dictModel = DictDataManager.Instance.dictAnimationResource.GetModel(effectId);
            if (dictModel != null)
            {
                // Effect urls are prefixed with Effect/, while sound urls are used as stored.
                return "Effect/" + dictModel.url;
            }
            return null;
        }

        private string GetAudioName(int soundId)
        {
            var dictModel = DictDataManager.Instance.dictSoundRes.GetModel(soundId);
            if (dictModel != null)
            {
                return dictModel.url;
            }
            return null;
        }

        public void Destroy()
        {
            for (int i = 0; i < effectRes.Count; i++)
            {
                // The pool keeps effects that are still in use.
                GameObjectPoolManager.Instance.UnRegistIfNotUsed(effectRes[i]);
            }
            effectRes.Clear();
            // The actor is looked up again by GUID; if it has left the scene, animation unloading
            // is skipped but the names are still cleared.
            ViewActor viewActor = SceneManager.Instance.m_battleView.GetSceneObjCtrl(heroGUID);
            if (viewActor != null)
            {
                for (int i = 0; i < animations.Count; i++)
                {
                    // actorModel is expected to be non-null whenever the actor is found.
                    viewActor.actorModel.UnloadAnim(animations[i]);
                }
            }
            animations.Clear();
            for (int i = 0; i < soundRes.Count; i++)
            {
                // Sounds that are still playing stay loaded.
                AudioManager.Inst.UnloadIfNotPlaying(soundRes[i]);
            }
            soundRes.Clear();
        }
    }
}
