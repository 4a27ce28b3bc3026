/*
 * Loads commone_behaviour.txt into records keyed by int id, each with a name, a description, a
 * priority and a list of string parameters. Load builds the path and passes DoParse to a
 * DictFileReader. DoParse replaces m_dict, fills it row by row, and then reports the file name to
 * the stored callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//Ai行为树原子节点表
public class DictCommoneBehaviour {
	// 属性Dict
    private Dictionary<System.Int32, Model> m_dict;
    // 加载完成回调函数
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	public DictCommoneBehaviour()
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
    /// Null with an error log before parsing; null without a log for an id not in the table.
    /// </summary>
    public Model GetModel(System.Int32 id)
	{
        if (m_dict == null)
        {
            Debug.LogError("DictCommoneBehaviour m_dict Is Null");
            return null;
        }       
        if (m_dict.ContainsKey(id)) return m_dict[id];
        return null;
	}

	[System.SerializableAttribute]
	public class Model
    { 
		
        // 唯一ID
        public System.Int32 id;

        
        // 原子行为名称
        public string behaviorName;

        
        // 原子行为描述
        public string behaviorDesc;

        
        // 行为优先级
        public System.Int32 priority;

        
        // 行为AP参数
        public List<string> beParams;

        //克隆
        public virtual Model Clone()
        {
            // Shallow copy: beParams is the same list object as in the stored record, so list
            // edits on a clone reach the table.
            return base.MemberwiseClone() as Model;
        }
	}

	public void Load(string path,DictString_LoadFinishedCallBack callBack)
	{ 
		//加载
        this.m_loadFinishedCallBack = callBack;
        string fileSpec = path;
        if( !fileSpec.EndsWith("/") ){
            // "Dict" becomes "Dict/commone_behaviour.txt"; a trailing slash is never doubled.
            fileSpec += "/";
        }
        fileSpec += GetFileName();

        DictFileReader fileRaeder = new DictFileReader(fileSpec,DoParse);
    }

    public string GetFileName()
    {
        return "commone_behaviour.txt";
    }

    void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<System.Int32, Model>();
        while(true)
        {
            string[] record = fileReader.ReadRow();
            // Reading stops at the first null or empty row.
            if (record == null || record.Length == 0)
            {
                break;
            }
           
            Model model = new Model();

            // Each row needs at least five fields; fewer throws IndexOutOfRangeException and the
            // callback is skipped.
            model.id = DictTypeConvert.ParseInt(record[0]);//唯一ID
			model.behaviorName = DictTypeConvert.ParseString(record[1]);//原子行为名称
			model.behaviorDesc = DictTypeConvert.ParseString(record[2]);//原子行为描述
			model.priority = DictTypeConvert.ParseInt(record[3]);//行为优先级
			model.beParams = DictTypeConvert.ParseArrayString(record[4]);//行为AP参数
            

            // The first row per id is kept; later duplicates are logged and discarded.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id,model);
            }
            else
			{
				Debug.LogError("DictCommoneBehaviour Parse:Same Key = " + model.id);
			}
        }
        //加载完成，但未填充实体
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(this.GetFileName());
        }
    }
}
