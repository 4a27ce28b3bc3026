/*
 * Loads part_unit_default.txt into Model rows keyed by id, each linking a heroId to a
 * defaultPartUnitId. Load passes DoParse to a DictFileReader. DoParse fills m_dict and then
 * reports the file name through the stored callback. GetListByHeroId scans the loaded rows once
 * per hero and caches the list in m_heroId_dict, so it depends on DoParse having run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class DictPartUnitDefault
{
   private Dictionary<int, Model> m_dict;
   private DictString_LoadFinishedCallBack m_loadFinishedCallBack;


   public DictPartUnitDefault()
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
   /// Returns null before loading, which is logged, and for any id with no row.
   /// </summary>
   public Model GetModel(int id)
   {
       if (m_dict == null)
       {
           Debug.LogError("DictPartUnitDefault m_dict Is Null");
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
       // Appends "/" only if the path lacks it before adding the file name.
       if (!file.EndsWith("/"))
           file += "/";
       file += GetFileName();

       DictFileReader fileReader = new DictFileReader(file, DoParse);
   }

   public string GetFileName()
   {
       return "part_unit_default.txt";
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
           model.heroId = DictTypeConvert.ParseInt(data[1]);
           // Rows need three fields, read by index without a length check.
           model.defaultPartUnitId = DictTypeConvert.ParseInt(data[2]);
        
           // A duplicate id leaves the first row in place and only logs the later one.
           if (!m_dict.ContainsKey(model.id))
           {
               m_dict.Add(model.id, model);
           }
           else
           {
               Debug.LogError("DictPartUnitDefault Parse:Same Key = " + model.id);
           }
       }

       if (m_loadFinishedCallBack != null)
           m_loadFinishedCallBack(GetFileName());
   }   

   /// <summary>
   /// Cache keyed directly by heroId. It is built lazily, never cleared, and not reset by DoParse.
   /// </summary>
   private Dictionary<int, List<Model>> m_heroId_dict;
   /// <summary>
   /// Example: if rows 1 and 4 both have heroId 7, the first call with 7 collects both and stores
   /// the list; later calls return that same List object. A hero with no rows gets a cached empty
   /// list. Calling before DoParse throws, since Dict is null.
   /// </summary>
   public List<Model> GetListByHeroId(int heroId)
   {
       if (m_heroId_dict == null)
       {
           m_heroId_dict = new Dictionary<int, List<Model>>();
       }
       int key = heroId;
       if (m_heroId_dict.ContainsKey(key))
       {
           return m_heroId_dict[key];
       }
    
       List<Model> list = new List<Model>();
    
       // Result order follows the dictionary's enumeration order.
       foreach (Model item in Dict.Values)
       {
           if (item.heroId == heroId)
           {
               list.Add(item);
           }
       }
    
       m_heroId_dict.Add(key, list);
       return list;
   }


   [System.Serializable]
   public class Model
   {
      
    public int id;
 	public int heroId;
 	public int defaultPartUnitId;
   	public Model()
   	{

   	}
   	
   	public virtual Model Clone()
   	{
       return this.MemberwiseClone() as Model;
   	}
   }
}
