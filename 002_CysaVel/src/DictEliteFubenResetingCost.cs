/*
 * Loads the elite dungeon reset cost table, where each row gives a reset count, a money type and
 * an amount, keyed by an int ID. Load builds the path and passes DoParse to DictFileReader.
 * DoParse fills a new m_dict row by row and then invokes the stored callback with the file name.
 * GetModel serves lookups by ID from that dictionary.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
public class DictEliteFubenResetingCost
{
    private Dictionary<int, DictEliteFubenResetingCost.Model> m_dict;
    public Dictionary<int, DictEliteFubenResetingCost.Model> Dict { get { return m_dict; } }

    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    // 数据行类定义
    [Serializable]
	public class Model
	{
		public int id;//ID 
		public int resetCount;//重置次数 
		public int moneyType;//重置所扣费用类型 
		public int valNum;//消耗的值 
		public virtual DictEliteFubenResetingCost.Model Clone ()
		{
			return this.MemberwiseClone () as DictEliteFubenResetingCost.Model;
		}
	}

    public DictEliteFubenResetingCost()
    {

    }

    /// <summary>
    /// The lookup is by row ID, not by resetCount. Before loading it logs an error and returns
    /// null.
    /// </summary>
    public DictEliteFubenResetingCost.Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictEliteFubenResetingCost m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        else
        {
            return null;
        }
    }


	/// <summary>
	/// 加载Dict文件 
	/// </summary>
	/// <param name="path">文件夹路径</param>
	/// <param name="callBack">加载完成回调</param>
	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		string _path = path;
		if (!_path.EndsWith ("/")) {
			_path += "/";
		}
		// The file name always comes from GetFileName, so Load and the callback report the same
		// name.
		_path += this.GetFileName ();
		// 加载数据文件
		DictFileReader fileReader = new DictFileReader(_path, DoParse);
	}

	/// <summary>
	/// 获取Dict文件名
	/// </summary>
	public string GetFileName()
	{
		return "elite_fuben_reseting_cost.txt";
	}

	// 处理解析
	private void DoParse(DictFileReader fileReader)
	{
        m_dict = new Dictionary<int, DictEliteFubenResetingCost.Model>();
		while (true)
		{
			string[] line = fileReader.ReadRow();
			// Each row must hold at least four columns. Reading ends at a null or empty row.
			if (line == null || line.Length == 0)
				break;
			DictEliteFubenResetingCost.Model model = new DictEliteFubenResetingCost.Model();
			model.id = DictTypeConvert.ParseInt (line [0]);
			model.resetCount = DictTypeConvert.ParseInt (line [1]);
			model.moneyType = DictTypeConvert.ParseInt (line [2]);
			model.valNum = DictTypeConvert.ParseInt (line [3]);
			// Only the ID is checked for duplicates, so two rows may share a resetCount and both
			// be kept.
			if( !m_dict.ContainsKey(model.id) )
			{
				m_dict.Add(model.id, model);
			}
			else
			{
				Debug.LogError("DictEliteFubenResetingCost Parse:Same Key = " + model.id);
			}
		}
		// 解析成功回调
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(this.GetFileName());
		}
	}

}
