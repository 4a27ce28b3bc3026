/*
 * Loads ride_costume.txt into id-keyed costume rows holding display text, cost and duration, stat
 * bonuses, a list of skill ids and model placement values. Load saves the callback and resolves
 * the file under the given path. DoParse, called through the DictFileReader, fills a new m_dict
 * and then reports the file name through the callback. Name and description go through
 * ParseTextString while color goes through ParseString.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class DictRideCostume
{
    private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack = null;
	
	public DictRideCostume()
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
            Debug.LogError("DictRideCostume m_dict Is Null");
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
		// The callback is stored before the reader is created, so it is already set whenever
		// DoParse runs.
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
		return "ride_costume.txt";
	}
	
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		while (true)
		{
			string[] cols = fileReader.ReadRow();
			if(cols == null || cols.Length == 0)
			{
				break;
			}
			Model model = new Model();
			// A row needs at least twenty-two columns, cols[0] to cols[21], in the order the
			// fields are assigned here.
			model.id = DictTypeConvert.ParseInt(cols[0]);
			model.name = DictTypeConvert.ParseTextString(cols[1]);
			model.desc = DictTypeConvert.ParseTextString(cols[2]);
			model.res = DictTypeConvert.ParseInt(cols[3]);
			model.quality = DictTypeConvert.ParseInt(cols[4]);
			model.color = DictTypeConvert.ParseString(cols[5]);
			model.needGoodsId = DictTypeConvert.ParseInt(cols[6]);
			model.needGoodsNum = DictTypeConvert.ParseInt(cols[7]);
			// skillIds is built from a single cell by ParseArrayInt, and nothing in this class
			// picks among the ids.
			model.skillIds = DictTypeConvert.ParseArrayInt(cols[8]);
			model.continueTime = DictTypeConvert.ParseInt(cols[9]);
			model.baseHp = DictTypeConvert.ParseDouble(cols[10]);
			model.baseAttack = DictTypeConvert.ParseDouble(cols[11]);
			model.basePhyDefence = DictTypeConvert.ParseDouble(cols[12]);
			model.baseMgcDefence = DictTypeConvert.ParseDouble(cols[13]);
			model.skillRate = DictTypeConvert.ParseDouble(cols[14]);
			model.isNeedRide = DictTypeConvert.ParseInt(cols[15]);//是否是坐骑的时装
			model.speedAddPercent = DictTypeConvert.ParseDouble(cols[16]);
			model.foreverGoodsId = DictTypeConvert.ParseInt(cols[17]);
			model.foreverGoodsIdNum = DictTypeConvert.ParseInt(cols[18]);
			model.resScale = DictTypeConvert.ParseDouble(cols[19]);
			model.resHeight = DictTypeConvert.ParseDouble(cols[20]);
			model.headInfoHeight = DictTypeConvert.ParseDouble(cols[21]);
            // For duplicate ids the first row is kept, and the later row is dropped after an error
            // is logged.
            if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
			}
			else
            {
				Debug.LogError("DictRideCostume Parse:Same Key = " + model.id);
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
		public string name;//名称
		public string desc;//描述
		public int res;//图片资源
		public int quality;//品质
		public string color;//颜色
		public int needGoodsId;//需要道具ID
		public int needGoodsNum;//需要道具的数量
		public List<int> skillIds;//自带技能(随机一个)
		public int continueTime;//持续时间(分钟),0-终身
		public double baseHp;//基础生命
		public double baseAttack;//基础攻击
		public double basePhyDefence;//基础物理防御
		public double baseMgcDefence;//基础魔法防御
		public double skillRate;//技能概率
		public int isNeedRide;//是否是坐骑的时装
		public double speedAddPercent;//飞行加成比例
		public int foreverGoodsId;//购买永久的道具ID
		public int foreverGoodsIdNum;//永久道具需要的数量
		public double resScale;//模型缩放
		public double resHeight;//模型高度
		public double headInfoHeight;//头顶血条高度

        /// <summary>
        /// The clone is shallow, so it shares the same skillIds list with the stored row, and
        /// changing that list through the clone changes the table entry too.
        /// </summary>
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
	
}
