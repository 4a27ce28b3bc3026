/*
 * Loads part_unit_quality_prop_normal.txt into Model rows keyed by qualityId, each carrying two
 * double factors. Load stores the callback, builds the path and hands DoParse to a DictFileReader.
 * DoParse reads rows until ReadRow returns null or an empty array, then reports the file name.
 * Lookups go through GetModel, which returns null until DoParse has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class DictPartUnitQualityPropNormal
{
   private Dictionary<int, Model> m_dict;
   private DictString_LoadFinishedCallBack m_loadFinishedCallBack;


   public DictPartUnitQualityPropNormal()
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
   /// A null result covers both an unloaded table, which is logged, and a qualityId with no row.
   /// </summary>
   public Model GetModel(int qualityId)
   {
       if (m_dict == null)
       {
           Debug.LogError("DictPartUnitQualityPropNormal m_dict Is Null");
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
       // Adds "/" only when the folder path lacks it.
       if (!file.EndsWith("/"))
           file += "/";
       file += GetFileName();

       DictFileReader fileReader = new DictFileReader(file, DoParse);
   }

   public string GetFileName()
   {
       return "part_unit_quality_prop_normal.txt";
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
           // Both factors are parsed with ParseDouble; each row needs at least three fields.
           model.basePropFactor = DictTypeConvert.ParseDouble(data[1]);
           model.growPropFactor = DictTypeConvert.ParseDouble(data[2]);
        
           // For duplicate qualityIds the first row is kept and the rest are logged.
           if (!m_dict.ContainsKey(model.qualityId))
           {
               m_dict.Add(model.qualityId, model);
           }
           else
           {
               Debug.LogError("DictPartUnitQualityPropNormal Parse:Same Key = " + model.qualityId);
           }
       }

       // Runs only if a callback was given, and passes the file name rather than the full path.
       if (m_loadFinishedCallBack != null)
           m_loadFinishedCallBack(GetFileName());
   }   



   [System.Serializable]
   public class Model
   {
      
    public int qualityId;
 	public double basePropFactor;
 	public double growPropFactor;
   	public Model()
   	{

   	}
   	
   	public virtual Model Clone()
   	{
       // Shallow copy of a row made only of an int and two doubles, so the copy shares nothing
       // with the stored row.
       return this.MemberwiseClone() as Model;
   	}
   }
}
