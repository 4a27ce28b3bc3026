/*
 * Loads the part.txt table into a dictionary of Model rows keyed by partId and answers lookups by
 * that id. Load stores the callback, builds the file path and passes DoParse to a DictFileReader.
 * DoParse reads rows until ReadRow returns null or an empty array, converts three fields per row,
 * and then reports the file name through the stored callback. Until DoParse has run, m_dict is
 * null, so Dict returns null and GetModel logs an error.
 */
using UnityEngine;
using System.Collections.Generic;

public class DictPart
{
   private Dictionary<int, Model> m_dict;
   private DictString_LoadFinishedCallBack m_loadFinishedCallBack;


   public DictPart()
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
   /// Returns null in two cases: before loading, which is also logged, and for an id that has no
   /// row.
   /// </summary>
   public Model GetModel(int partId)
   {
       if (m_dict == null)
       {
           Debug.LogError("DictPart m_dict Is Null");
           return null;
       }
    
       if (m_dict.ContainsKey(partId))
       {
           return m_dict[partId];
       }
    
       return null;
   }

   public void Load(string path, DictString_LoadFinishedCallBack callBack)
   {
       m_loadFinishedCallBack = callBack;

       string file = path;
       // A separator is added only when it is missing, so "dict" and "dict/" both become
       // "dict/part.txt"; an empty path gives "/part.txt".
       if (!file.EndsWith("/"))
           file += "/";
       file += GetFileName();

       DictFileReader fileReader = new DictFileReader(file, DoParse);
   }

   public string GetFileName()
   {
       return "part.txt";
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
           model.partId = DictTypeConvert.ParseInt(data[0]);
           // Each row needs at least three fields, because indexes 1 and 2 are read without a
           // length check.
           model.unlockLevel = DictTypeConvert.ParseInt(data[1]);
           model.expGoodsType = DictTypeConvert.ParseInt(data[2]);
        
           // On a repeated partId the first row is kept and each later one is only logged.
           if (!m_dict.ContainsKey(model.partId))
           {
               m_dict.Add(model.partId, model);
           }
           else
           {
               Debug.LogError("DictPart Parse:Same Key = " + model.partId);
           }
       }

       // The callback runs after the whole table is parsed and receives the bare file name, not
       // the full path.
       if (m_loadFinishedCallBack != null)
           m_loadFinishedCallBack(GetFileName());
   }   



   [System.Serializable]
   public class Model
   {
      
    public int partId;
 	public int unlockLevel;
 	public int expGoodsType;
   	public Model()
   	{

   	}
   	
   	public virtual Model Clone()
   	{
       return this.MemberwiseClone() as Model;
   	}
   }
}
