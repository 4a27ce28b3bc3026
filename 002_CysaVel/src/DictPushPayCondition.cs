/*
 * Loads push_pay_condition.txt into rows keyed by id, each carrying two string parameters. Load
 * appends the file name to the folder and passes DoParse to a DictFileReader. DoParse rebuilds
 * m_dict and then calls the stored callback with the file name; GetModel returns null until that
 * has happened.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class DictPushPayCondition
{
    
    [System.Serializable]
    public class Model
    {
        public int id;
        public string param1;
        public string param2;
        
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
        	Debug.LogError("DictPushPayCondition m_dict Is Null");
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
        // Adds a slash only when it is missing, so "Cfg" gives "Cfg/push_pay_condition.txt".
        if (!absPath.EndsWith("/")) {
    	    absPath += "/";
        }
        absPath += GetFileName();
     	DictFileReader fileReader = new DictFileReader(absPath, DoParse);
    }
    
    public string GetFileName()
    {
    	return "push_pay_condition.txt";
    }
    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
     
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();

        while (true) {
            string[] strArray = fileReader.ReadRow();
            // A null or empty row ends parsing; every other row needs three fields.
            if (strArray == null || strArray.Length == 0) {
                break;
            }
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(strArray[0]);
            // Both parameters go through ParseString and are stored as strings, with no further
            // conversion here.
            model.param1 = DictTypeConvert.ParseString(strArray[1]);
            model.param2 = DictTypeConvert.ParseString(strArray[2]);


            // On a repeated id the first row stays and the duplicate is logged.
            if (!m_dict.ContainsKey(model.id)) {
             	m_dict.Add(model.id, model);
         	} else {
           	    Debug.LogError("DictPushPayCondition Parse:Same Key = " + model.id); 
        	}
        }
        if (m_loadFinishedCallBack != null) {
        	m_loadFinishedCallBack (GetFileName());
      	}
    }
    
}
