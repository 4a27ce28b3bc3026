/*
 * Loads ultra_skill_word.txt into Model rows keyed by id, each with an effect name, a leftOrRight
 * int, a start time and an image name, and serves them by id. Load builds the path and hands
 * DoParse to a DictFileReader. DoParse fills m_dict and then passes the file name to the callback
 * stored by Load.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class DictUltraSkillWord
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
    /// Null either before parsing, which is logged, or for an id absent from the table.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictUltraSkillWord m_dict Is Null");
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
        // Appends "/" only when missing, so "Dict" and "Dict/" both yield
        // "Dict/ultra_skill_word.txt".
        if (!fullName.EndsWith("/")) fullName += "/";
        fullName += GetFileName();
        DictFileReader fileReader = new DictFileReader(fullName, DoParse);
    }
    public string GetFileName()
    {
        return "ultra_skill_word.txt";
    }
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();
        while (true)
        {
            string[] rowData = fileReader.ReadRow();
            if (rowData == null) break;
            // A null or empty row ends the loop, and rows before it need five columns.
            if (rowData.Length == 0) break;
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(rowData[0]);
            model.effectName = DictTypeConvert.ParseString(rowData[1]);
            model.leftOrRight = DictTypeConvert.ParseInt(rowData[2]);
            model.startTime = DictTypeConvert.ParseDouble(rowData[3]);
            model.img = DictTypeConvert.ParseString(rowData[4]);
            // On a clashing id the first row is kept and each later one is logged.
            if (!m_dict.ContainsKey(model.id)) m_dict.Add(model.id, model);
            else Debug.LogError("DictUltraSkillWord Parse:Same Key = " + model.id);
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
			
        public string effectName;
			
        public int leftOrRight;
			
        public double startTime;
			
        public string img;
			
        /// <summary>
        /// A shallow copy; all fields are values or strings, so edits to the clone do not reach the
        /// stored row.
        /// </summary>
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
}
