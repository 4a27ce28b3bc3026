/*
 * Loads the scene_safe_area.txt table into an in-memory lookup of safe-area rows keyed by their
 * first column, and offers lookups by that key or by scene. Load builds the path and hands DoParse
 * to a DictFileReader. DoParse fills m_dict from the reader's rows and then reports the file name
 * through the stored callback. Both lookups read m_dict, so they give results only after DoParse
 * has run, and per-scene lists are built on first request and kept in m_sceneSafeAreaDict.
 */
using System.Collections.Generic;
using UnityEngine;

public class DictSceneSafeArea
{
    /// <summary>
    /// Keyed by sence_safe_area_id; null until DoParse runs, then replaced with a fresh dictionary
    /// by each parse.
    /// </summary>
    private Dictionary<int,DictSceneSafeArea.Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    // senceId - List<DictSceneSafeArea.Model>
    private Dictionary<int,List<DictSceneSafeArea.Model>> m_sceneSafeAreaDict;

    public DictSceneSafeArea() {
    }

    public Dictionary<int,DictSceneSafeArea.Model> Dict {
        get {
            return m_dict;
        }
    }

    /// <summary>
    /// Returns null in two cases: the table is not parsed yet, which is logged as an error, or the
    /// id is absent, which is silent.
    /// </summary>
    public DictSceneSafeArea.Model GetModel(int sence_safe_area_id)
    {
        if(m_dict == null)
        {
            Debug.LogError("DictSceneSafeArea m_dict Is Null");
            return null;
        }
        if(m_dict.ContainsKey(sence_safe_area_id))
        {
            return m_dict[sence_safe_area_id];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// A slash is added only when missing, so "Dict" and "Dict/" both give
    /// "Dict/scene_safe_area.txt"; the reader is not kept, and DoParse receives it through its
    /// callback.
    /// </summary>
    public void Load(string path,DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string tmpPath = path;
        if(!tmpPath.EndsWith("/")){
            tmpPath += "/";
        }
        tmpPath += GetFileName();

        DictFileReader fileReader = new DictFileReader(tmpPath,new DictFileReader.LoadFinishedCallBack(DoParse));
    }

    public string GetFileName()
    {
        return "scene_safe_area.txt";
    }

    /// <summary>
    /// Rows are read by position, so each must have at least nine columns (0 to 8); the loop ends
    /// at the first null or empty row.
    /// </summary>
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int,DictSceneSafeArea.Model>();
        while(true)
        {
            string[] strArray = fileReader.ReadRow();
            if(strArray == null || strArray.Length == 0)
                break;
            DictSceneSafeArea.Model model = new DictSceneSafeArea.Model();
            model.sence_safe_area_id = DictTypeConvert.ParseInt(strArray[0]);
            model.sence_id = DictTypeConvert.ParseInt(strArray[1]);
            model.campType = DictTypeConvert.ParseInt(strArray[2]);
            model.position_id = DictTypeConvert.ParseInt(strArray[3]);
            model.areaType = DictTypeConvert.ParseInt(strArray[4]);
            model.radiu = DictTypeConvert.ParseDouble(strArray[5]);
            model.width = DictTypeConvert.ParseDouble(strArray[6]);
            model.length = DictTypeConvert.ParseDouble(strArray[7]);
            model.effect_Res = DictTypeConvert.ParseString(strArray[8]);
            // On a repeated id the first row stays and the later one is only logged.
            if(!m_dict.ContainsKey(model.sence_safe_area_id))
            {
                m_dict.Add(model.sence_safe_area_id,model);
            }
            else{
                Debug.LogError("DictSceneSafeArea Parse:Same Key = " + model.sence_safe_area_id);
            }

        }
        if(m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }

    }

    /// <summary>
    /// Needs a parsed table because it walks Dict. With rows whose sence_id is 5, 5 and 7, asking
    /// for 5 scans once, caches and returns those two rows, and later calls return that same list;
    /// a scene with no rows gets an empty list, which is cached too.
    /// </summary>
    public List<DictSceneSafeArea.Model> GetModelBySceneId(int sceneId)
    {
        if(null == m_sceneSafeAreaDict)
        {
            m_sceneSafeAreaDict = new Dictionary<int, List<Model>>();
        }

        if(m_sceneSafeAreaDict.ContainsKey(sceneId))
        {
            return m_sceneSafeAreaDict[sceneId];
        }
        else
        {
            List<Model> tmpList = new List<Model>();
            foreach (var item in Dict.Values)
            {
                if(item.sence_id == sceneId)
                {
                    tmpList.Add(item);
                }
            }
            m_sceneSafeAreaDict.Add(sceneId,tmpList);
            return tmpList;
        }
    }


    [System.Serializable]
    public class Model{
        public int sence_safe_area_id;
        public int sence_id;
        public int campType;
        public int position_id;
        public int areaType;
        public double radiu;
        public double width;
        public double length;
        public string effect_Res;

        public virtual DictSceneSafeArea.Model Clone()
        {
            return base.MemberwiseClone () as DictSceneSafeArea.Model;
        }
    }
}
