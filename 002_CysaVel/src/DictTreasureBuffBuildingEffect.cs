/*
 * Loads treasure_buff_building_effect.txt into Model rows keyed by id that pair a buffId with a
 * resource name, and serves them by id. Load forms the path and hands DoParse to a DictFileReader.
 * DoParse fills m_dict and finally calls the stored callback with the file name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class DictTreasureBuffBuildingEffect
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
    /// Null comes back with a log if nothing is parsed yet, and without a log if the id is unknown.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictTreasureBuffBuildingEffect m_dict Is Null");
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
        return "treasure_buff_building_effect.txt";
    }
    private void DoParse(DictFileReader fileReader)
    {
        // Replaced on every parse, so only rows from the latest parse are held.
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] rowData = fileReader.ReadRow();
            if (rowData == null) break;
            // A null or empty row ends the loop, and each other row needs three columns.
            if (rowData.Length == 0) break;
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(rowData[0]);
            model.buffId = DictTypeConvert.ParseInt(rowData[1]);
            model.resName = DictTypeConvert.ParseString(rowData[2]);
            // Rows whose id is already present are logged and ignored.
            if (!m_dict.ContainsKey(model.id)) m_dict.Add(model.id, model);
            else Debug.LogError("DictTreasureBuffBuildingEffect Parse:Same Key = " + model.id);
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
			
        public int buffId;
			
        public string resName;
			
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
}
