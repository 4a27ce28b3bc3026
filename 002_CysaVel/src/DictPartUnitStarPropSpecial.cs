/*
 * Loads part_unit_star_prop_special.txt into a dictionary of rows keyed by id, each row carrying a
 * part id, a star id and three double values. Load builds the path and hands DoParse to a
 * DictFileReader; DoParse fills m_dict and then fires the stored callback with the file name.
 * GetModel by id reads m_dict directly. The (partId, starId) lookup and GetMaxStar scan
 * Dict.Values once for each new key and cache the answer, so both need DoParse to have run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class DictPartUnitStarPropSpecial
{
    
    [System.Serializable]
    public class Model
    {
        public int id;
        public int partId;
        public int starId;
        public double propAddtion;
        public double extraAttack;
        public double extraHp;
        
        public virtual Model Clone()
        {
            // MemberwiseClone gives a shallow copy; every field here is a value type, so the copy
            // shares nothing with the original.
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
     	// Returns null both before DoParse has run, with an error logged, and for an id that has
     	// no row.
     	if (m_dict == null) {
        	Debug.LogError("DictPartUnitStarPropSpecial m_dict Is Null");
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
        // Adds a separator only when it is missing, so "Data" and "Data/" both give
        // "Data/part_unit_star_prop_special.txt".
        if (!absPath.EndsWith("/")) {
    	    absPath += "/";
        }
        absPath += GetFileName();
     	DictFileReader fileReader = new DictFileReader(absPath, DoParse);
    }
    
    public string GetFileName()
    {
    	return "part_unit_star_prop_special.txt";
    }
    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
     
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();

        while (true) {
            string[] strArray = fileReader.ReadRow();
            // A null or zero-length row ends the table; every other row must have at least six
            // columns or the indexing below throws.
            if (strArray == null || strArray.Length == 0) {
                break;
            }
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(strArray[0]);
            model.partId = DictTypeConvert.ParseInt(strArray[1]);
            model.starId = DictTypeConvert.ParseInt(strArray[2]);
            model.propAddtion = DictTypeConvert.ParseDouble(strArray[3]);
            model.extraAttack = DictTypeConvert.ParseDouble(strArray[4]);
            model.extraHp = DictTypeConvert.ParseDouble(strArray[5]);


            // On a duplicate id the first row wins and later ones are only logged.
            if (!m_dict.ContainsKey(model.id)) {
             	m_dict.Add(model.id, model);
         	} else {
           	    Debug.LogError("DictPartUnitStarPropSpecial Parse:Same Key = " + model.id); 
        	}
        }
        if (m_loadFinishedCallBack != null) {
        	m_loadFinishedCallBack (GetFileName());
      	}
    }
    private Dictionary<string, Model> m_partId_starId_dict;
    
    public Model GetModel(int partId, int starId)
    {
        // Created on first call and not cleared by DoParse, so cached results, including a null
        // for a pair with no row, last for the life of the instance.
        if (m_partId_starId_dict == null)
        {
            m_partId_starId_dict = new Dictionary<string,Model>();
        }
        string key = GetKey_PartId_starId(partId, starId);
        if (m_partId_starId_dict.ContainsKey(key))
        {
            return m_partId_starId_dict[key];
        }
        Model retObj = null;
        // Linear scan in Dict enumeration order; the first row matching both ids is taken.
        foreach (Model model in Dict.Values)
        {
            if (model.partId == partId && model.starId == starId)
            {
                retObj = model;
                break;
            }
        }
        m_partId_starId_dict.Add(key, retObj);
        return retObj;
    }
    
    private string GetKey_PartId_starId(int partId, int starId)
    {
        return "partId=" + partId + "&starId=" + starId;
    }
    
    private Dictionary<int, int> m_max_star_dict;
    
    public int GetMaxStar(int partId)
    {
        if (m_max_star_dict == null)
        {
            m_max_star_dict = new Dictionary<int, int>();
        }
        int key = partId;
        if (m_max_star_dict.ContainsKey(key))
        {
            return m_max_star_dict[key];
        }
        int retObj = 0;
        foreach (Model model in Dict.Values)
        {
            // Starts from 0, so a part with no rows, or only non-positive star ids, yields 0; rows
            // with stars 1, 2 and 3 yield 3.
            if (model.partId == partId && model.starId > retObj)
            {
                retObj = model.starId;
            }
        }
        m_max_star_dict.Add(key, retObj);
        return retObj;
    }
    
}
