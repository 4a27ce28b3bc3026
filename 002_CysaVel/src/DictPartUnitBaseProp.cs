/*
 * Loads part_unit_base_prop.txt into Model rows keyed by id and adds a cached query by part and
 * career. DoParse fills m_dict from rows of seven fields and then calls the load callback with the
 * file name. GetListByPartIdCareerId scans every row once for each distinct pair and keeps the
 * result in m_part_career_dict under a text key. That query must therefore run only after DoParse
 * has filled the dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class DictPartUnitBaseProp
{
   private Dictionary<int, Model> m_dict;
   private DictString_LoadFinishedCallBack m_loadFinishedCallBack;


   public DictPartUnitBaseProp()
   {
   
   }
   

   public Dictionary<int, Model> Dict
   {
       get
       {
           return m_dict;
       }
   }

  
   /// <summary>
   /// Returns null for an unknown id, and also before loading, which is logged.
   /// </summary>
   public Model GetModel(int id)
   {
       if (m_dict == null)
       {
           Debug.LogError("DictPartUnitBaseProp m_dict Is Null");
           return null;
       }
    
       if (m_dict.ContainsKey(id))
       {
           return m_dict[id];
       }
    
       return null;
   }

   public void Load(string path, DictString_LoadFinishedCallBack callBack)
   {
       m_loadFinishedCallBack = callBack;

       string file = path;
       // A trailing separator is added only when absent, so the file always sits directly under
       // the given folder.
       if (!file.EndsWith("/"))
           file += "/";
       file += GetFileName();

       DictFileReader fileReader = new DictFileReader(file, DoParse);
   }

   public string GetFileName()
   {
       return "part_unit_base_prop.txt";
   }

   private void DoParse(DictFileReader fileReader)
   {
       // 解析字典文件
       m_dict = new Dictionary<int, Model>();

       while (true)
       {
           string[] data = fileReader.ReadRow();
           if (data == null || data.Length <= 0)
               break;

           Model model = new Model();
        
           // 通过编号,反解索引
           model.id = DictTypeConvert.ParseInt(data[0]);
           // Each row needs seven fields. baseValue and baseGrowUp are parsed as doubles, and
           // attrType is kept as a string.
           model.partId = DictTypeConvert.ParseInt(data[1]);
           model.careerId = DictTypeConvert.ParseInt(data[2]);
           model.attrId = DictTypeConvert.ParseInt(data[3]);
           model.baseValue = DictTypeConvert.ParseDouble(data[4]);
           model.baseGrowUp = DictTypeConvert.ParseDouble(data[5]);
           model.attrType = DictTypeConvert.ParseString(data[6]);
        
           // A repeated id keeps the first row and logs the later one.
           if (!m_dict.ContainsKey(model.id))
           {
               m_dict.Add(model.id, model);
           }
           else
           {
               Debug.LogError("DictPartUnitBaseProp Parse:Same Key = " + model.id);
           }
       }

       if (m_loadFinishedCallBack != null)
           m_loadFinishedCallBack(GetFileName());
   }   

   /// <summary>
   /// Maps a "partId=..&amp;careerId=.." key to the rows that match it. The map is created on first
   /// query and is never cleared; DoParse does not touch it.
   /// </summary>
   private Dictionary<string, List<Model>> m_part_career_dict;
   /// <summary>
   /// Every later call with the same pair returns the same List instance, so editing the list
   /// changes what other callers see. An empty result is cached as well. Dict is enumerated without
   /// a null check, so calling this before DoParse throws a NullReferenceException.
   /// </summary>
   public List<Model> GetListByPartIdCareerId(int partId, int careerId)
   {
       if (m_part_career_dict == null)
       {
           m_part_career_dict = new Dictionary<string, List<Model>>();
       }
       string key = GetKey_PartId_CareerId( partId, careerId);
       if (m_part_career_dict.ContainsKey(key))
       {
           return m_part_career_dict[key];
       }
    
       List<Model> list = new List<Model>();
    
       // Matches are added in the dictionary's enumeration order.
       foreach (Model item in Dict.Values)
       {
           if (item.partId == partId
               && item.careerId == careerId)
           {
               list.Add(item);
           }
       }
    
       m_part_career_dict.Add(key, list);
       return list;
   }

   /// <summary>
   /// Example: partId 3 and careerId 12 give "partId=3&amp;careerId=12". The labels keep pairs such
   /// as (1,23) and (12,3) on different keys.
   /// </summary>
   private string GetKey_PartId_CareerId(int partId, int careerId)
   {
       return "partId=" + partId
               + "&careerId=" + careerId
               ;
   }


   [System.Serializable]
   public class Model
   {
      
    public int id;
 	public int partId;
 	public int careerId;
 	public int attrId;
 	public double baseValue;
 	public double baseGrowUp;
 	public string attrType;
   	public Model()
   	{

   	}
   	
   	public virtual Model Clone()
   	{
       return this.MemberwiseClone() as Model;
   	}
   }
}
