/*
 * Loads part_unit_quality.txt into Model rows keyed by qualityId, each with a color string and a
 * level. Load passes DoParse to a DictFileReader, and DoParse fills a new dictionary before
 * calling the stored callback with the file name. GetModel returns null until parsing has run, and
 * also for ids with no row.
 */
using UnityEngine;
using System.Collections.Generic;

public class DictPartUnitQuality
{
   private Dictionary<int, Model> m_dict;
   private DictString_LoadFinishedCallBack m_loadFinishedCallBack;


   public DictPartUnitQuality()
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
   /// Before loading this logs an error and returns null; for an unknown qualityId it returns null
   /// silently.
   /// </summary>
   public Model GetModel(int qualityId)
   {
       if (m_dict == null)
       {
           Debug.LogError("DictPartUnitQuality m_dict Is Null");
           return null;
       }
    
       if (m_dict.ContainsKey(qualityId))
       {
           return m_dict[qualityId];
       }
    
       return null;
   }

   public void Load(string path, DictString_LoadFinishedCallBack callBack)
   {
       m_loadFinishedCallBack = callBack;

       string file = path;
       // A separator is added only if missing, giving "<folder>/part_unit_quality.txt".
       if (!file.EndsWith("/"))
           file += "/";
       file += GetFileName();

       DictFileReader fileReader = new DictFileReader(file, DoParse);
   }

   public string GetFileName()
   {
       return "part_unit_quality.txt";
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
           model.qualityId = DictTypeConvert.ParseInt(data[0]);
           model.color = DictTypeConvert.ParseString(data[1]);
           // Rows need three fields; color goes through ParseString, and qualityId and level
           // through ParseInt.
           model.level = DictTypeConvert.ParseInt(data[2]);
        
           // A repeated qualityId keeps the first row and only logs the later ones.
           if (!m_dict.ContainsKey(model.qualityId))
           {
               m_dict.Add(model.qualityId, model);
           }
           else
           {
               Debug.LogError("DictPartUnitQuality Parse:Same Key = " + model.qualityId);
           }
       }

       // Reported only after every row up to the first null or empty one has been read.
       if (m_loadFinishedCallBack != null)
           m_loadFinishedCallBack(GetFileName());
   }   



   [System.Serializable]
   public class Model
   {
      
    public int qualityId;
 	public string color;
 	public int level;
   	public Model()
   	{

   	}
   	
   	public virtual Model Clone()
   	{
       // Shallow copy; color is a string, so reassigning it on the copy leaves the original
       // unchanged.
       return this.MemberwiseClone() as Model;
   	}
   }
}
