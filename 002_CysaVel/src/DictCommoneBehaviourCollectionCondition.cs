/*
 * Loads commone_behaviour_collection_condition.txt into records keyed by int id, each holding a
 * target collection name, a description and a list of string parameters. Load builds the path and
 * passes DoParse to a DictFileReader. DoParse rebuilds m_dict from the rows and then passes the
 * file name to the stored callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//复合节点转换条件表
public class DictCommoneBehaviourCollectionCondition {
	// 属性Dict
    private Dictionary<System.Int32, Model> m_dict;
    // 加载完成回调函数
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	public DictCommoneBehaviourCollectionCondition()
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
    /// Returns null both before parsing, with an error log, and for a missing id, silently.
    /// </summary>
    public Model GetModel(System.Int32 id)
	{
        if (m_dict == null)
        {
            Debug.LogError("DictCommoneBehaviourCollectionCondition m_dict Is Null");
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

        
        // 切换行为集合
        public string exchangeBehaviorCollectionName;

        
        // 行为集合描述
        public string exchangeBehaviorCollectionDesc;

        
        // 转换条件参数
        public List<string> beParams;

        //克隆
        public virtual Model Clone()
        {
            // Shallow copy: beParams is shared with the stored record, while the strings and id
            // are copied.
            return base.MemberwiseClone() as Model;
        }
	}

	public void Load(string path,DictString_LoadFinishedCallBack callBack)
	{ 
		//加载
        this.m_loadFinishedCallBack = callBack;
        string fileSpec = path;
        // "Dict" and "Dict/" both resolve to "Dict/commone_behaviour_collection_condition.txt".
        if( !fileSpec.EndsWith("/") ){
            fileSpec += "/";
        }
        fileSpec += GetFileName();

        DictFileReader fileRaeder = new DictFileReader(fileSpec,DoParse);
    }

    public string GetFileName()
    {
        return "commone_behaviour_collection_condition.txt";
    }

    void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<System.Int32, Model>();
        while(true)
        {
            string[] record = fileReader.ReadRow();
            // Stops at the first null or empty row.
            if (record == null || record.Length == 0)
            {
                break;
            }
           
            Model model = new Model();

            // Each row needs at least four fields; a shorter one throws before it is stored.
            model.id = DictTypeConvert.ParseInt(record[0]);//唯一ID
			model.exchangeBehaviorCollectionName = DictTypeConvert.ParseString(record[1]);//切换行为集合
			model.exchangeBehaviorCollectionDesc = DictTypeConvert.ParseString(record[2]);//行为集合描述
			model.beParams = DictTypeConvert.ParseArrayString(record[3]);//转换条件参数
            

            // First row per id wins; duplicates are logged and dropped.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id,model);
            }
            else
			{
				Debug.LogError("DictCommoneBehaviourCollectionCondition Parse:Same Key = " + model.id);
			}
        }
        //加载完成，但未填充实体
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(this.GetFileName());
        }
    }
}
