/*
 * Loads common_config.txt into id-keyed records that each hold one string value. The flow is Load
 * building the path, DoParse refilling m_dict from the reader's rows, and the stored callback
 * receiving the file name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//通用配置
public class DictCommonConfig {
	// 属性Dict
    private Dictionary<System.Int32, Model> m_dict;
    // 加载完成回调函数
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	public DictCommonConfig()
	{
	}

    public Dictionary<System.Int32, Model> Dict
    {
        get
        {
            return m_dict;
        }
    }

    /// <summary>
    /// Logs and returns null if called before DoParse has built the dictionary. An unknown id
    /// returns null without a log.
    /// </summary>
    public Model GetModel(System.Int32 id)
	{
        if (m_dict == null)
        {
            Debug.LogError("DictCommonConfig m_dict Is Null");
            return null;
        }       
        if (m_dict.ContainsKey(id)) return m_dict[id];
        return null;
	}

	[System.SerializableAttribute]
	public class Model
    { 
		
        // ID
        public System.Int32 id;

        
        // 对应值
        public string nameValue;

        //克隆
        public virtual Model Clone()
        {
            // Shallow copy; both fields are an int and a string, so the clone is independent of
            // the stored record.
            return base.MemberwiseClone() as Model;
        }
	}

	public void Load(string path,DictString_LoadFinishedCallBack callBack)
	{ 
		//加载
        this.m_loadFinishedCallBack = callBack;
        string fileSpec = path;
        // "Dict" and "Dict/" both end up as "Dict/common_config.txt".
        if( !fileSpec.EndsWith("/") ){
            fileSpec += "/";
        }
        fileSpec += GetFileName();

        DictFileReader fileRaeder = new DictFileReader(fileSpec,DoParse);
    }

    public string GetFileName()
    {
        return "common_config.txt";
    }

    void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<System.Int32, Model>();
        while(true)
        {
            string[] record = fileReader.ReadRow();
            // Parsing ends at the first null or empty row.
            if (record == null || record.Length == 0)
            {
                break;
            }
           
            Model model = new Model();

            // Each row needs at least two fields, or the indexing throws and the parse stops
            // before the callback.
            model.id = DictTypeConvert.ParseInt(record[0]);//ID
			model.nameValue = DictTypeConvert.ParseString(record[1]);//对应值
            

            // For a repeated id, the first value is kept and each later one is logged.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id,model);
            }
            else
			{
				Debug.LogError("DictCommonConfig Parse:Same Key = " + model.id);
			}
        }
        //加载完成，但未填充实体
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(this.GetFileName());
        }
    }
}
