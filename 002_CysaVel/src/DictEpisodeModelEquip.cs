/*
 * Loads the episode model equipment table into a string-keyed dictionary. Each row gives equipment
 * IDs, x and y offsets and a scale. Load builds the path and hands DoParse to DictFileReader;
 * DoParse creates a fresh m_dict from all rows and then calls the stored callback. GetModel looks
 * rows up by their string ID and returns null before loading or when the ID is absent.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
public class DictEpisodeModelEquip
{
    /// <summary>
    /// The default string comparer is used, so keys match case-sensitively and by exact characters:
    /// "A1" and "a1" are separate rows.
    /// </summary>
    private Dictionary<string, DictEpisodeModelEquip.Model> m_dict;
    public Dictionary<string, DictEpisodeModelEquip.Model> Dict { get { return m_dict; } }

    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    // 数据行类定义
    [Serializable]
	public class Model
	{
		public string Id;//ID 
		public List<int> equips;//半身图装备（头部、主武、副武、坐骑、上半身） 
		public int xOffset;//X轴修正值 
		public int yOffset;//Y轴修正值 
		public double modelScale;//模型比例 
		public virtual DictEpisodeModelEquip.Model Clone ()
		{
			// The clone shares the equips list with the original row.
			return this.MemberwiseClone () as DictEpisodeModelEquip.Model;
		}
	}

    public DictEpisodeModelEquip()
    {

    }

    /// <summary>
    /// Passing a null Id to ContainsKey throws ArgumentNullException once the table is loaded.
    /// </summary>
    public DictEpisodeModelEquip.Model GetModel(string Id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictEpisodeModelEquip m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(Id))
        {
            return m_dict[Id];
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
		_path += this.GetFileName ();
		// 加载数据文件
		DictFileReader fileReader = new DictFileReader(_path, DoParse);
	}

	/// <summary>
	/// 获取Dict文件名
	/// </summary>
	public string GetFileName()
	{
		return "episode_model_equip.txt";
	}

	// 处理解析
	private void DoParse(DictFileReader fileReader)
	{
        m_dict = new Dictionary<string, DictEpisodeModelEquip.Model>();
		while (true)
		{
			string[] line = fileReader.ReadRow();
			if (line == null || line.Length == 0)
				break;
			DictEpisodeModelEquip.Model model = new DictEpisodeModelEquip.Model();
			model.Id = DictTypeConvert.ParseString (line [0]);
			// The equips column is parsed into a list of ints.
			model.equips = DictTypeConvert.ParseArrayInt (line [1]);
			model.xOffset = DictTypeConvert.ParseInt (line [2]);
			model.yOffset = DictTypeConvert.ParseInt (line [3]);
			// The scale is parsed as a double, unlike the integer offset columns.
			model.modelScale = DictTypeConvert.ParseDouble (line [4]);
			// When the same string ID repeats, the first row is kept and the duplicate is logged.
			if( !m_dict.ContainsKey(model.Id) )
			{
				m_dict.Add(model.Id, model);
			}
			else
			{
				Debug.LogError("DictEpisodeModelEquip Parse:Same Key = " + model.Id);
			}
		}
		// 解析成功回调
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(this.GetFileName());
		}
	}

}
