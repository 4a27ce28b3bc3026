/*
 * Loads part_unit.txt into Model rows keyed by partUnitId, with twelve converted fields per row.
 * Load stores the callback, joins the folder and file name, and hands DoParse to a DictFileReader.
 * DoParse builds a new dictionary and then reports the file name. Text fields go through
 * ParseTextString, the icon through ParseString and every other field through ParseInt. Lookups
 * return null until DoParse has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class DictPartUnit
{
   private Dictionary<int, Model> m_dict;
   private DictString_LoadFinishedCallBack m_loadFinishedCallBack;


   public DictPartUnit()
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
   /// A null result means one of two things: nothing is loaded yet, which is logged, or no row has
   /// this partUnitId.
   /// </summary>
   public Model GetModel(int partUnitId)
   {
       if (m_dict == null)
       {
           Debug.LogError("DictPartUnit m_dict Is Null");
           return null;
       }
    
       if (m_dict.ContainsKey(partUnitId))
       {
           return m_dict[partUnitId];
       }
    
       return null;
   }

   public void Load(string path, DictString_LoadFinishedCallBack callBack)
   {
       m_loadFinishedCallBack = callBack;

       string file = path;
       // Adds a separator only when it is missing; "cfg" and "cfg/" both give "cfg/part_unit.txt".
       if (!file.EndsWith("/"))
           file += "/";
       file += GetFileName();

       DictFileReader fileReader = new DictFileReader(file, DoParse);
   }

   public string GetFileName()
   {
       return "part_unit.txt";
   }

   private void DoParse(DictFileReader fileReader)
   {
       // 解析字典文件
       m_dict = new Dictionary<int, Model>();

       while (true)
       {
           string[] data = fileReader.ReadRow();
           // Parsing stops at the first null or empty row, so any rows after it are never read.
           if (data == null || data.Length <= 0)
               break;

           Model model = new Model();
        
           // 通过编号,反解索引
           model.partUnitId = DictTypeConvert.ParseInt(data[0]);
           // Rows must have at least twelve fields, since indexes 1 to 11 are read directly.
           model.partId = DictTypeConvert.ParseInt(data[1]);
           model.careerId = DictTypeConvert.ParseInt(data[2]);
           model.starType = DictTypeConvert.ParseInt(data[3]);
           model.unitName = DictTypeConvert.ParseTextString(data[4]);
           model.unitDesc = DictTypeConvert.ParseTextString(data[5]);
           model.icon = DictTypeConvert.ParseString(data[6]);
           model.resId = DictTypeConvert.ParseInt(data[7]);
           model.equipType = DictTypeConvert.ParseInt(data[8]);
           model.nextPartUnitId = DictTypeConvert.ParseInt(data[9]);
           model.prePartUnitId = DictTypeConvert.ParseInt(data[10]);
           model.nextPartUnitLevelLimit = DictTypeConvert.ParseInt(data[11]);
        
           // For a duplicate partUnitId, the first row wins and later rows are logged and dropped.
           if (!m_dict.ContainsKey(model.partUnitId))
           {
               m_dict.Add(model.partUnitId, model);
           }
           else
           {
               Debug.LogError("DictPartUnit Parse:Same Key = " + model.partUnitId);
           }
       }

       // Fires only when a callback was given to Load, and passes the file name once the
       // dictionary is complete.
       if (m_loadFinishedCallBack != null)
           m_loadFinishedCallBack(GetFileName());
   }   



   [System.Serializable]
   public class Model
   {
      
    public int partUnitId;
 	public int partId;
 	public int careerId;
 	public int starType;
 	public string unitName;
 	public string unitDesc;
 	public string icon;
 	public int resId;
 	public int equipType;
 	public int nextPartUnitId;
 	public int prePartUnitId;
 	public int nextPartUnitLevelLimit;
   	public Model()
   	{

   	}
   	
   	public virtual Model Clone()
   	{
       // Makes a shallow copy. Because every field is an int or a string, the copy's fields can be
       // reassigned without touching the cached row.
       return this.MemberwiseClone() as Model;
   	}
   }
}
