/*
 * Reads fuben_chapter_box_reward.txt into a dictionary of reward rows keyed by id. Each row names
 * a chapter box, a class id, an object id and an amount. Load passes DoParse to a DictFileReader,
 * and DoParse fills m_dict and calls the callback saved by Load with the file name. GetList groups
 * the rows by chapterBoxId on demand, so one box can list several rewards.
 */
using System;
using System.Collections.Generic;

public class DictFubenChapterBoxReward 
{
    private Dictionary<int, Model> m_dict;
    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;


    public Dictionary<int, Model> Dict
    {
        get{ return m_dict; }
    }
     
    /// <summary>
    /// Returns null both for an unparsed table, which logs an error, and for a missing id.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            UnityEngine.Debug.LogError("DictFubenChapterBoxReward m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        return null;
    }

    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        if (!path.EndsWith("/"))
        {
            path += "/";
        }
        path += GetFileName();

        DictFileReader reader = new DictFileReader(path, DoParse);
    }

    public string GetFileName()
    {
        return "fuben_chapter_box_reward.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        // The dictionary is rebuilt per parse. Each row needs five columns, and a null or empty
        // row ends reading.
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] rowArr = fileReader.ReadRow();
            if (rowArr == null || rowArr.Length == 0)
            {
                break;
            }
            {
                Model model = new Model();
				model.id = DictTypeConvert.ParseInt(rowArr[0]);
				model.chapterBoxId = DictTypeConvert.ParseInt(rowArr[1]);
				model.classId = DictTypeConvert.ParseInt(rowArr[2]);
				model.objId = DictTypeConvert.ParseInt(rowArr[3]);
				model.valNum = DictTypeConvert.ParseInt(rowArr[4]);
                // When an id repeats, the first row is kept and the duplicate is only logged.
                if (!m_dict.ContainsKey(model.id))
                {
                    m_dict.Add(model.id, model);
                }
                else
                {
                    UnityEngine.Debug.LogError("DictFubenChapterBoxReward Parse:Same Key = " + model.id);
                }
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
    
    private Dictionary<int, List<Model>> m_boxId_dict;
    /// <summary>
    /// Scans Dict once per box id and caches the result, including empty lists, so later calls
    /// return the same list object. Rows keep Dict's enumeration order. Changes to m_dict after the
    /// first call for a box are not reflected in that box's list.
    /// </summary>
    public List<Model> GetList(int boxId)
    {
        if (m_boxId_dict == null)
        {
            m_boxId_dict = new Dictionary<int, List<Model>>();
        }
        int key = boxId;
        if (m_boxId_dict.ContainsKey(key))
        {
            return m_boxId_dict[key];
        }
        List<Model> temp_list = new List<Model>();
        foreach(Model model in Dict.Values)
        {
            if(model.chapterBoxId == boxId)
            {
                temp_list.Add(model);
            }
        }
        m_boxId_dict.Add(key, temp_list);
        return temp_list;
    }

    [Serializable]
    public class Model
    {
		public int id;
		public int chapterBoxId;
		public int classId;
		public int objId;
		public int valNum;
        
        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }
}
