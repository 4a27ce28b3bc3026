/*
 * Loads common_effect.txt into records keyed by int id, each giving a preload flag, a resource
 * value and a duration. Load builds "<folder>/common_effect.txt" and passes DoParse to a
 * DictFileReader. DoParse rebuilds m_dict from the rows and then notifies the stored callback with
 * the file name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//通用效果
public class DictCommonEffect {
	// 属性Dict
    private Dictionary<System.Int32, Model> m_dict;
    // 加载完成回调函数
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	public DictCommonEffect()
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
    /// Returns null in two cases, before parsing (with an error log) and for an unknown id
    /// (silently), so callers cannot tell them apart from the return value alone.
    /// </summary>
    public Model GetModel(System.Int32 id)
	{
        if (m_dict == null)
        {
            Debug.LogError("DictCommonEffect m_dict Is Null");
            return null;
        }       
        if (m_dict.ContainsKey(id)) return m_dict[id];
        return null;
	}

	/// <summary>
	/// preloadType and continueTime hold the raw parsed numbers. Nothing in this class acts on
	/// them.
	/// </summary>
	[System.SerializableAttribute]
	public class Model
    { 
		
        // ID
        public System.Int32 id;

        
        // 是否预加载 1预加载
        public System.Int32 preloadType;

        
        // 资源值
        public string resValue;

        
        // 持续时间
        public double continueTime;

        //克隆
        public virtual Model Clone()
        {
            // Shallow copy; all four fields are value types or strings, so the clone can be
            // changed freely.
            return base.MemberwiseClone() as Model;
        }
	}

	public void Load(string path,DictString_LoadFinishedCallBack callBack)
	{ 
		//加载
        this.m_loadFinishedCallBack = callBack;
        string fileSpec = path;
        // For example, "Res/Dict" becomes "Res/Dict/common_effect.txt".
        if( !fileSpec.EndsWith("/") ){
            fileSpec += "/";
        }
        fileSpec += GetFileName();

        DictFileReader fileRaeder = new DictFileReader(fileSpec,DoParse);
    }

    public string GetFileName()
    {
        return "common_effect.txt";
    }

    void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<System.Int32, Model>();
        while(true)
        {
            string[] record = fileReader.ReadRow();
            // A null or empty row ends reading, and nothing after it is parsed.
            if (record == null || record.Length == 0)
            {
                break;
            }
           
            Model model = new Model();

            // Rows need at least four fields; fewer throws IndexOutOfRangeException before the row
            // is stored.
            model.id = DictTypeConvert.ParseInt(record[0]);//ID
			model.preloadType = DictTypeConvert.ParseInt(record[1]);//是否预加载 1预加载
			model.resValue = DictTypeConvert.ParseString(record[2]);//资源值
			model.continueTime = DictTypeConvert.ParseDouble(record[3]);//持续时间
            

            // Duplicate ids keep the first row and log the rest.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id,model);
            }
            else
			{
				Debug.LogError("DictCommonEffect Parse:Same Key = " + model.id);
			}
        }
        //加载完成，但未填充实体
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(this.GetFileName());
        }
    }
}
