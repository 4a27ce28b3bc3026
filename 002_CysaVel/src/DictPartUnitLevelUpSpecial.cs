/*
 * Loads part_unit_level_up_special.txt into Model rows keyed by id, each holding partId, level and
 * exp. DoParse fills m_dict from rows of four fields and then reports the file name through the
 * callback. GetModel(partId, level) and GetMaxLevel(partId) scan the loaded rows and cache their
 * answers in two lazily created maps that DoParse never resets. Both queries therefore need
 * DoParse to have run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class DictPartUnitLevelUpSpecial
{
   private Dictionary<int, Model> m_dict;
   private DictString_LoadFinishedCallBack m_loadFinishedCallBack;


   public DictPartUnitLevelUpSpecial()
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
   /// This overload looks up by row id. It returns null for a missing id, and before loading it
   /// also logs an error.
   /// </summary>
   public Model GetModel(int id)
   {
       if (m_dict == null)
       {
           Debug.LogError("DictPartUnitLevelUpSpecial m_dict Is Null");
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
       // Appends "/" only when the path lacks it.
       if (!file.EndsWith("/"))
           file += "/";
       file += GetFileName();

       DictFileReader fileReader = new DictFileReader(file, DoParse);
   }

   public string GetFileName()
   {
       return "part_unit_level_up_special.txt";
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
           model.partId = DictTypeConvert.ParseInt(data[1]);
           model.level = DictTypeConvert.ParseInt(data[2]);
           // Rows need four fields, read by index.
           model.exp = DictTypeConvert.ParseInt(data[3]);
        
           // Duplicate ids keep the first row and log each repeat.
           if (!m_dict.ContainsKey(model.id))
           {
               m_dict.Add(model.id, model);
           }
           else
           {
               Debug.LogError("DictPartUnitLevelUpSpecial Parse:Same Key = " + model.id);
           }
       }

       if (m_loadFinishedCallBack != null)
           m_loadFinishedCallBack(GetFileName());
   }   

   /// <summary>
   /// Maps a "partId=..&amp;level=.." key to the first matching row, or to null.
   /// </summary>
   private Dictionary<string, Model> m_partId_level_dict;
   /// <summary>
   /// Takes the first row in enumeration order with this part and level. A miss caches null, so
   /// later calls with the same pair return null without scanning. It throws if called before
   /// DoParse, since Dict is then null.
   /// </summary>
   public Model GetModel(int partId, int level)
   {
       if (m_partId_level_dict == null)
       {
           m_partId_level_dict = new Dictionary<string, Model>();
       }
       string key = GetKey_PartId_Level( partId, level);
       if (m_partId_level_dict.ContainsKey(key))
       {
           return m_partId_level_dict[key];
       }
    
       Model ret = null;
       foreach (Model item in Dict.Values)
       {
           if (item.partId == partId
               && item.level == level)
           {
               ret = item;
               break;
           }
       }
    
       m_partId_level_dict.Add(key, ret);
       return ret;
   }

   /// <summary>
   /// Example: part 4 at level 20 gives "partId=4&amp;level=20".
   /// </summary>
   private string GetKey_PartId_Level(int partId, int level)
   {
       return "partId=" + partId
               + "&level=" + level
               ;
   }
   /// <summary>
   /// Maximum level cached per partId, keyed by the int itself.
   /// </summary>
   private Dictionary<int, int> m_max_level_dict;
   /// <summary>
   /// Example: part 4 with rows at levels 1, 2 and 9 returns 9. A part with no rows, or only levels
   /// of 0 or below, returns 0, which is cached too.
   /// </summary>
   public int GetMaxLevel(int partId)
   {
       if (m_max_level_dict == null)
       {
           m_max_level_dict = new Dictionary<int, int>();
       }
       int key = partId;
       if (m_max_level_dict.ContainsKey(key))
       {
           return m_max_level_dict[key];
       }
    
       int ret = 0;
       foreach (Model item in Dict.Values)
       {
           if (item.partId == partId
               && item.level > ret)
           {
               ret = item.level;
           }
       }
    
       m_max_level_dict.Add(key, ret);
       return ret;
   }


   [System.Serializable]
   public class Model
   {
      
    public int id;
 	public int partId;
 	public int level;
 	public int exp;
   	public Model()
   	{

   	}
   	
   	public virtual Model Clone()
   	{
       // Shallow copy; all fields are ints, so the copy is independent of the stored row.
       return this.MemberwiseClone() as Model;
   	}
   }
}
