/*
 * Reads fight_name.txt into a dictionary of Model rows keyed by id. Each row holds an int type and
 * two text fields converted by DictTypeConvert.ParseTextString. Load appends the file name to the
 * given folder and passes DoParse to a DictFileReader. DoParse fills m_dict and then reports the
 * file name through the callback saved by Load, so GetModel and Dict only have data after that
 * point.
 */
using System;
using System.Collections.Generic;

public class DictFightName 
{
    private Dictionary<int, Model> m_dict;
    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;


    public Dictionary<int, Model> Dict
    {
        get{ return m_dict; }
    }
     
    /// <summary>
    /// Returns null both for an unloaded table, which also logs an error, and for an unknown id.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            UnityEngine.Debug.LogError("DictFightName m_dict Is Null");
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
        return "fight_name.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        // The dictionary is rebuilt from scratch on each parse. Reading stops at the first null or
        // empty row, and each row needs at least four columns.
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
				model.iFightType = DictTypeConvert.ParseInt(rowArr[1]);
				model.strGameName = DictTypeConvert.ParseTextString(rowArr[2], null);
				model.strTip = DictTypeConvert.ParseTextString(rowArr[3], null);
                // When an id repeats, the first row is kept and the duplicate is only logged.
                if (!m_dict.ContainsKey(model.id))
                {
                    m_dict.Add(model.id, model);
                }
                else
                {
                    UnityEngine.Debug.LogError("DictFightName Parse:Same Key = " + model.id);
                }
            }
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
		public int iFightType;
		public string strGameName;
		public string strTip;
        
        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the two strings are shared; this is harmless
        /// because strings are immutable.
        /// </summary>
        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }
}
