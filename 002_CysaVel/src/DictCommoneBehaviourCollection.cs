/*
 * Loads commone_behaviour_collection.txt into records keyed by int id. Each record groups a list
 * of ids from another table with a show flag, a priority and a condition id. Load builds the path
 * and passes DoParse to a DictFileReader. DoParse rebuilds m_dict and then calls the stored
 * callback with the file name. Lookups through GetModel or Dict see nothing until that parse has
 * run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//Ai行为树复合节点表
public class DictCommoneBehaviourCollection {
	// 属性Dict
    private Dictionary<System.Int32, Model> m_dict;
    // 加载完成回调函数
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	public DictCommoneBehaviourCollection()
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
    /// Logs and returns null before parsing. An unknown id also gives null, but without a log.
    /// </summary>
    public Model GetModel(System.Int32 id)
	{
        if (m_dict == null)
        {
            Debug.LogError("DictCommoneBehaviourCollection m_dict Is Null");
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

        
        // 行为集合描述
        public string behaviorDesc;

        
        // 原子行为id
        public List<System.Int32> commonBehaviourIDs;

        
        // 是否在显示物中显示
        public System.Int32 Show;

        
        // 行为优先级
        public System.Int32 priority;

        
        // 转换条件ID
        public System.Int32 exchangeConditionID;

        //克隆
        public virtual Model Clone()
        {
            // Shallow copy: commonBehaviourIDs is shared with the stored record, so adding or
            // removing ids on a clone changes the table entry.
            return base.MemberwiseClone() as Model;
        }
	}

	public void Load(string path,DictString_LoadFinishedCallBack callBack)
	{ 
		//加载
        this.m_loadFinishedCallBack = callBack;
        string fileSpec = path;
        if( !fileSpec.EndsWith("/") ){
            // For example, "Dict" becomes "Dict/commone_behaviour_collection.txt".
            fileSpec += "/";
        }
        fileSpec += GetFileName();

        DictFileReader fileRaeder = new DictFileReader(fileSpec,DoParse);
    }

    public string GetFileName()
    {
        return "commone_behaviour_collection.txt";
    }

    void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<System.Int32, Model>();
        while(true)
        {
            string[] record = fileReader.ReadRow();
            // A null or empty row ends the loop, and later rows are not read.
            if (record == null || record.Length == 0)
            {
                break;
            }
           
            Model model = new Model();

            // Rows need at least six fields. The id list and exchangeConditionID are stored as
            // plain numbers, with no check here that they exist in any other table.
            model.id = DictTypeConvert.ParseInt(record[0]);//唯一ID
			model.behaviorDesc = DictTypeConvert.ParseString(record[1]);//行为集合描述
			model.commonBehaviourIDs = DictTypeConvert.ParseArrayInt(record[2]);//原子行为id
			model.Show = DictTypeConvert.ParseInt(record[3]);//是否在显示物中显示
			model.priority = DictTypeConvert.ParseInt(record[4]);//行为优先级
			model.exchangeConditionID = DictTypeConvert.ParseInt(record[5]);//转换条件ID
            

            // A repeated id keeps its first row; each later one is only logged.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id,model);
            }
            else
			{
				Debug.LogError("DictCommoneBehaviourCollection Parse:Same Key = " + model.id);
			}
        }
        //加载完成，但未填充实体
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(this.GetFileName());
        }
    }
}
