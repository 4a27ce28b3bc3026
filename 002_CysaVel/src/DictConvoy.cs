/*
 * Loads convoy.txt into records keyed by int id, each naming a scene id, a list of path point ids
 * and an enemy id. Load builds the path and passes DoParse to a DictFileReader. DoParse rebuilds
 * m_dict and then fires the stored callback with the file name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictConvoy {
	// 属性Dict
    private Dictionary<System.Int32, Model> m_dict;
    // 加载完成回调函数
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	public DictConvoy()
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
    /// Logs and returns null if the table is not parsed yet. A missing id returns null without a
    /// log.
    /// </summary>
    public Model GetModel(System.Int32 id)
	{
        if (m_dict == null)
        {
            Debug.LogError("DictConvoy m_dict Is Null");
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

        
        // 地图Id
        public System.Int32 sceneId;

        
        // 行进点
        public List<System.Int32> pathPoints;

        
        // 对应怪物表
        public System.Int32 sceneEnemyId;

        //克隆
        public virtual Model Clone()
        {
            // Shallow copy: pathPoints is the same list as the stored record's, so editing it on a
            // clone edits the table entry.
            return base.MemberwiseClone() as Model;
        }
	}

	public void Load(string path,DictString_LoadFinishedCallBack callBack)
	{ 
		//加载
        this.m_loadFinishedCallBack = callBack;
        string fileSpec = path;
        if( !fileSpec.EndsWith("/") ){
            // For example, "Dict" becomes "Dict/convoy.txt".
            fileSpec += "/";
        }
        fileSpec += GetFileName();

        DictFileReader fileRaeder = new DictFileReader(fileSpec,DoParse);
    }

    public string GetFileName()
    {
        return "convoy.txt";
    }

    void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<System.Int32, Model>();
        while(true)
        {
            string[] record = fileReader.ReadRow();
            // Reading ends at the first null or empty row.
            if (record == null || record.Length == 0)
            {
                break;
            }
           
            Model model = new Model();

            // Rows need at least four fields. sceneId and sceneEnemyId are stored as read, with no
            // lookup into other tables.
            model.id = DictTypeConvert.ParseInt(record[0]);//ID
			model.sceneId = DictTypeConvert.ParseInt(record[1]);//地图Id
			model.pathPoints = DictTypeConvert.ParseArrayInt(record[2]);//行进点
			model.sceneEnemyId = DictTypeConvert.ParseInt(record[3]);//对应怪物表
            

            // A repeated id keeps the first row and logs each later one.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id,model);
            }
            else
			{
				Debug.LogError("DictConvoy Parse:Same Key = " + model.id);
			}
        }
        //加载完成，但未填充实体
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(this.GetFileName());
        }
    }
}
