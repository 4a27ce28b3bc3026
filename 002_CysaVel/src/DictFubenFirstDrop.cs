/*
 * Reads fuben_first_drop.txt into a dictionary of rows keyed by id, each holding a class id, an
 * object id and an amount. Load appends the file name to the folder path and hands DoParse to a
 * DictFileReader. DoParse fills m_dict, then calls the callback saved by Load with the file name.
 * Only GetModel and the Dict property read the data, and neither returns anything before DoParse
 * runs.
 */
using System;
using System.Collections.Generic;

public class DictFubenFirstDrop 
{
    private Dictionary<int, Model> m_dict;
    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;


    public Dictionary<int, Model> Dict
    {
        get{ return m_dict; }
    }
     
    /// <summary>
    /// Returns null both when nothing is parsed, which logs an error, and when the id is unknown.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            UnityEngine.Debug.LogError("DictFubenFirstDrop m_dict Is Null");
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
        return "fuben_first_drop.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        // Rows need four columns. A repeated id keeps the first row and logs the rest, and the
        // first null or empty row ends parsing.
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
				model.classId = DictTypeConvert.ParseInt(rowArr[1]);
				model.objId = DictTypeConvert.ParseInt(rowArr[2]);
				model.valNum = DictTypeConvert.ParseInt(rowArr[3]);
                if (!m_dict.ContainsKey(model.id))
                {
                    m_dict.Add(model.id, model);
                }
                else
                {
                    UnityEngine.Debug.LogError("DictFubenFirstDrop Parse:Same Key = " + model.id);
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
		public int classId;
		public int objId;
		public int valNum;
        
        public virtual Model Clone()
        {
            return this.MemberwiseClone() as Model;
        }
    }
}
