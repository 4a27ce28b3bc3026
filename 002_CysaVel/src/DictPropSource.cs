/*
 * Loads prop_source.txt into rows keyed by propId, each holding a list of text entries parsed from
 * a single column. Load builds the path and hands DoParse to a DictFileReader. DoParse fills
 * m_dict and then reports the file name through the stored callback, after which GetModel can
 * return rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class DictPropSource
{
    
    [System.Serializable]
    public class Model
    {
        public int propId;
        public List<string> getMethod;
        
        public virtual Model Clone()
        {
            // Shallow copy: the clone shares the getMethod list with the original, so changes to
            // the list show in both.
            return base.MemberwiseClone() as Model;
        }
        
    }
    
    
    private Dictionary<int, Model> m_dict;
    
    public Dictionary<int, Model> Dict {
        get {
            return m_dict;
        }
    }
    
    public Model GetModel(int propId)
    {
     	if (m_dict == null) {
        	Debug.LogError("DictPropSource m_dict Is Null");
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
    	return "prop_source.txt";
    }
    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
     
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();

        while (true) {
            string[] strArray = fileReader.ReadRow();
            // A null or empty row stops the loop; every other row needs two fields.
            if (strArray == null || strArray.Length == 0) {
                break;
            }
            Model model = new Model();
            model.propId = DictTypeConvert.ParseInt(strArray[0]);
            // The whole second column becomes a list through ParseArrayTextString.
            model.getMethod = DictTypeConvert.ParseArrayTextString(strArray[1]);


            // Repeated propIds keep the first row and log the rest.
            if (!m_dict.ContainsKey(model.propId)) {
             	m_dict.Add(model.propId, model);
         	} else {
           	    Debug.LogError("DictPropSource Parse:Same Key = " + model.propId); 
        	}
        }
        if (m_loadFinishedCallBack != null) {
        	m_loadFinishedCallBack (GetFileName());
      	}
    }
    
}
