/*
 * Reads float_time.txt into a dictionary of rows keyed by id, each pairing a count and a battle
 * type with a double time, and looks up the time for a count in a battle type. Load passes DoParse
 * to a DictFileReader, and DoParse fills m_dict and fires the stored callback. GetFloattimeByCount
 * then lazily builds a second index keyed by count and battle type. When there is no exact match,
 * it falls back to the battle type's highest-id row.
 */
using System;
using System.Collections.Generic;

public class DictFloatTime 
{
    private Dictionary<int, Model> m_dict;
    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;


    public Dictionary<int, Model> Dict
    {
        get{ return m_dict; }
    }
     
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            UnityEngine.Debug.LogError("DictFloatTime m_dict Is Null");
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
        return "float_time.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        // The dictionary is rebuilt per parse. Rows need four columns, and a repeated id keeps the
        // first row and logs the rest.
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
				model.floatCount = DictTypeConvert.ParseInt(rowArr[1]);
				model.battleType = DictTypeConvert.ParseInt(rowArr[2]);
				model.floatTime = DictTypeConvert.ParseDouble(rowArr[3]);
                if (!m_dict.ContainsKey(model.id))
                {
                    m_dict.Add(model.id, model);
                }
                else
                {
                    UnityEngine.Debug.LogError("DictFloatTime Parse:Same Key = " + model.id);
                }
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
    
    
    /// <summary>
    /// Keys have the form "floatCount:battleType"; for example, count 3 in battle type 2 is "3:2".
    /// </summary>
    private Dictionary<string, Model> m_cacheByCount_dict;
    public void InitCacheByCount()
    {
        // Built once from whatever Dict holds. If two rows share a count and battle type, the one
        // enumerated later overwrites the earlier one.
        m_cacheByCount_dict = new Dictionary<string, Model>();
        foreach(Model temp in Dict.Values)
        {
            string temp_key = temp.floatCount + ":" + temp.battleType;
            m_cacheByCount_dict[temp_key] = temp;
        }
    }
    /// <summary>
    /// Requires the table to be parsed, since both the cache build and the fallback read Dict.
    /// </summary>
    public Model GetFloattimeByCount(int count, int battleType)
    {
        if (m_cacheByCount_dict == null)
        {
            InitCacheByCount();
        }
        string temp_key = count + ":" + battleType;
        if (m_cacheByCount_dict.ContainsKey(temp_key))
        {
            return m_cacheByCount_dict[temp_key];
        }
        return GetLastFloattime(battleType);
    }
    
    private Model GetLastFloattime(int battleType)
    {
        // The search starts at id 1, so only rows with a larger id replace it. With ids 1 to 5 in
        // battle type 1 and 6 to 8 in battle type 2, a miss for battle type 2 returns row 8. If no
        // row of that battle type has an id above 1, row 1 is returned whatever its battle type,
        // and Dict[1] throws KeyNotFoundException when there is no id 1.
        int maxID = 1;
        foreach(Model temp in Dict.Values)
        {
            if((temp.battleType == battleType) && (temp.id > maxID))
            {
                maxID = temp.id;
            }
        }
        return Dict[maxID];
    }

    [Serializable]
    public class Model
    {
		public int id;
		public int floatCount;
		public int battleType;
		public double floatTime;
        
        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }
}
