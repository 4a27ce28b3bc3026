/*
 * Loads truck.txt into Model rows keyed by id, each with level, countryType and npcId, and serves
 * them by id or as a filtered list by country type. Load builds the path and hands DoParse to a
 * DictFileReader. DoParse fills m_dict and then reports the file name to the stored callback.
 * GetDestroyByCountryType reads m_dict directly, so it needs a finished parse.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class DictTruck
{
    private Dictionary<int, Model> m_dict;

    public Dictionary<int, Model> Dict
    {
        get
        {
            return m_dict;
        }
    }
    /// <summary>
    /// Null comes back with a log before parsing, and silently for an unknown id.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictTruck m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        return null;
    }
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string fullName = path;
        if (!fullName.EndsWith("/")) fullName += "/";
        fullName += GetFileName();
        DictFileReader fileReader = new DictFileReader(fullName, DoParse);
    }
    public string GetFileName()
    {
        return "truck.txt";
    }
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] rowData = fileReader.ReadRow();
            if (rowData == null) break;
            // A null or empty row ends the table, and every other row needs four columns.
            if (rowData.Length == 0) break;
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(rowData[0]);
            model.level = DictTypeConvert.ParseInt(rowData[1]);
            model.countryType = DictTypeConvert.ParseInt(rowData[2]);
            model.npcId = DictTypeConvert.ParseInt(rowData[3]);
            // Repeated ids keep the first row and log the others.
            if (!m_dict.ContainsKey(model.id)) m_dict.Add(model.id, model);
            else Debug.LogError("DictTruck Parse:Same Key = " + model.id);
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
		[Serializable]
    public class Model
    {
        public int id;
			
        public int level;
			
        public int countryType;
			
        public int npcId;
			
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }

    /// <summary>
    /// Scans every row and compares countryType with the enum's integer value, so an enum member
    /// equal to 2 returns all rows with countryType 2. It returns a new list on each call, which is
    /// empty when nothing matches, and throws if m_dict is still null.
    /// </summary>
    public List<Model> GetDestroyByCountryType(DictCountryEnum countryType)
    {
        List<Model> ret_value = new List<Model>();
        foreach (Model tmpModel in m_dict.Values)
        {
            if (tmpModel.countryType == (int)countryType)
            {
                ret_value.Add(tmpModel);
            }
        }
        return ret_value;
    }
}
