/*
 * Turns table entries into calls on AudioManager.Inst: a sound type, hero line, skill or resource
 * id is looked up through the dictionary tables to a SoundRes row whose url, volume and loop flag
 * drive playback. Most entry points return the id AudioManager gives back, or -1 when a lookup
 * fails, usually with a logged warning. Volume factors multiply the table volume after VolumeProc
 * maps a zero table value to full volume. The instance is created on first access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Battle;

namespace CysaVel
{
	public class GameAudioMgr
	{
        private static GameAudioMgr inst = null;
        private Dictionary<string, DictSoundInfo.Model> soundInfo = new Dictionary<string, DictSoundInfo.Model>();
        public static GameAudioMgr Inst
        {
            get
            {
                if (inst == null)
                {
                    inst = new GameAudioMgr();
                }
                return inst;
            }
        }
		public GameAudioMgr ()
		{
		}
	
	
        public void Start()
        {
        }

        public void Shutdown()
        {
        }

        /// <returns>sound id</returns>
        /// <summary>
        /// 播放某类音效, 先查表转化为音效资源, 并获取播放方式参数, 然后调用 AudioManager.Inst.PlaySound
        /// </summary>
        public int Play(string type)
        {
            // Two-step lookup: the type names a SoundInfo row whose res_id names the SoundRes row;
            // either miss logs and returns -1. Playback starts with no delay and loops when isLoop
            // is 1.
            DictSoundInfo.Model SoundInfoModel = DictDataManager.Instance.dictSoundInfo.GetModel(type);
            if (SoundInfoModel == null)
            {
                LogFact.Inst().LogWarning("error! play sound failed! cant find type=" + type + " in table SoundInfo!");
                return -1;
            }
            DictSoundRes.Model SoundResModel = DictDataManager.Instance.dictSoundRes.GetModel(SoundInfoModel.res_id);
            if (SoundResModel == null)
            {
                LogFact.Inst().LogWarning("error! play sound failed! cant find id=" + SoundInfoModel.res_id + " in table SoundRes");
                return -1;
            }

            return AudioManager.Inst.PlaySound(SoundResModel.url, VolumeProc(SoundResModel.volume), 0, SoundResModel.isLoop == 1);
        }

        /// <summary>
        /// Same lookup as Play(string), but hands off to PlaySoundBlock.
        /// </summary>
        public int PlayBlock(string type)
        {
            DictSoundInfo.Model SoundInfoModel = DictDataManager.Instance.dictSoundInfo.GetModel(type);
            if (SoundInfoModel == null)
            {
                LogFact.Inst().LogWarning("error! play sound failed! cant find type=" + type + " in table SoundInfo!");
                return -1;
            }
            DictSoundRes.Model SoundResModel = DictDataManager.Instance.dictSoundRes.GetModel(SoundInfoModel.res_id);
            if (SoundResModel == null)
            {
                LogFact.Inst().LogWarning("error! play sound failed! cant find id=" + SoundInfoModel.res_id + " in table SoundRes");
                return -1;
            }

            return AudioManager.Inst.PlaySoundBlock(SoundResModel.url, VolumeProc(SoundResModel.volume), 0, SoundResModel.isLoop == 1);
        }

        /// <summary>
        /// 播放某类音效, 先查表转化为音效资源, 并获取播放方式参数, 然后调用 AudioManager.Inst.PlaySound
        /// </summary>
        public int Play(int soundId, float volumeFactor = 1)
        {
            // Unlike the string overload, a missing row returns -1 without a warning.
            DictSoundRes.Model SoundResModel = DictDataManager.Instance.dictSoundRes.GetModel(soundId);
            if (SoundResModel == null)
                return -1;

            return AudioManager.Inst.PlaySound(SoundResModel.url, volumeFactor * VolumeProc(SoundResModel.volume), 0, SoundResModel.isLoop == 1);
        }

        /// <returns>sound id</returns>
        /// <summary>
        /// 随机播放某个武将喊话, 先查表转化为音效资源, 并获取播放方式参数, 然后调用 AudioManager.Inst.PlaySound
        /// </summary>
        public int PlayHeroSpeakAudio(int heroId, HeroSpeakSound soundType, float volumeFactor = 1)
        {
            // Picks one of the hero's configured sound ids uniformly: Random.Range with int bounds
            // excludes the upper bound, so indexes run 0 to Count-1.
            DictHeroSoundRes.Model HeroSoundResModel = DictDataManager.Instance.dictHeroSoundRes.GetModel_HeroId(heroId, soundType);
            if (HeroSoundResModel == null)
            {
                LogFact.Inst().LogWarning("error! fail to PlayHeroSpeakAudio(heroId =" + heroId + "," + soundType + ")");
                return -1;
            }

            int randomidx = UnityEngine.Random.Range(0, HeroSoundResModel.soundIds.Count - 0);
            int randomId = HeroSoundResModel.soundIds[randomidx];
            DictSoundRes.Model SoundResModel = DictDataManager.Instance.dictSoundRes.GetModel(randomId);
            if (SoundResModel == null)
                return -1;

            return AudioManager.Inst.PlaySound(SoundResModel.url, volumeFactor * VolumeProc(SoundResModel.volume), 0, SoundResModel.isLoop == 1);
        }
        /// <returns>list of sound id</returns>
        /// <summary>
        /// 播放某个技能相关的所有音效, 先查表转化为音效资源, 并获取播放方式参数, 然后调用 AudioManager.Inst.PlaySound
        /// </summary>
        public List<int> PlaySkillAudio(int skillId, float volumeFactor = 1)
        {
            List<int> soundIdList = new List<int>();

            // Every row for the skill plays with its own DelayTime; rows whose sound is missing
            // are logged and skipped. The returned list holds each distinct id once and can be
            // empty.
            List<DictSkillSound.Model> SkillSoundModelList = DictDataManager.Instance.dictSkillSound.GetModelBySkillId(skillId);
            for (int i = 0; i < SkillSoundModelList.Count; i++)
            {
                DictSoundRes.Model SoundResModel = DictDataManager.Instance.dictSoundRes.GetModel(SkillSoundModelList[i].soundID);
                if (SoundResModel == null)
                {
                    LogFact.Inst().LogWarning("error! fail to PlaySkillAudio, cant get soundId=" + SkillSoundModelList[i].soundID + " in table SkillSound!");
                    continue;
                }
                int soundId = AudioManager.Inst.PlaySound(SoundResModel.url, volumeFactor * VolumeProc(SoundResModel.volume), (float)SkillSoundModelList[i].DelayTime, SoundResModel.isLoop == 1);
                if (!soundIdList.Contains(soundId))
                    soundIdList.Add(soundId);
            }
            return soundIdList;
        }

        /// <param name="audioIdList">说话中断时需要中断的音效id列表</param>
        /// <summary>
        /// 根据音效id列表, 停止播放这些音效
        /// </summary>
        public void StopSkillAudio(List<int> audioIdList)
        {
            // Pairs with PlaySkillAudio, stopping each id it returned.
            foreach (int audioId in audioIdList)
            {
                AudioManager.Inst.StopSound(audioId);
            }
        }

        /// <summary>
        /// 播放全局bgm, 先查表转化为音效资源, 并获取播放方式参数, 然后调用 AudioManager.Inst.PlayBGM
        /// </summary>
        public void PlayBGM(int soundId)
        {
            DictSoundRes.Model SoundResModel = DictDataManager.Instance.dictSoundRes.GetModel(soundId);
            if (SoundResModel == null)
            {
                LogFact.Inst().LogWarning("error! fail to GameAudioMgr.PlayBGM(soundId=" + soundId + ")");
                return;
            }
            // BGM always loops, whatever isLoop says.
            AudioManager.Inst.PlayBGM(SoundResModel.url, VolumeProc(SoundResModel.volume), true);
        }

        private float VolumeProc(double origVolume)
        {
            // A table volume of 0 means full volume 1; anything else is cast as is. Example: table
            // 0.5 with volumeFactor 0.8 plays at 0.4, and table 0 with the same factor at 0.8.
            return origVolume == 0 ? 1 : (float)origVolume;
        }
	}
}
