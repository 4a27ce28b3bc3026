/*
 * Keeps the player's client settings in Unity PlayerPrefs, under the string keys declared below,
 * behind a singleton that is created on first use. Three flags (battle effect, simple model, other
 * players' titles) are read once in Init and then served from fields. Every other property reads
 * PlayerPrefs again on each access. SaveBaseData writes any key and also refreshes the matching
 * cached field, so cached getters stay in step only when changes go through it. The MMO
 * model-count properties fall back to entries from a common config array when nothing has been
 * saved.
 */
using UnityEngine;
using CysaVel;
using System.Collections.Generic;

public class BaseSetDataManager
{
    private static BaseSetDataManager m_instance;
    public static BaseSetDataManager Instance
    {
        get
        {
            // The instance is built and then Init loads the cached flags, so the first caller
            // never sees default field values.
            if (m_instance == null)
            {
                m_instance = new BaseSetDataManager();
                m_instance.Init();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// After Release, the next Instance access builds a new object, and Init reads the three cached
    /// flags from PlayerPrefs again.
    /// </summary>
    public static void Release()
    {
        if (m_instance != null)
            m_instance.Destory();
        m_instance = null;
    }

    /// <summary>
    /// These literals are the stored PlayerPrefs keys, so changing a value makes settings saved
    /// under the old key unreachable.
    /// </summary>
    public const string Screen_Effect_Lv = "Screen_Effect_Lv";
    public const string Srceen_PeopleCount_Stage = "Srceen_PeopleCount_Stage";
    public const string Screen_PeopleCount_Low = "Screen_PeopleCount_Low";
    public const string Screen_PeopleCount_Medium = "Screen_PeopleCount_Medium";
    public const string Screen_PeopleCount_Heigh = "Screen_PeopleCount_Heigh";
    public const string Mmo_ModelCount_Low = "Mmo_ModelCount_Low";
    public const string Mmo_ModelCount_Medium = "Mmo_ModelCount_Medium";
    public const string Mmo_ModelCount_Heigh = "SMmo_ModelCount_Heigh";
    public const string Is_Open_Music = "Is_Open_Music";
    public const string Is_Open_SoundEffect = "Is_Open_SoundEffect";
    public const string Is_Accept_Friend = "Is_Accept_Friend";
    public const string Is_Show_OtherTitle = "Is_Show_OtherTitle";
    public const string GuoZhan_Fluency_Mode = "GuoZhan_Fluency_Mode";
    public const string Res_Max_CoLoadCount = "Res_Max_CoLoadCount";
    public const string Res_Unload_Check_Interval = "Res_Unload_Check_Interval";
    public const string Battle_Show_Effect = "Battle_Show_Effect";
    public const string Simple_Model = "Simple_Model";
    public const string Allow_Night_Push = "Allow_Night_Push";

    /// <summary>
    /// These defaults are replaced in Init; after that, only SaveBaseData changes them.
    /// </summary>
    bool isShowEffect = false;
    bool isSimpleModel = false;
    bool isShowTitle = true;

    private void Init()
    {
        // Only a stored 1 means true; any other number, or a missing key (default 0), gives false.
        isShowEffect = (PlayerPrefs.GetInt(Battle_Show_Effect, 0) == 1 ? true : false);
        isSimpleModel = (PlayerPrefs.GetInt(Simple_Model, 0) == 1 ? true : false);
        // The default here is 1, so titles are shown unless a non-1 value has been saved.
        isShowTitle = (PlayerPrefs.GetInt(Is_Show_OtherTitle, 1) == 1 ? true : false);
    }

    private void Destory()
    {

    }
    /// <summary>
    /// 场景特效等级{Low = 0,Medium = 1, Heigh = 2 }
    /// </summary>
    public int ScreenEffectLv
    {
        get
        {
            // Returns -1 when nothing has been saved, outside the 0–2 range in the summary, so
            // callers can tell that the value is unset.
            return PlayerPrefs.GetInt(Screen_Effect_Lv, -1);
        }
    }
    /// <summary>
    /// 场景上的人物对象文件数量级别
    /// </summary>
    public int SrceenPeopleCountStage
    {
        get
        {
            return PlayerPrefs.GetInt(Srceen_PeopleCount_Stage, -1);
        }
    }

    /// <summary>
    /// 场景上的人物对象文件数量：Low
    /// </summary>
    public int ScreenPeopleLow
    {
        get
        {
            return PlayerPrefs.GetInt(Screen_PeopleCount_Low, 0);
        }
    }


    public int ScreenPeopleMedium
    {
        get
        {
            return PlayerPrefs.GetInt(Screen_PeopleCount_Medium, 0);
        }
    }

    public int ScreenPeopleHeigh
    {
        get
        {
            return PlayerPrefs.GetInt(Screen_PeopleCount_Heigh, 0);
        }
    }
    /// <summary>
    /// MMO场景上的玩家数量：Low
    /// </summary>
    public int MmoShowModelLow
    {
        get
        {
            // The result is chosen in order: saved PlayerPrefs value, then config entry 0, then 5.
            // With config ["3","8","12"] and nothing saved, this returns 3; with 7 saved, it
            // returns 7. int.Parse throws on a non-numeric entry, and the config is read even when
            // a saved value exists.
            int low = 5;
            var configData = ConfigManager.Instance.DictConfigValueToArrayString(DictCommonConfigEnum.MmoShowMaxModelCount);
            if (configData.LongLength > 0)
            {
                low = int.Parse(configData[0]); 
            }
            return PlayerPrefs.GetInt(Mmo_ModelCount_Low, low);
        }
    }
    public int MmoShowModelMedium
    {
        get
        {
            int medium = 10;
            var configData = ConfigManager.Instance.DictConfigValueToArrayString(DictCommonConfigEnum.MmoShowMaxModelCount);
            // The config array needs at least two entries for index 1 to be used; otherwise 10 is
            // the fallback.
            if (configData.LongLength > 1)
            {
                medium = int.Parse(configData[1]);
            }

            return PlayerPrefs.GetInt(Mmo_ModelCount_Medium, medium);
        }
    }
    public int MmoShowModelHeigh
    {
        get
        {
            // Without a third config entry, the fallback is 10, the same as for medium.
            int heigh = 10;
            var configData = ConfigManager.Instance.DictConfigValueToArrayString(DictCommonConfigEnum.MmoShowMaxModelCount);
            if (configData.LongLength > 2)
            {
                heigh = int.Parse(configData[2]);
            }

            return PlayerPrefs.GetInt(Mmo_ModelCount_Heigh, heigh);
        }
    }
    /// <summary>
    /// 音乐播放开关
    /// </summary>
    public bool IsOpenMusic
    {
        get
        {
            return (PlayerPrefs.GetInt(Is_Open_Music, 1) == 1 ? true : false);
        }
    }
    /// <summary>
    /// 音效开关
    /// </summary>
    public bool IsOpenSoundEffect
    {
        get
        {
            return (PlayerPrefs.GetInt(Is_Open_SoundEffect, 1) == 1 ? true : false);
        }
    }
    /// <summary>
    /// 允许添加好友
    /// </summary>
    public bool IsOpenAcceptFriend
    {
        get
        {
            return (PlayerPrefs.GetInt(Is_Accept_Friend, 1) == 1 ? true : false);
        }
    }
    /// <summary>
    /// 显示他人称号
    /// </summary>
    public bool IsShowOtherTitle
    {
        get
        {
       
            // Returns the cached field, so a direct PlayerPrefs.SetInt on this key is not seen
            // until the instance is released and rebuilt.
            return isShowTitle;
        }
    }
    /// <summary>
    /// 是否开启国战流畅模式
    /// </summary>
    public bool IsGuoZhanFluencyMode
    {
        get
        {

            return (PlayerPrefs.GetInt(GuoZhan_Fluency_Mode, 0) == 1 ? true : false);
        }
    }
    //-------战斗数据
    public bool IsNotShowBattleEffect
    {
        get
        {
            // Returns the cached Battle_Show_Effect flag, which is true when the stored value is
            // 1.
            return isShowEffect;
        }
    }
    public bool IsOpenSimpleModel
    {
        get
        {
            return isSimpleModel;
        }
    }
    /// <summary>
    /// 夜间推送
    /// </summary>
    public bool AllowNightPush
    {
        get
        {
            // The preference is read only for the _HG language type, defaulting to allowed; every
            // other language returns false whatever is stored.
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
            {
                return (PlayerPrefs.GetInt(Allow_Night_Push, 1) == 1 ? true : false);
            }
            else
                return false;
        }
    }
    public int ResMaxCoLoadCount
    {
        get
        {
            // Defaults to 1 when nothing has been saved.
            return PlayerPrefs.GetInt(Res_Max_CoLoadCount, 1);
        }
    }
    /// <summary>
    /// 资源缓存检测
    /// </summary>
    public int ResUnloadCheckInterval
    {
        get
        {
            // Defaults to 60 when nothing has been saved.
            return PlayerPrefs.GetInt(Res_Unload_Check_Interval, 60);
        }
    }


    /// <summary>
    /// This static map sends each of the three cached keys to a switch case. It is built on the
    /// first save and kept across Release.
    /// </summary>
    private static Dictionary<string, int> basicSettingType;

    public void SaveBaseData(string key, int value)
    {
        // The value is persisted for every key, including keys that have no cached field.
        PlayerPrefs.SetInt(key, value);
        if (basicSettingType == null)
        {
            basicSettingType = new Dictionary<string, int>(3);
            basicSettingType.Add(Battle_Show_Effect, 0);
            basicSettingType.Add(Simple_Model, 1);
            basicSettingType.Add(Is_Show_OtherTitle, 2);
        }
        int type = 0;
        // The null check keeps TryGetValue from throwing on a null key. Keys not in the map are
        // only written to PlayerPrefs.
        if(key != null && basicSettingType.TryGetValue(key, out type))
        {
            switch (type)
            {
                case 0:
                    isShowEffect = (value == 1 ? true : false);
                    break;
                case 1:
                    isSimpleModel = (value == 1 ? true : false);
                    break;
                case 2:
                    isShowTitle = (value == 1 ? true : false);
                    break;
            }
        }
    }
}
