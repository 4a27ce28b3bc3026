/*
 * Loads part_unit_star_up.txt into rows keyed by id, each tying a part unit and a star id to
 * class, obj and num values. Load composes the path and passes DoParse to a DictFileReader;
 * DoParse rebuilds m_dict and then reports the file name through the stored callback.
 * GetListByPartUnitIdStarId gathers every row for a (partUnitId, starId) pair by scanning
 * Dict.Values. It memoises the list under a string key, so it requires a completed parse.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class DictPartUnitStarUp
{
    
    [System.Serializable]
    public class Model
    {
        public int id;
        public int partUnitId;
        public int starId;
        public int classId;
        public int obj;
        public int num;
        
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
        	Debug.LogError("DictPartUnitStarUp m_dict Is Null");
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
    	return "part_unit_star_up.txt";
    }
    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
     
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();

        while (true) {
            string[] strArray = fileReader.ReadRow();
            // Reading stops at the first null or empty row; a row with fewer than six fields would
            // throw on indexing.
            if (strArray == null || strArray.Length == 0) {
                break;
            }
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(strArray[0]);
            model.partUnitId = DictTypeConvert.ParseInt(strArray[1]);
            model.starId = DictTypeConvert.ParseInt(strArray[2]);
            model.classId = DictTypeConvert.ParseInt(strArray[3]);
            model.obj = DictTypeConvert.ParseInt(strArray[4]);
            model.num = DictTypeConvert.ParseInt(strArray[5]);


            // Duplicate ids keep the first row; later ones are logged and dropped.
            if (!m_dict.ContainsKey(model.id)) {
             	m_dict.Add(model.id, model);
         	} else {
           	    Debug.LogError("DictPartUnitStarUp Parse:Same Key = " + model.id); 
        	}
        }
        if (m_loadFinishedCallBack != null) {
        	m_loadFinishedCallBack (GetFileName());
      	}
    }
    private Dictionary<string, List<Model>> m_partUnitId_starId_dict;
    
    public List<Model> GetListByPartUnitIdStarId(int partUnitId, int starId)
    {
        if (m_partUnitId_starId_dict == null)
        {
            // Built on first call and not reset by DoParse, so cached lists persist for the life
            // of the instance.
            m_partUnitId_starId_dict = new Dictionary<string,List<Model>>();
        }
        string key = GetKey_partUnitId_starId(partUnitId, starId);
        if (m_partUnitId_starId_dict.ContainsKey(key))
        {
            return m_partUnitId_starId_dict[key];
        }
        // When no row matches, the method returns an empty list rather than null, and that empty
        // list is cached too. Callers receive the cached list itself, so any change they make to
        // it shows up on later calls.
        List<Model> retObj = new List<Model>();
        foreach (Model model in Dict.Values)
        {
            if (model.partUnitId == partUnitId && model.starId == starId)
            {
                retObj.Add(model);
            }
        }
        m_partUnitId_starId_dict.Add(key, retObj);
        return retObj;
    }
    
    private string GetKey_partUnitId_starId(int partUnitId, int starId)
    {
        // For (3, 2) the key is "partUnitId=3&starId=2"; the labels and separator keep pairs such
        // as (1, 23) and (12, 3) apart.
        return "partUnitId=" + partUnitId + "&starId=" + starId;
    }
    
}
