/*
 * Loads prop.txt into rows keyed by propId, each with a name, a description and a quality id. Load
 * appends the file name to the folder and passes DoParse to a DictFileReader. DoParse fills
 * m_dict, keyed on propId instead of an id column, and then calls the stored callback with the
 * file name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class DictProp
{
    
    [System.Serializable]
    public class Model
    {
        public int propId;
        public string name;
        public string propdecs;
        public int qualityId;
        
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
    
    /// <summary>
    /// Returns null when the table is not loaded yet, with an error logged, or when propId has no
    /// row.
    /// </summary>
    public Model GetModel(int propId)
    {
     	if (m_dict == null) {
        	Debug.LogError("DictProp m_dict Is Null");
   	        return null;
    	}
        if (m_dict.ContainsKey(propId)) {
            return m_dict[propId];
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
    	return "prop.txt";
    }
    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
     
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();

        while (true) {
            string[] strArray = fileReader.ReadRow();
            // Reading ends at a null or empty row; every other row needs four fields.
            if (strArray == null || strArray.Length == 0) {
                break;
            }
            Model model = new Model();
            model.propId = DictTypeConvert.ParseInt(strArray[0]);
            model.name = DictTypeConvert.ParseTextString(strArray[1]);
            model.propdecs = DictTypeConvert.ParseTextString(strArray[2]);
            model.qualityId = DictTypeConvert.ParseInt(strArray[3]);


            // A repeated propId keeps the first row and logs the duplicate.
            if (!m_dict.ContainsKey(model.propId)) {
             	m_dict.Add(model.propId, model);
         	} else {
           	    Debug.LogError("DictProp Parse:Same Key = " + model.propId); 
        	}
        }
        // Runs only after every row is stored, and is skipped when Load received a null callback.
        if (m_loadFinishedCallBack != null) {
        	m_loadFinishedCallBack (GetFileName());
      	}
    }
    
}
