/*
 * Loads initial_scene_camer.txt into an Id-keyed table of camera rotation and distance values, and
 * adds a second lookup by scene-or-copy id plus battle type. Load and DoParse fill m_dict with the
 * same path, row and callback steps as the other table loaders. GetModelByBattleType builds
 * m_intialScene_dict from Dict on its first call and answers later calls from it. The string key
 * joins the two numbers with a colon, so the lookup and the index must build it the same way.
 */
using System.Collections.Generic;
using UnityEngine;

public class DictInitialSceneCamer
{
    private Dictionary<int, Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    [System.Serializable]
    public class Model
    {
        public int Id; // Id,int,0,(1 , -1)
        public int sceneidOrcopyId; // 场景Id/副本Id,int,0,(1 , -1)
        public int battleType; // 战斗类型,int,0,(1 , -1)
        public double rotaionX; // 旋转角度X,double,0,(1 , -1)
        public double rotaionY; // 旋转角度Y,double,0,(1 , -1)
        public double rotaionZ; // 旋转角度Z,double,0,(1 , -1)
        public double distanceZ; // 距离Z,double,0,(1 , -1)

        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }

    public DictInitialSceneCamer()
    {
    }

    public Dictionary<int, Model> Dict
    {
        get { return m_dict; }
    }

    /// <summary>
    /// Returns null before loading or when the Id is absent.
    /// </summary>
    public Model GetModel(int Id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictInitialSceneCamer m_dict Is Null");
            return default(Model);
        }

        if (m_dict.ContainsKey(Id))
        {
            return m_dict[Id];
        }

        return default(Model);
    }


    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string filePath = path;
        // For example, "Data" becomes "Data/initial_scene_camer.txt", and a path ending in "/" is
        // left as it is.
        if (filePath.EndsWith("/") == false)
        {
            filePath = filePath + "/";
        }
        filePath += GetFileName();
        DictFileReader dictFileReader = new DictFileReader(filePath, DoParse);
    }

    public string GetFileName()
    {
        return "initial_scene_camer.txt";
    }

    void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();

        while (true)
        {
            string[] _cols = fileReader.ReadRow();
            // A null or empty row ends parsing.
            if (_cols == null || _cols.Length == 0)
            {
                break;
            }

            // Rows need seven columns. Columns 3 to 6 are parsed as double for the rotation and
            // distance fields.
            Model iModel = new Model();
            iModel.Id = DictTypeConvert.ParseInt(_cols[0]);
            iModel.sceneidOrcopyId = DictTypeConvert.ParseInt(_cols[1]);
            iModel.battleType = DictTypeConvert.ParseInt(_cols[2]);
            iModel.rotaionX = DictTypeConvert.ParseDouble(_cols[3]);
            iModel.rotaionY = DictTypeConvert.ParseDouble(_cols[4]);
            iModel.rotaionZ = DictTypeConvert.ParseDouble(_cols[5]);
            iModel.distanceZ = DictTypeConvert.ParseDouble(_cols[6]);
            // For a repeated Id the first row is kept and later rows are logged and dropped.
            if (!m_dict.ContainsKey(iModel.Id))
            {
                m_dict.Add(iModel.Id, iModel);
            }
            else
            {
                Debug.LogError("DictInitialSceneCamer Parse:Same Key = " + iModel.Id);
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

    /// <summary>
    /// Secondary index keyed "sceneId:battleType". It stays null until InitCache first runs.
    /// </summary>
    private Dictionary<string, Model> m_intialScene_dict;

    /// <summary>
    /// 根据战斗类型获得信息
    /// </summary>
    /// <param name="sceneIdOrCopyId">根据战斗类型 得到的场景id或者副本Id</param>
    /// <param name="battleType">战斗类型</param>
    /// <returns></returns>
    public Model GetModelByBattleType(int sceneIdOrCopyId, int battleType)
    {
        // Without a loaded table there is nothing to index. The error is logged only when Unity's
        // logger is enabled, and the method returns null either way.
        if (m_dict == null)
        {
            if (Debug.logger.logEnabled)
            {
                CysaVel.LogFact.Inst().LogError("DictInitialSceneCamer m_dict Is Null");
            }
            return default(Model);
        }

        // The index is built lazily on the first call and reused after that.
        if (m_intialScene_dict == null)
        {
            InitCache();
        }
        // For example, scene 1001 with battle type 2 gives the key "1001:2", which matches the
        // format InitCache writes.
        string key = sceneIdOrCopyId + ":" + battleType;
        if (m_intialScene_dict.ContainsKey(key))
        {
            return m_intialScene_dict[key];
        }
        return default(Model);
    }

    public void InitCache()
    {
        // Reads Dict, so DoParse must have run first; if InitCache is called directly on an
        // unloaded table, iterating the null Dict throws.
        m_intialScene_dict = new Dictionary<string, Model>();
        foreach (var item in Dict.Values)
        {
            //sceneId：battletype
            string key = item.sceneidOrcopyId + ":" + item.battleType;
            // When two rows share a scene and battle type, the one enumerated later replaces the
            // earlier one, so only one camera row per pair can be found here.
            if (!m_intialScene_dict.ContainsKey(key))
            {
                m_intialScene_dict.Add(key, item);
            }
            else
            {
                m_intialScene_dict[key] = item;
            }
        }
    }
}
