/*
 * Loads pop_window_reward.txt into rows keyed by id, each describing one reward by class id,
 * object id and count, plus a text description. Load resolves the path and hands DoParse to a
 * DictFileReader. DoParse builds m_dict row by row and then reports the file name through the
 * stored callback, after which GetModel can answer lookups.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class DictPopWindowReward
{
    
    [System.Serializable]
    public class Model
    {
        public int id;
        public int classId;
        public int objId;
        public int num;
        public string desc;
        
        public virtual Model Clone()
        {
            return base.MemberwiseClone() as Model;
        }
        
    }
    
    
    private Dictionary<int, Model> m_dict;
    
    public Dictionary<int, Model> Dict {
        get {
            return m_dict;
        }
    }
    
    public Model GetModel(int id)
    {
     	// Before a parse this logs an error and returns null; after a parse, a missing id also
     	// returns null, but without logging.
     	if (m_dict == null) {
        	Debug.LogError("DictPopWindowReward m_dict Is Null");
   	        return null;
    	}
        if (m_dict.ContainsKey(id)) {
            return m_dict[id];
        }
        return null;
    }
    
    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string absPath = path;
        if (!absPath.EndsWith("/")) {
    	    absPath += "/";
        }
        absPath += GetFileName();
     	DictFileReader fileReader = new DictFileReader(absPath, DoParse);
    }
    
    public string GetFileName()
    {
    	return "pop_window_reward.txt";
    }
    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
     
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();

        while (true) {
            string[] strArray = fileReader.ReadRow();
            if (strArray == null || strArray.Length == 0) {
                // A null or empty row marks the end; every other row must have five fields.
                break;
            }
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(strArray[0]);
            model.classId = DictTypeConvert.ParseInt(strArray[1]);
            model.objId = DictTypeConvert.ParseInt(strArray[2]);
            model.num = DictTypeConvert.ParseInt(strArray[3]);
            // desc is read with ParseTextString rather than the ParseString these tables use for
            // resource paths.
            model.desc = DictTypeConvert.ParseTextString(strArray[4]);


            // The first row for each id wins; repeats are logged.
            if (!m_dict.ContainsKey(model.id)) {
             	m_dict.Add(model.id, model);
         	} else {
           	    Debug.LogError("DictPopWindowReward Parse:Same Key = " + model.id); 
        	}
        }
        if (m_loadFinishedCallBack != null) {
        	m_loadFinishedCallBack (GetFileName());
      	}
    }
    
}
