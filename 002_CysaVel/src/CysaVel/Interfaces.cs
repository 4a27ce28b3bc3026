/*
 * Interface contracts for the client's services: logging, module lifecycle, resource loading,
 * timers, hero equipment, story playback and performance levels. They wire up through the callback
 * delegates: resources report back through Void_Str_Obj and Void_Void, and timers through
 * Void_String. Performance components register with IPerfMgr, which pushes levels to them through
 * IPerfComp.
 */
using UnityEngine;
using Battle;
using System;

namespace CysaVel
{
    #region 日志
    /// <summary>
    /// Logger contract with level, output and send controls; Assert returns a bool so callers can
    /// branch on the checked condition.
    /// </summary>
    public interface ILogger
    {
        bool canSendLogFile { get; set; }

        ELogLevel logLevel { get; }

        void Start();

        void Shutdown();

        bool Assert(bool flag, string logMsg = "");

        void LogMsg(string msg);

        void LogWarning(string warning);

        void LogError(string error);

        void LogException(Exception ex);

        /// <summary>
        /// When called without arguments, these three setters pass 7, 15 and 3 respectively.
        /// </summary>
        void SetLogMedia(int media = 7);

        void SetLogLevel(int level = 15);

        void SetLogContent(int content = 3);

        void SendLogFile();

        void SetDumpLastTimeNow();

        void DumpLastTimeInterval(string msg);
    }

    /// <summary>
    /// Because the container is itself an ILogger, callers can log through it as if it were a
    /// single logger while other loggers are added with Register.
    /// </summary>
    public interface ILoggerContainer : ILogger
    {
        void Register(ILogger logger);
    }
    #endregion

    #region 模块接口
    /// <summary>
    /// Lifecycle every logic module implements; the pause and focus hooks take the same bool as
    /// Unity's OnApplicationPause and OnApplicationFocus messages.
    /// </summary>
    public interface ILogic
    {
        void Start();

        void Update();

        void Shutdown();

        void ReStart();

        void OnApplicationPause(bool pause);

        void OnApplicationFocus(bool focus);
    }

    /// <summary>
    /// Resources are queued with AddRes, each with an optional Void_Str_Obj callback and bundle
    /// name, and StartLoad takes a Void_Void for when loading is done.
    /// </summary>
    public interface IResLoadMgr
    {
        void Start();
        void ShutDown();

        /// <summary>
        /// 添加需要加载的资源
        /// </summary>
        void AddRes(ELoaderType type, string res, Void_Str_Obj userCB = null, string bundleName = "");

        void StartLoad(Void_Void loadDoneCB = null);
    }

    /// <summary>
    /// Timers are addressed by the int id that Create or CreateAndStart returns; every other member
    /// takes that id. Create alone leaves the timer for a later Start call.
    /// </summary>
    public interface ITimer
    {
        int Create(int aInterval, Void_String aCb, bool abNeedLoop = false, bool useUnityTime = false, bool autoDestruct = true);

        int CreateAndStart(int aInterval, Void_String aCbfunc, bool abNeedLoop = false, bool useUnityTime = false, bool autoDestruct = true);

        void Start(int aId);

        void Stop(int aId);

        void Remove(int aId);

        void SetUserData(int aId, string data);

        string GetUserData(int aId);

        bool IsRunning(int aId);

        void Shutdown();

        void Init();

        /// <summary>
        /// Turns an int time value into a DateTime.
        /// </summary>
        System.DateTime GetCurrServerTime(int time);

        long GetTimePassed(int aId);
    }

    /// <summary>
    /// Builds hero models and swaps their equipment: BatchChangeEquip takes one equipment change
    /// per call, and StartBatchChange takes the async flag and an optional finish callback.
    /// </summary>
    public interface EquipChanger
    {
        void BatchChangeEquip(GameObject heroModel, int equipId, int aEquipResId, EEquipType aType, float scale = 1, bool showWeaponEffect = true);
        void StartBatchChange(bool asyncLoad = false, Void_Void finCb = null);
        /// <summary>
        /// One overload takes a Hero with effect and finish options; the other takes only a hero id
        /// and a parent.
        /// </summary>
        GameObject CreateHeroActor(Hero hero, GameObject parent, bool showWeaponEffect = true, Void_Void finCb = null);
        GameObject CreateHeroActor(int heroId, GameObject parent);
        void CreateEffectOnHero(GameObject heroModel, string effectName, EBodyEffectModule module, HangPointType boneType, bool showEffect = true);
        /// <summary>
        /// 仅支持一次性隐藏一件装备，防止通过EBodyPart.NONE批量异常隐藏其他装备影响表演效果
        /// </summary>
        void Hide(GameObject actorGo, EEquipType type);
        /// <summary>
        /// 仅支持一次性显示一件装备，防止通过EBodyPart.NONE批量异常显示其他装备影响表演效果
        /// </summary>
        void Show(GameObject actorGo, EEquipType type);
        void Unload(GameObject heroModel);
    }
    #endregion

    #region Story模块接口
    public interface IStoryMgr
    {
        void PreloadRes(string story_name);

        void Start(string story_name);

        void ShutDown();

        void Pause();

        void Resume();

        void Stop();

        void UnLoadAllStoryBundle();

        bool IsStoryPlaying();

        /// <summary>
        /// Plays a single dialog by id and reports completion through onDlgFinCB.
        /// </summary>
        void PlayDialog(int dialog_id, Void_Void onDlgFinCB);

        void ReSetStoryPlay();
    }

    public interface IStoryPlayer
    {
        void Start();

        void ShutDown();

        /// <summary>
        /// roleArrangeCB receives the StoryMonoHandler, and playFinCB runs when playback finishes.
        /// </summary>
        void PlayStory(string storyRes, Void_StoryMono roleArrangeCB, Void_Void playFinCB);

        void Pause();

        void Resume();

        void Stop();

        bool IsPlaying();

        void SetPlayerGo(GameObject go);

        void Clear();
    }
    #endregion

    #region PerfMgr
    /// <summary>
    /// Components registered through IPerfMgr.RegisterComp receive the chosen level through
    /// SetPerfLv.
    /// </summary>
    public interface IPerfComp
    {
        void SetPerfLv(EPerfLv lv);
    }
    public interface IPerfMgr
    {
        // 监听画质变化事件
        void OnLvChange(Void_Void cb, bool register);

        void Start();

        void ShutDown();

        void AutoPerfLv();

        /// <summary>
        /// A level change carries an EPriority; SaveOption takes the same pair.
        /// </summary>
        void SetPerfLv(EPerfLv lv, EPriority prior);

        EPerfLv DetectDevice();

        EPerfLv GetPerfLv();

        void RegisterComp(IPerfComp comp);

        void UnRegisterComp(IPerfComp comp);

        EPerfLv LoadOption();

        void SaveOption(EPerfLv lv, EPriority prior);

        /// <summary>
        /// This method and PerfLvToQuality convert between an int quality value and EPerfLv.
        /// </summary>
        EPerfLv QualityToPerfLv(int quality);

        int PerfLvToQuality(EPerfLv lv);
    }
    #endregion
}
