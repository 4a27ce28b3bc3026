/*
 * Reads fuben_chapter.txt into a dictionary of chapters keyed by chapterId. Each chapter has a
 * class, a display order, art ids, a list of prerequisite task ids, a level requirement and a
 * previous copy id. Load passes DoParse to a DictFileReader, and DoParse fills m_dict before
 * firing the callback saved by Load. GetOrderFubenChapter then builds, for each chapter class, a
 * map from orderId to chapterId and keeps it for later calls.
 */
using System;
using System.Collections.Generic;

public class DictFubenChapter 
{
    private Dictionary<int, Model> m_dict;
    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;


    public Dictionary<int, Model> Dict
    {
        get{ return m_dict; }
    }
     
    /// <summary>
    /// Returns null both for an unparsed table, which logs an error, and for an unknown chapter id.
    /// </summary>
    public Model GetModel(int chapterId)
    {
        if (m_dict == null)
        {
            UnityEngine.Debug.LogError("DictFubenChapter m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(chapterId))
        {
            return m_dict[chapterId];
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
        return "fuben_chapter.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        // The dictionary is replaced on each parse. Rows need at least ten columns, and the first
        // null or empty row ends the loop.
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
				model.chapterId = DictTypeConvert.ParseInt(rowArr[0]);
				model.fubenClassId = DictTypeConvert.ParseInt(rowArr[1]);
				model.chapterName = DictTypeConvert.ParseTextString(rowArr[2], null);
				model.orderId = DictTypeConvert.ParseInt(rowArr[3]);
				model.backgroundId = DictTypeConvert.ParseInt(rowArr[4]);
				model.reelId = DictTypeConvert.ParseInt(rowArr[5]);
				model.nameId = DictTypeConvert.ParseInt(rowArr[6]);
				model.preTaskIdsLimit = DictTypeConvert.ParseArrayInt(rowArr[7]);
				model.playerLevelLimit = DictTypeConvert.ParseInt(rowArr[8]);
				model.preCopyIdLimit = DictTypeConvert.ParseInt(rowArr[9]);
                // Rows that repeat a chapterId are logged and skipped, so the first one wins.
                if (!m_dict.ContainsKey(model.chapterId))
                {
                    m_dict.Add(model.chapterId, model);
                }
                else
                {
                    UnityEngine.Debug.LogError("DictFubenChapter Parse:Same Key = " + model.chapterId);
                }
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
    
    /// <summary>
    /// The outer key is the class id as an int; the inner map goes from orderId to chapterId.
    /// </summary>
    private Dictionary<int, Dictionary<int, int>> m_type_order_dict;
    public Dictionary<int, int> GetOrderFubenChapter(DictClassEnum fubenClassId)
    {
        if (m_type_order_dict == null)
        {
            m_type_order_dict = new Dictionary<int, Dictionary<int, int>>();
        }
        int key = (int)fubenClassId;
        if (m_type_order_dict.ContainsKey(key))
        {
            return m_type_order_dict[key];
        }
        
        // Chapters 101 with order 1 and 102 with order 2 in the class give {1:101, 2:102}. A class
        // with no chapters yields an empty map, which is also cached. If two chapters of one class
        // share an orderId, Add throws before the map is cached, so every call for that class
        // throws again. The returned map is the cached instance, so changing it changes later
        // results.
        Dictionary<int, int> temp_dict = new Dictionary<int, int>();
        foreach(Model fubenChapter in Dict.Values)
        {
            if(fubenChapter.fubenClassId == (int)fubenClassId)
            {
                temp_dict.Add(fubenChapter.orderId, fubenChapter.chapterId);
            }
        }
        m_type_order_dict.Add(key, temp_dict);
        return temp_dict;
    }

    [Serializable]
    public class Model
    {
		public int chapterId;
		public int fubenClassId;
		public string chapterName;
		public int orderId;
		public int backgroundId;
		public int reelId;
		public int nameId;
		public List<int> preTaskIdsLimit;
		public int playerLevelLimit;
		public int preCopyIdLimit;
        
        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }
}
