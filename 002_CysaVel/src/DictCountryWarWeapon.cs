/*
 * Loads the country war weapon table into an int-keyed dictionary and answers lookups by ID. Each
 * row links a weapon to a position flag, a scene type, a hero, a common attribute ID and a born
 * point ID. Load joins the folder and file name and hands DoParse to DictFileReader as the parse
 * callback. DoParse rebuilds m_dict and then calls the stored load callback. GetModel and Dict
 * depend on that parse having completed.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
public class DictCountryWarWeapon
{
    private Dictionary<int, DictCountryWarWeapon.Model> m_dict;
    public Dictionary<int, DictCountryWarWeapon.Model> Dict { get { return m_dict; } }

    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    // 数据行类定义
    [Serializable]
	public class Model
	{
		public int id;//ID 
		public string name;//武器名称 
		public int pos;//0插在国内，1为插在京城 
		public int sceneType;//场景类型 
		public int heroId;//副本中射手的heroId 
		public int commonAttrID;//公共属性 【country_attr.txt】
		public int born_id;//出生点id 【country_war_map.txt】
		/// <summary>
		/// All fields are ints or strings, so the shallow clone can be edited without affecting the
		/// stored row.
		/// </summary>
		public virtual DictCountryWarWeapon.Model Clone ()
		{
			return this.MemberwiseClone () as DictCountryWarWeapon.Model;
		}
	}

    public DictCountryWarWeapon()
    {

    }

    public DictCountryWarWeapon.Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictCountryWarWeapon m_dict Is Null");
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
		_path += this.GetFileName ();
		// 加载数据文件
		DictFileReader fileReader = new DictFileReader(_path, DoParse);
	}

	/// <summary>
	/// 获取Dict文件名
	/// </summary>
	public string GetFileName()
	{
		return "country_war_weapon.txt";
	}

	// 处理解析
	private void DoParse(DictFileReader fileReader)
	{
        // Each parse creates a new dictionary, so a repeated Load replaces any earlier table.
        m_dict = new Dictionary<int, DictCountryWarWeapon.Model>();
		while (true)
		{
			string[] line = fileReader.ReadRow();
			// Each row must have at least seven columns, read by position 0 to 6. A null or empty
			// row ends the table.
			if (line == null || line.Length == 0)
				break;
			DictCountryWarWeapon.Model model = new DictCountryWarWeapon.Model();
			model.id = DictTypeConvert.ParseInt (line [0]);
			model.name = DictTypeConvert.ParseString (line [1]);
			model.pos = DictTypeConvert.ParseInt (line [2]);
			model.sceneType = DictTypeConvert.ParseInt (line [3]);
			model.heroId = DictTypeConvert.ParseInt (line [4]);
			model.commonAttrID = DictTypeConvert.ParseInt (line [5]);
			model.born_id = DictTypeConvert.ParseInt (line [6]);
			// Duplicate IDs keep the first row and log each later one.
			if( !m_dict.ContainsKey(model.id) )
			{
				m_dict.Add(model.id, model);
			}
			else
			{
				Debug.LogError("DictCountryWarWeapon Parse:Same Key = " + model.id);
			}
		}
		// 解析成功回调
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(this.GetFileName());
		}
	}

}
