/*
 * Loads ride_quality.txt into id-keyed rows for each ride quality stage: display text and icon,
 * rates, the skill it unlocks, level and material requirements, and model placement. Load keeps
 * the callback and resolves the path, and DoParse fills m_dict and then reports the file name. The
 * two helpers below query the loaded table: GetMaxQuality counts rows, and RideQuaModle finds a
 * row by skill id rather than by key.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class DictRideQuality
{
    private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack = null;
	
	public DictRideQuality()
	{
		
	}
	
	public Dictionary<int, Model> Dict
	{
        get { return m_dict; }
    }

    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictRideQuality m_dict Is Null");
            return null;
        }

        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        return null;
    }

	/// <param name="callBack">Call back.</param>
	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		string fileName = path;
		if(!fileName.EndsWith("/"))
		{
			fileName += "/";
		}
		fileName += GetFileName();
		DictFileReader fileReader = new DictFileReader(fileName,DoParse);
	}
	
	public string GetFileName()
	{
		return "ride_quality.txt";
	}
	
	private void DoParse(DictFileReader fileReader)
	{
		// A fresh dictionary is made on each parse, so a repeated Load drops the old rows.
		m_dict = new Dictionary<int, Model>();
		while (true)
		{
			string[] cols = fileReader.ReadRow();
			if(cols == null || cols.Length == 0)
			{
				break;
			}
			Model model = new Model();
			// Each row needs nineteen columns, cols[0] to cols[18]. qualityId is stored apart from
			// the id key, so GetModel looks up by id only.
			model.id = DictTypeConvert.ParseInt(cols[0]);
			model.qualityId = DictTypeConvert.ParseInt(cols[1]);
			model.name = DictTypeConvert.ParseTextString(cols[2]);
			model.desc = DictTypeConvert.ParseTextString(cols[3]);
			model.res = DictTypeConvert.ParseInt(cols[4]);
			model.color = DictTypeConvert.ParseString(cols[5]);
			model.baseRate = DictTypeConvert.ParseDouble(cols[6]);
			model.growRate = DictTypeConvert.ParseDouble(cols[7]);
			model.skillId = DictTypeConvert.ParseInt(cols[8]);
			model.levelLimit = DictTypeConvert.ParseInt(cols[9]);
			model.needGoodsNum = DictTypeConvert.ParseInt(cols[10]);
			model.needGold = DictTypeConvert.ParseInt(cols[11]);
			model.skillRate = DictTypeConvert.ParseDouble(cols[12]);
			model.isNeedRide = DictTypeConvert.ParseInt(cols[13]);
			model.getSkillPoint = DictTypeConvert.ParseInt(cols[14]);
			model.speedAddPercent = DictTypeConvert.ParseDouble(cols[15]);
			model.resScale = DictTypeConvert.ParseDouble(cols[16]);
			model.resHeight = DictTypeConvert.ParseDouble(cols[17]);
			model.headInfoHeight = DictTypeConvert.ParseDouble(cols[18]);
            if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
			}
			else
            {
				Debug.LogError("DictRideQuality Parse:Same Key = " + model.id);
			}
		}
		if(m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

	#region extern

	//获取最大品阶
	public int GetMaxQuality()
	{
		// Returns the row count, which is the highest stage only if there is one row per stage.
		// Dict is null before parsing, so calling this earlier throws.
		return Dict.Count;
	}

	//根据能力技能Id查找品阶信息
	public Model RideQuaModle(int skillid)
	{
		// Scans every row in turn and returns the first one whose skillId matches, or null when
		// none does. If two rows share a skillId, which one comes back depends on the dictionary's
		// enumeration order.
		foreach (Model dqmodle in Dict.Values)
		{
			if (dqmodle.skillId == skillid)
				return dqmodle;
		}

		return null;
	}

	[Serializable]
    public class Model
    {
		public int id;//编号
		public int qualityId;//品质id
		public string name;//品质名称
		public string desc;//品质描述
		public int res;//品质图标
		public string color;//颜色值
		public double baseRate;//品质基础骑、御概率
		public double growRate;//进阶增长系分数
		public int skillId;//技能id
		public int levelLimit;//解锁技能需要等级(必须在前一品阶升完后，才能进行进阶)
		public int needGoodsNum;//进阶需要材料数
		public int needGold;//进阶需要的金币数
		public double skillRate;//技能触发概率
		public int isNeedRide;//是否骑
		public int getSkillPoint;//获得技能点数
		public double speedAddPercent;//御加成速度百分比
		public double resScale;//缩放比例
		public double resHeight;//模型高度
		public double headInfoHeight;//头顶高度

        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }

	#endregion
}
