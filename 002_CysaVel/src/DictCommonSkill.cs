/*
 * Loads common_skill.txt into records keyed by the id column, each with a skill id, cast rate,
 * weight, level and a list of extra string parameters. Load builds the path and passes DoParse to
 * a DictFileReader, and DoParse rebuilds m_dict and then fires the stored callback. The
 * parameterless Load reads from "Dict/" with no callback, and Unload drops the table so that
 * GetModel reports null until the next parse.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictCommonSkill {
	// 属性Dict
    private Dictionary<System.Int32, Model> m_dict;
    // 加载完成回调函数
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	public DictCommonSkill()
	{
	}

    public Dictionary<System.Int32, Model> Dict
    {
        get
        {
            return m_dict;
        }
    }

    public Model GetModel(System.Int32 id)
	{
        if (m_dict == null)
        {
            Debug.LogError("DictCommonSkill m_dict Is Null");
            return null;
        }       
        // A missing id returns null silently; only the not-yet-parsed case logs.
        if (m_dict.ContainsKey(id)) return m_dict[id];
        return null;
	}

	[System.SerializableAttribute]
	public class Model
    { 
		
        // 技能组id
        public System.Int32 id;

        
        // 同一状态下释放概率id,同一状态不同技能替换优先级
        public System.Int32 skillID;

        
        // 释放率
        public double skillCastRadio;

        
        // 技能释放优先级 区分同一状态下释放概率id的相对优先级 数值 0，1，2，3...（数值入越大优先级越高）
        public System.Int32 skillWeight;

        
        // 技能等级
        public System.Int32 skillLev;

        
        // 附加参数
        public List<string> add_params;

        //克隆
        public virtual Model Clone()
        {
            // Shallow copy: add_params stays shared with the stored record, so editing the clone's
            // list also edits the table entry.
            return base.MemberwiseClone() as Model;
        }
	}

	public void Load(string path,DictString_LoadFinishedCallBack callBack)
	{ 
		//加载
        this.m_loadFinishedCallBack = callBack;
        string fileSpec = path;
        if( !fileSpec.EndsWith("/") ){
            fileSpec += "/";
        }
        fileSpec += GetFileName();

        DictFileReader fileRaeder = new DictFileReader(fileSpec,DoParse);
    }

    public string GetFileName()
    {
        return "common_skill.txt";
    }

    void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<System.Int32, Model>();
        while(true)
        {
            string[] record = fileReader.ReadRow();
            // The first null or empty row ends the loop.
            if (record == null || record.Length == 0)
            {
                break;
            }
           
            Model model = new Model();

            // Indices run to 5, so each row needs at least six fields or the parse throws.
            model.id = DictTypeConvert.ParseInt(record[0]);//技能组id
			model.skillID = DictTypeConvert.ParseInt(record[1]);//同一状态下释放概率id,同一状态不同技能替换优先级
			model.skillCastRadio = DictTypeConvert.ParseDouble(record[2]);//释放率
			model.skillWeight = DictTypeConvert.ParseInt(record[3]);//技能释放优先级 区分同一状态下释放概率id的相对优先级 数值 0，1，2，3...（数值入越大优先级越高）
			model.skillLev = DictTypeConvert.ParseInt(record[4]);//技能等级
			model.add_params = DictTypeConvert.ParseArrayString(record[5]);//附加参数
            

            // The key is id alone. Several rows sharing an id leave only the first in the table,
            // and the others are logged.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id,model);
            }
            else
			{
				Debug.LogError("DictCommonSkill Parse:Same Key = " + model.id);
			}
        }
        //加载完成，但未填充实体
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(this.GetFileName());
        }
    }

    /// <summary>
    /// Reads "Dict/common_skill.txt" and passes a null callback, so no one is told when parsing
    /// ends.
    /// </summary>
    public void Load()
    {
        this.Load("Dict/", null);
    }

    public void Unload()
    {
        // Throws NullReferenceException if the table was never parsed or is already unloaded.
        // Afterwards GetModel logs and returns null until a reload.
        m_dict.Clear();
        m_dict = null;
    }
}
