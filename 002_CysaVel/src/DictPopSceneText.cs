/*
 * Loads pop_scene_text.txt into rows keyed by id, each pairing a scene id with a resource path.
 * Load appends the file name to the given folder and hands DoParse to a DictFileReader. DoParse
 * fills m_dict and signals completion through the stored callback; GetModel returns null until
 * then.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class DictPopSceneText
{
    
    [System.Serializable]
    public class Model
    {
        public int id;
        public int SceneId;
        public string resPath;
        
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
     	// A null here means DoParse has not run yet; the error log separates this case from the
     	// plain missing-id null below.
     	if (m_dict == null) {
        	Debug.LogError("DictPopSceneText m_dict Is Null");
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
    	return "pop_scene_text.txt";
    }
    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
     
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();

        while (true) {
            string[] strArray = fileReader.ReadRow();
            // Stops at a null or empty row; every other row needs three fields.
            if (strArray == null || strArray.Length == 0) {
                break;
            }
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(strArray[0]);
            model.SceneId = DictTypeConvert.ParseInt(strArray[1]);
            model.resPath = DictTypeConvert.ParseString(strArray[2]);


            // A repeated id leaves the first row in place and is logged.
            if (!m_dict.ContainsKey(model.id)) {
             	m_dict.Add(model.id, model);
         	} else {
           	    Debug.LogError("DictPopSceneText Parse:Same Key = " + model.id); 
        	}
        }
        // Fires only after the whole table is parsed, so Dict is complete when the callback runs.
        if (m_loadFinishedCallBack != null) {
        	m_loadFinishedCallBack (GetFileName());
      	}
    }
    
}
