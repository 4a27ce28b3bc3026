/*
 * Loads play_method.txt into rows keyed by id. Each row links a module id to a sort order, two
 * resource paths, a text entry, three parallel reward lists and an unlock flag. DoParse runs
 * through the DictFileReader that Load creates, fills m_dict and fires the stored callback. The
 * remaining helpers all read Dict: GetSortMetod orders rows by sortid, GetSorMudles maps that
 * order to module ids, and the module lookups find the first row for a DictModuleEnum value.
 * SortModuleId reorders a caller's module list by those rows' sortid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CysaVel;

public class DictPlayMethod
{
    
    [System.Serializable]
    public class Model
    {
        public int id;
        public int moduleId;
        public int sortid;
        public string bgPath;
        public string namePaht;
        public string methodDecs;
        public List<int> getGoodsClassids;
        public List<int> getGoodsObjs;
        public List<int> getGoddsNums;
        public int isUnlock;
        public virtual Model Clone()
        {
            // Shallow copy: the three reward lists are shared between the clone and the original,
            // so editing a list through one shows in the other.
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
        	Debug.LogError("DictPlayMethod m_dict Is Null");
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
    	return "play_method.txt";
    }
    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
     
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int, Model>();

        while (true) {
            string[] strArray = fileReader.ReadRow();
            // Reading ends at a null or empty row; every other row needs at least ten fields.
            if (strArray == null || strArray.Length == 0) {
                break;
            }
            Model model = new Model();
            model.id = DictTypeConvert.ParseInt(strArray[0]);
            model.moduleId = DictTypeConvert.ParseInt(strArray[1]);
            model.sortid = DictTypeConvert.ParseInt(strArray[2]);
            model.bgPath = DictTypeConvert.ParseString(strArray[3]);
            model.namePaht = DictTypeConvert.ParseString(strArray[4]);
            model.methodDecs = DictTypeConvert.ParseTextString(strArray[5]);
            // The three lists are read as parallel arrays: index i of each describes one reward in
            // GetRewardsByid.
            model.getGoodsClassids = DictTypeConvert.ParseArrayInt(strArray[6]);
            model.getGoodsObjs = DictTypeConvert.ParseArrayInt(strArray[7]);
            model.getGoddsNums = DictTypeConvert.ParseArrayInt(strArray[8]);
            model.isUnlock = DictTypeConvert.ParseInt(strArray[9]);


            if (!m_dict.ContainsKey(model.id)) {
             	m_dict.Add(model.id, model);
         	} else {
           	    Debug.LogError("DictPlayMethod Parse:Same Key = " + model.id); 
        	}
        }
        if (m_loadFinishedCallBack != null) {
        	m_loadFinishedCallBack (GetFileName());
      	}
    }
    
    public List<Model> GetSortMetod()
    {
        List<Model> retObj = new List<Model>();
        // Copies the values into a new list, so sorting never reorders Dict itself.
        foreach (Model model in Dict.Values)
        {
            retObj.Add(model);
        }

        retObj.Sort((Model m1,Model m2)=>{
                    return UITools.SortFromSmallToBig(m1.sortid, m2.sortid);
                });
        return retObj;
    }
    
    public List<int> GetSorMudles()
    {
        List<Model> allMetohs = GetSortMetod();
        List<int> retobj = new List<int>();
        for (int i=0; i<allMetohs.Count; i++) {
            retobj.Add(allMetohs[i].moduleId);
        }
        return retobj;
    }
    
    public List<Reward> GetRewardsByid(int id)
    {
        List<Reward> retobj = new List<Reward>();
     
        // Dict[id] throws for an unknown id, and getGoodsObjs and getGoddsNums must be at least as
        // long as getGoodsClassids. For lists [1,2], [10,20] and [5,6] the result is
        // Reward(1,10,5) then Reward(2,20,6).
        for (int i=0; i<Dict[id].getGoodsClassids.Count; i++) {
            Reward tem = new Reward(Dict[id].getGoodsClassids[i],Dict[id].getGoodsObjs[i], Dict[id].getGoddsNums[i]);
            retobj.Add(tem);
        }
        return retobj;
    }
    
    public int GetMethodIdByModuleId(DictModuleEnum md)
    {
        // Returns 0 when no row has this module id; otherwise it returns the id of the first match
        // in enumeration order.
        int middleId = 0;
        foreach (Model model in Dict.Values)
        {
            if (model.moduleId == (int)md) {
                middleId = model.id;
                break;
            }
        }
        return middleId;
    }
    
    public Model GetMethodModelByModuleId(DictModuleEnum md)
    {
        Model found = null;
        foreach (Model model in Dict.Values)
        {
            if (model.moduleId == (int)md) {
                found = model;
                break;
            }
        }
        return found;
    }
    
    public List<int> SortModuleId(List<int> ms)
    {
        // Sorts the caller's list in place and returns the same instance. Each comparison rescans
        // Dict twice, and a module id with no row makes the lookup return null and throw on
        // sortid.
        ms.Sort((int m1,int m2)=>{
                    return UITools.SortFromSmallToBig(GetMethodModelByModuleId((DictModuleEnum)m1).sortid,
                        GetMethodModelByModuleId((DictModuleEnum)m2).sortid);
                });
        return ms;
    }
    
}
