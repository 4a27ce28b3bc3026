/*
 * Plays one looping background track and any number of short sounds through a lazily created
 * singleton whose AudioSources hang under a root object kept across scene loads. Clips load by
 * name under "Audio/" through the audio loader and are renamed to that name, so they can later be
 * unloaded by it. The background track fades out before a new one starts, and a stop callback
 * chains the next load after the fade. Short sounds borrow "Common" sources from a pool that only
 * grows; each play gets a new id, and a source is lent out again once StopSound,
 * UnloadIfNotPlaying or the sweep in OrderUpdate has cleared its clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel
{
    public class AudioManager
    {
        private static AudioManager s_instance;

        public static AudioManager Inst
        {
            get
            {
                // The first access also runs Init, which creates the GameObjects and reads the
                // saved music and sound settings.
                if (s_instance == null)
                {
                    s_instance = new AudioManager();
                    s_instance.Init();
                }
                return s_instance;
            }
        }

        public static void Release()
        {
            // Only fades the background track out; the instance, its objects and the pooled
            // sources stay in place.
            if (s_instance != null)
            {
                s_instance.StopBGM();
            }
        }

        private void Destory()
        {
        }

        private GameObject m_audioGo;
        private GameObject m_commonAudio;
        private AudioSource m_bgSource;

        /// <summary>
        /// Name and volume of the last requested track, kept even while music is disabled, so
        /// enabling music later or a queued restart plays this track.
        /// </summary>
        private string m_bgName = string.Empty;
        private float m_bgVolume = 1f;
        /// <summary>
        /// True while SlowlyStop runs; it stops a second fade from starting.
        /// </summary>
        private bool m_isBgmStoping = false;
        /// <summary>
        /// Run once when the current fade ends, then cleared.
        /// </summary>
        private Void_Void m_stopEndCB = null;
        private int idx;
        private List<AudioSourceAttri> m_commonSources = new List<AudioSourceAttri>();
        /// <summary>
        /// Maps each sound id to the source that played it; a source keeps only its latest id here.
        /// </summary>
        private Dictionary<int, AudioSourceAttri> m_audioMap = new Dictionary<int, AudioSourceAttri>();
        /// <summary>
        /// Ids start at 1, so neither the -1 from a disabled PlaySound nor the 0 held by a fresh
        /// pool entry ever matches a key.
        /// </summary>
        private int m_audioIdx = 1;

        private bool m_bgmEnable = true;
        private bool m_soundEnable = true;

        public void Init()
        {
            m_bgmEnable = BaseSetDataManager.Instance.IsOpenMusic;
            m_soundEnable = BaseSetDataManager.Instance.IsOpenSoundEffect;

            m_audioGo = new GameObject();
            // Keeping the root across scene loads also keeps every child source and its playing
            // clip alive.
            GameObject.DontDestroyOnLoad(m_audioGo);
            m_audioGo.name = "AudioGo";

            // bgm
            var bgGo = new GameObject();
            m_bgSource = bgGo.AddComponent<AudioSource>();
            bgGo.name = "BGM";
            UITools.AddChild(bgGo, m_audioGo);
        }

        private string GetPath(string fileName)
        {
            return "Audio/" + fileName;
        }

        public void PlayBGM(string fileName, float volume = 1, bool loop = true)
        {
            m_bgName = fileName;
            m_bgVolume = volume;
            // With music disabled the track is only recorded; SetBGMEnable(true) starts it later.
            if (m_bgmEnable == false)
                return;

            // A playing track is faded out first and the new one loads when the fade ends;
            // otherwise loading starts at once.
            if (m_bgSource != null && m_bgSource.isPlaying)
            {
                StopBGM(RealPlayBGM);
            }
            else
            {
                // load bgm
                RealPlayBGM();
            }
        }

        // The battle scripts name a track by its loader path ("Audio/" plus the file name).
        public void PlayBGMWithPath(string path)
        {
            PlayBGM(path.Substring(path.LastIndexOf('/') + 1));
        }

        public void StopBGM(Void_Void endCB = null)
        {
            // The callback is replaced even while a fade runs, so that fade calls the latest one;
            // e.g. PlayBGM("a") then PlayBGM("b") during one fade leads to a single load, of "b".
            m_stopEndCB = endCB;
            if (m_isBgmStoping)
                return;
            RunCoroutine.Run(SlowlyStop());
        }

        private void RealPlayBGM()
        {
            LoadAudioAsync(m_bgName, (str, obj) =>
            {
                AudioClip clip = obj as AudioClip;
                if (m_bgSource == null)
                {
                    LogFact.Inst().LogError("error! faild to RealPlayBGM(m_bgName=" + m_bgName + "), m_bgSource is null!");
                    return;
                }
                if (clip != null)
                {
                    // The old clip is unloaded only when it is a different track; replaying the
                    // same name keeps the loaded clip.
                    if (m_bgSource.clip && m_bgSource.clip.name != m_bgName)
                        UnloadAudio(m_bgSource.clip.name);
                    // str is the name without the "Audio/" prefix, as passed back by
                    // LoadAudioAsync; the comparison above and UnloadAudio rely on this name.
                    clip.name = str;
                    if (m_bgSource == null)
                    {
                        LogFact.Inst().LogError("m_bgSource is null,but you are still using it.  clip=" + clip.name);
                        m_bgSource = new AudioSource();
                    }
                    m_bgSource.clip = clip;
                    // Looping is always on here, and the stored volume is reapplied, which also
                    // undoes the 0 left by a fade.
                    m_bgSource.loop = true;
                    m_bgSource.volume = m_bgVolume;
                    m_bgSource.Play();
                }
                else
                {
                    LogFact.Inst().LogWarning("error! faild to RealPlayBGM(m_bgName=" + m_bgName + "), cant load resource!");
                }
            });
        }

        private IEnumerator SlowlyStop()
        {
            // Lowers the volume by 0.5 per second, one step per frame; from 1 the fade takes about
            // 2 seconds, from 0.4 about 0.8 seconds.
            float speed = -0.5f;
            m_isBgmStoping = true;
            while (true)
            {
                float volume = m_bgSource.volume + Time.deltaTime * speed;
                if (volume <= 0)
                {
                    m_bgSource.volume = 0;
                    m_bgSource.Stop();
                    break;
                }

                m_bgSource.volume = volume;
                yield return 1;
            }
            m_isBgmStoping = false;
            // The flag is cleared before the callback runs, so a later StopBGM can start a new
            // fade.
            if (m_stopEndCB != null)
            {
                m_stopEndCB();
                m_stopEndCB = null;
            }
        }

        public int PlaySound(string fileName, float volume = 1, float delay = 0, bool loop = false)
        {
            if (m_soundEnable == false)
                return -1;
            var attri = GetCommmonSource();
            attri.m_audioName = fileName;
            // The reused source loses its previous id, so that earlier sound can no longer be
            // stopped or queried; e.g. a source that played id 3 is filed under id 7 from now on.
            if (m_audioMap.ContainsKey(attri.m_curAudioId))
                m_audioMap.Remove(attri.m_curAudioId);
            attri.m_curAudioId = m_audioIdx++;
            // loading stops GetCommmonSource from lending this source again while its clip is
            // still null during the load.
            attri.loading = true;
            m_audioMap.Add(attri.m_curAudioId, attri);

            LoadAudioAsync(fileName, (str, obj) =>
            {
                AudioClip clip = obj as AudioClip;
                if (clip != null)
                {
                    clip.name = fileName;
                    attri.m_source.clip = clip;
                    attri.m_source.loop = loop;
                    attri.m_source.volume = volume;
                    attri.loading = false;
                    attri.m_source.PlayDelayed(delay);
                }
                else
                {
                    LogFact.Inst().LogWarning("error! faild to PlaySound(fileName=" + fileName + "), cant load resource!");
                }
            });
            // The id is returned before the clip has loaded, so IsPlaying is false for it until
            // the clip arrives.
            return attri.m_curAudioId;
        }

        public int PlaySoundBlock(string fileName, float volume = 1, float delay = 0, bool loop = false)
        {
            if (m_soundEnable == false)
                return -1;
            var attri = GetCommmonSource();
            attri.m_audioName = fileName;
            if (m_audioMap.ContainsKey(attri.m_curAudioId))
                m_audioMap.Remove(attri.m_curAudioId);
            attri.m_curAudioId = m_audioIdx++;
            attri.loading = true;
            m_audioMap.Add(attri.m_curAudioId, attri);
            // Same bookkeeping as PlaySound, but the clip loads synchronously, so playback is set
            // up or has failed before this returns.
            var clip = LoadAudio(fileName);
            if (clip != null)
            {
                clip.name = fileName;
                attri.m_source.clip = clip;
                attri.m_source.loop = loop;
                attri.m_source.volume = volume;
                attri.loading = false;
                if (attri.m_source.isPlaying)
                {
                    attri.m_source.Stop();
                }
                attri.m_source.PlayDelayed(delay);
            }
            else
            {
                LogFact.Inst().LogWarning("error! faild to PlaySound(fileName=" + fileName + "), cant load resource!");
            }
            return attri.m_curAudioId;
        }

        public void StopSound(int audioId)
        {
            // Unknown ids are ignored. Only a playing source is stopped, its clip unloaded by name
            // and cleared so the source can be lent out again; a sound still loading is not
            // playing, so it is left alone and starts when its clip arrives.
            if (m_audioMap.ContainsKey(audioId))
            {
                var attri = m_audioMap[audioId];
                if (attri.m_source.isPlaying)
                {
                    attri.m_source.Stop();
                    if (attri.m_source.clip)
                    {
                        UnloadAudio(attri.m_source.clip.name);
                        attri.m_source.clip = null;
                    }
                }
            }
        }

        public bool IsPlaying(int audioId)
        {
            // False for unknown ids and for ids whose source has since been reused.
            if (m_audioMap.ContainsKey(audioId))
            {
                var attri = m_audioMap[audioId];
                return attri.m_source.isPlaying;
            }
            return false;
        }

        private AudioSourceAttri GetCommmonSource()
        {
            foreach (var attri in m_commonSources)
            {
                // A source is free when it holds no clip and is not waiting for one.
                if (attri.m_source.clip == null && !attri.loading)
                {
                    return attri;
                }
            }

            // With no free source, a new child source is added, so the pool grows to the largest
            // number of sounds held at once.
            var audioGo = new GameObject();
            audioGo.name = "Common";
            UITools.AddChild(audioGo, m_audioGo);
            AudioSource audioSource = audioGo.AddComponent<AudioSource>();
            AudioSourceAttri newAttri = new AudioSourceAttri();
            newAttri.m_source = audioSource;
            newAttri.loading = false;
            m_commonSources.Add(newAttri);
            return newAttri;
        }

        public void UnloadIfNotPlaying(string fileName)
        {
            // First pass: leave everything loaded if any source with this name is still playing.
            foreach (var attri in m_commonSources)
            {
                if (attri.m_audioName == fileName)
                {
                    if (attri.m_source.isPlaying)
                    {
                        return;
                    }
                }
            }

            // Second pass: detach the clip from every source that last used this name, then unload
            // it once; m_audioName itself stays set.
            foreach (var attri in m_commonSources)
            {
                if (attri.m_audioName == fileName)
                {
                    attri.m_source.clip = null;
                }
            }

            UnloadAudio(fileName);
        }

        public bool IsBGMEnable()
        {
            return m_bgmEnable;
        }
        public void SetBGMEnable(bool enable)
        {
            if (m_bgmEnable == enable)
                return;
            m_bgmEnable = enable;
            // Disabling fades the track out; enabling replays the stored track, waiting for a
            // running fade to finish first.
            if (m_bgmEnable == false)
            {
                StopBGM();
            }
            else
            {
                if (m_isBgmStoping)
                    StopBGM(RealPlayBGM);
                else
                    RealPlayBGM();
            }
        }
        public void SetSoundEnable(bool enable)
        {
            if (m_soundEnable == enable)
                return;
            // Only gates new PlaySound and PlaySoundBlock calls; sounds already playing go on.
            m_soundEnable = enable;
        }
        public bool GetSoundEnable()
        {
            return m_soundEnable;
        }

        float timeCounter = 0;
        public void OrderUpdate(float deltaTime)
        {
            timeCounter += deltaTime;
            // Sweeps after more than 5 seconds of summed deltas; with 0.1-second deltas the 51st
            // call reaches 5.1 and triggers it, then the count restarts at 0.
            if (timeCounter > 5)
            {
                timeCounter = 0;
                for (int i = 0; i < m_commonSources.Count; i++)
                {
                    AudioSourceAttri attri = m_commonSources[i];
                    // Idle sources drop and unload their clip, which frees them for
                    // GetCommmonSource; the BGM source is not in this list and is never swept.
                    if (!attri.m_source.isPlaying)
                    {
                        if (attri.m_source.clip != null)
                        {
                            UnloadAudio(attri.m_source.clip.name);
                            attri.m_source.clip = null;
                        }
                    }
                }
            }
        }

        private AudioClip LoadAudio(string fileName)
        {
            AudioClip res = AssetLoaderManager.Instance.audioLoader.LoadBlock(GetPath(fileName));
            return res;
        }

        private void LoadAudioAsync(string fileName, Void_Str_Obj callback)
        {
            AssetLoaderManager.Instance.audioLoader.LoadAsync(GetPath(fileName), (asset) =>
            {
                if (callback != null)
                {
                    // Passes back the name without the prefix, not the loader path.
                    callback(fileName, asset);
                }
            });
        }

        private void UnloadAudio(string fileName)
        {
            // Uses the same "Audio/" path as loading, so clips unload by the name set on them.
            AssetLoaderManager.Instance.audioLoader.Unload(GetPath(fileName));
        }
    }
}
