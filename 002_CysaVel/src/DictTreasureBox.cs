/*
 * Loads treasure_box.txt into Model rows keyed by id, each with a resource name, an open animation
 * name and three size values. Load forms the path and gives DoParse to a DictFileReader. DoParse
 * rebuilds m_dict from the rows and then notifies the callback stored by Load with the file name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class DictTreasureBox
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
    /// Logs and returns null while the table is unloaded; an absent id gives null silently.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictTreasureBox m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        return null;
    }
    /// <summary>
    /// Stored by Load and called once at the end of DoParse with "treasure_box.txt"; a null
    /// callback is skipped.
    /// </summary>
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
        return "treasure_box.txt";
    }
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] rowData = fileReader.ReadRow();
            if (rowData == null) break;
            // Stops at a null or empty row, and each other row must have at least six columns,
            // indexes 0 to 5.
            if (rowData.Length == 0) break;
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(rowData[0]);
            model.resName = DictTypeConvert.ParseString(rowData[1]);
            model.openAniName = DictTypeConvert.ParseString(rowData[2]);
            model.sizeX = DictTypeConvert.ParseDouble(rowData[3]);
            model.sizeY = DictTypeConvert.ParseDouble(rowData[4]);
            model.sizeZ = DictTypeConvert.ParseDouble(rowData[5]);
            // The first row for an id is kept, and later duplicates are logged and discarded.
            if (!m_dict.ContainsKey(model.id)) m_dict.Add(model.id, model);
            else Debug.LogError("DictTreasureBox Parse:Same Key = " + model.id);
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
			
        public string resName;
			
        public string openAniName;
			
        public double sizeX;
			
        public double sizeY;
			
        public double sizeZ;
			
        /// <summary>
        /// Shallow copy; every field here is a value or an immutable string, so changing the copy
        /// leaves the stored row untouched.
        /// </summary>
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
}
