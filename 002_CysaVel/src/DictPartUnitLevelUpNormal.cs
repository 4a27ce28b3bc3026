/*
 * Loads part_unit_level_up_normal.txt into Model rows keyed by id, each holding heroAptitude,
 * partId, level and costGold. After DoParse fills m_dict and fires the callback, two cached
 * queries scan it. One finds the row for an aptitude, part and level; the other finds the highest
 * level for an aptitude and part. Both caches are created on first use, keyed by text built from
 * the arguments, and are not cleared by a later DoParse.
 */
using UnityEngine;
using System.Collections.Generic;

public class DictPartUnitLevelUpNormal
{
   private Dictionary<int, Model> m_dict;
   private DictString_LoadFinishedCallBack m_loadFinishedCallBack;


   public DictPartUnitLevelUpNormal()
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
   /// This overload looks up by row id; the three-argument overload below searches by content
   /// instead.
   /// </summary>
   public Model GetModel(int id)
   {
       if (m_dict == null)
       {
           Debug.LogError("DictPartUnitLevelUpNormal m_dict Is Null");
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
       // Adds a separator only when missing, so the file name is joined cleanly to either form of
       // the folder path.
       if (!file.EndsWith("/"))
           file += "/";
       file += GetFileName();

       DictFileReader fileReader = new DictFileReader(file, DoParse);
   }

   public string GetFileName()
   {
       return "part_unit_level_up_normal.txt";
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
           model.heroAptitude = DictTypeConvert.ParseInt(data[1]);
           model.partId = DictTypeConvert.ParseInt(data[2]);
           model.level = DictTypeConvert.ParseInt(data[3]);
           // Each row needs five integer fields.
           model.costGold = DictTypeConvert.ParseInt(data[4]);
        
           // If an id repeats, the first row stays and later rows are logged and skipped.
           if (!m_dict.ContainsKey(model.id))
           {
               m_dict.Add(model.id, model);
           }
           else
           {
               Debug.LogError("DictPartUnitLevelUpNormal Parse:Same Key = " + model.id);
           }
       }

       if (m_loadFinishedCallBack != null)
           m_loadFinishedCallBack(GetFileName());
   }   

   /// <summary>
   /// Cache from a text key to the found row, or to null when nothing matched.
   /// </summary>
   private Dictionary<string, Model> m_heroAptitude_partId_level_dict;
   /// <summary>
   /// Returns the first row in enumeration order that matches all three values. A miss caches null,
   /// so repeated misses skip the scan. Dict is enumerated without a null check, so this must run
   /// only after DoParse has filled it.
   /// </summary>
   public Model GetModel(int heroAptitude, int partId, int level)
   {
       if (m_heroAptitude_partId_level_dict == null)
       {
           m_heroAptitude_partId_level_dict = new Dictionary<string, Model>();
       }
       string key = GetKey_HeroAptitude_PartId_Level( heroAptitude, partId, level);
       if (m_heroAptitude_partId_level_dict.ContainsKey(key))
       {
           return m_heroAptitude_partId_level_dict[key];
       }
    
       Model ret = null;
       foreach (Model item in Dict.Values)
       {
           if (item.heroAptitude == heroAptitude
               && item.partId == partId
               && item.level == level)
           {
               ret = item;
               break;
           }
       }
    
       m_heroAptitude_partId_level_dict.Add(key, ret);
       return ret;
   }

   /// <summary>
   /// Example: aptitude 2, part 1, level 10 give "heroAptitude=2&amp;partId=1&amp;level=10".
   /// </summary>
   private string GetKey_HeroAptitude_PartId_Level(int heroAptitude, int partId, int level)
   {
       return "heroAptitude=" + heroAptitude
               + "&partId=" + partId
               + "&level=" + level
               ;
   }
   /// <summary>
   /// Holds the maxima separately from the row cache, keyed by aptitude and part.
   /// </summary>
   private Dictionary<string, int> m_max_level_dict;
   /// <summary>
   /// Example: rows for aptitude 2 and part 1 with levels 1, 5 and 3 give 5. Because the search
   /// starts from 0, no match, or only levels of 0 or below, yields 0, and that 0 is cached as
   /// well.
   /// </summary>
   public int GetMaxLevel(int heroAptitude, int partId)
   {
       if (m_max_level_dict == null)
       {
           m_max_level_dict = new Dictionary<string, int>();
       }
       string key = GetKey_HeroAptitude_PartId( heroAptitude, partId);
       if (m_max_level_dict.ContainsKey(key))
       {
           return m_max_level_dict[key];
       }
    
       int ret = 0;
       foreach (Model item in Dict.Values)
       {
           if (item.heroAptitude == heroAptitude
               && item.partId == partId
               && item.level > ret)
           {
               ret = item.level;
           }
       }
    
       m_max_level_dict.Add(key, ret);
       return ret;
   }

   /// <summary>
   /// Example: aptitude 2 and part 1 give "heroAptitude=2&amp;partId=1".
   /// </summary>
   private string GetKey_HeroAptitude_PartId(int heroAptitude, int partId)
   {
       return "heroAptitude=" + heroAptitude
               + "&partId=" + partId
               ;
   }


   [System.Serializable]
   public class Model
   {
      
    public int id;
 	public int heroAptitude;
 	public int partId;
 	public int level;
 	public int costGold;
   	public Model()
   	{

   	}
   	
   	public virtual Model Clone()
   	{
       return this.MemberwiseClone() as Model;
   	}
   }
}
