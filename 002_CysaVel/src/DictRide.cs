/*
 * Loads ride.txt into id-keyed rows that pair base and growth values for health, physical and
 * magical attack and defence, alongside goods ids and a ruby cost. Load stores the callback and
 * builds the path. DoParse is handed to a DictFileReader; it replaces m_dict with a new
 * dictionary, parses each row and then calls the callback with the file name. Lookups through Dict
 * or GetModel see nothing until that parse has run.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class DictRide
{
    private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack = null;
	
	public DictRide()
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
            Debug.LogError("DictRide m_dict Is Null");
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
		return "ride.txt";
	}
	
	private void DoParse(DictFileReader fileReader)
	{
		// A new dictionary is created on every parse, so a second Load replaces the rows instead
		// of merging with them.
		m_dict = new Dictionary<int, Model>();
		while (true)
		{
			string[] cols = fileReader.ReadRow();
			if(cols == null || cols.Length == 0)
			{
				break;
			}
			Model model = new Model();
			// Columns are positional, and a row needs at least fourteen. The three integer fields
			// come after the id, followed by the base/grow pairs as doubles.
			model.id = DictTypeConvert.ParseInt(cols[0]);
			model.levelUpGoodsId = DictTypeConvert.ParseInt(cols[1]);
			model.qualityUpGoodsId = DictTypeConvert.ParseInt(cols[2]);
			model.resetSkillPointCostRuby = DictTypeConvert.ParseInt(cols[3]);
			model.baseHp = DictTypeConvert.ParseDouble(cols[4]);
			model.growHp = DictTypeConvert.ParseDouble(cols[5]);
			model.basePhyAttack = DictTypeConvert.ParseDouble(cols[6]);
			model.growPhyAttack = DictTypeConvert.ParseDouble(cols[7]);
			model.baseMagAttack = DictTypeConvert.ParseDouble(cols[8]);
			model.growMagAttack = DictTypeConvert.ParseDouble(cols[9]);
			model.basePhyDefence = DictTypeConvert.ParseDouble(cols[10]);
			model.growPhyDefence = DictTypeConvert.ParseDouble(cols[11]);
			model.baseMagDefence = DictTypeConvert.ParseDouble(cols[12]);
			model.growMagDefence = DictTypeConvert.ParseDouble(cols[13]);
            if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
			}
			else
            {
				Debug.LogError("DictRide Parse:Same Key = " + model.id);
			}
		}
		if(m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

	[Serializable]
    public class Model
    {
		public int id;//编号
		public int levelUpGoodsId;//升级使用道具
		public int qualityUpGoodsId;//进阶使用道具
		public int resetSkillPointCostRuby;//重置技能点使用钻石数
		public double baseHp;//生命基值
		public double growHp;//生命成长值
		public double basePhyAttack;//物理攻击
		public double growPhyAttack;//物攻成长值
		public double baseMagAttack;//魔法攻击
		public double growMagAttack;//魔攻成长值
		public double basePhyDefence;//物理防御
		public double growPhyDefence;//物防成长值
		public double baseMagDefence;//魔法防御
		public double growMagDefence;//魔防成长值

        /// <summary>
        /// MemberwiseClone gives a shallow copy, and every field here is a value or a string, so
        /// the clone can be changed without touching the stored row.
        /// </summary>
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
	
}
