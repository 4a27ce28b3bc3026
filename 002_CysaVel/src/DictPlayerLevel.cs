/*
 * Loads player_level.txt into rows keyed by id, each holding a level number, its level-up
 * experience and three further integers. Load builds the path and passes DoParse to a
 * DictFileReader. DoParse fills m_dict and then calls the stored callback with the file name,
 * after which GetModel and GetMaxLevel can read the table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class DictPlayerLevel
{
    
    [System.Serializable]
    public class Model
    {
        public int id;
        public int levelNum;
        public int levelUpExp;
        public int power;
        public int addPower;
        public int goldFingerNum;
        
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
     	if (m_dict == null) {
        	Debug.LogError("DictPlayerLevel m_dict Is Null");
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
    	return "player_level.txt";
    }
    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
     
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();

        while (true) {
            string[] strArray = fileReader.ReadRow();
            // A null or empty row ends parsing; every other row must supply six fields.
            if (strArray == null || strArray.Length == 0) {
                break;
            }
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(strArray[0]);
            model.levelNum = DictTypeConvert.ParseInt(strArray[1]);
            model.levelUpExp = DictTypeConvert.ParseInt(strArray[2]);
            model.power = DictTypeConvert.ParseInt(strArray[3]);
            model.addPower = DictTypeConvert.ParseInt(strArray[4]);
            model.goldFingerNum = DictTypeConvert.ParseInt(strArray[5]);


            // Repeated ids keep the first row and only log the rest.
            if (!m_dict.ContainsKey(model.id)) {
             	m_dict.Add(model.id, model);
         	} else {
           	    Debug.LogError("DictPlayerLevel Parse:Same Key = " + model.id); 
        	}
        }
        if (m_loadFinishedCallBack != null) {
        	m_loadFinishedCallBack (GetFileName());
      	}
    }
    
    public int GetMaxLevel()
    {
        // Counts loaded rows rather than reading levelNum, so 60 distinct ids give 60 whatever
        // their level numbers. The result matches the top level only when rows map one-to-one to
        // levels 1 to N. Throws if called before DoParse, since Dict is still null then.
        return Dict.Count;
    }
    
}
