/*
 * Loads pop_window.txt into rows keyed by id, each holding a copy id, a show type, a resource path
 * and a VIP level. Load builds the full path and passes DoParse to a DictFileReader. DoParse
 * replaces m_dict with a fresh dictionary, fills it, and then calls the stored callback with the
 * file name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class DictPopWindow
{
    
    [System.Serializable]
    public class Model
    {
        public int id;
        public int copyId;
        public int showType;
        public string resPath;
        public int vipLevel;
        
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
        	Debug.LogError("DictPopWindow m_dict Is Null");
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
        // Appends a slash only if it is absent, so "Cfg" and "Cfg/" both resolve to
        // "Cfg/pop_window.txt".
        if (!absPath.EndsWith("/")) {
    	    absPath += "/";
        }
        absPath += GetFileName();
     	DictFileReader fileReader = new DictFileReader(absPath, DoParse);
    }
    
    public string GetFileName()
    {
    	return "pop_window.txt";
    }
    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
     
    private void DoParse(DictFileReader fileReader)
    {
        // Each parse starts a new dictionary, so rows from an earlier load never mix with this
        // one.
        m_dict = new Dictionary<int, Model>();

        while (true) {
            string[] strArray = fileReader.ReadRow();
            // Parsing ends at a null or zero-length row; every other row needs five fields.
            if (strArray == null || strArray.Length == 0) {
                break;
            }
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(strArray[0]);
            model.copyId = DictTypeConvert.ParseInt(strArray[1]);
            model.showType = DictTypeConvert.ParseInt(strArray[2]);
            model.resPath = DictTypeConvert.ParseString(strArray[3]);
            model.vipLevel = DictTypeConvert.ParseInt(strArray[4]);


            // Duplicates keep the first row seen; later ones are only logged.
            if (!m_dict.ContainsKey(model.id)) {
             	m_dict.Add(model.id, model);
         	} else {
           	    Debug.LogError("DictPopWindow Parse:Same Key = " + model.id); 
        	}
        }
        if (m_loadFinishedCallBack != null) {
        	m_loadFinishedCallBack (GetFileName());
      	}
    }
    
}
