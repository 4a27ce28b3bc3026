/*
 * Loads the country war flag table from a text file into an int-keyed dictionary of row models and
 * answers lookups by ID. Load builds the file path and hands DoParse to a DictFileReader as the
 * callback that receives the reader. DoParse rebuilds m_dict from the rows and then reports the
 * file name through the stored load callback. GetModel and Dict both read the shared m_dict, which
 * stays null until DoParse has run.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
public class DictCountryWarFlag
{
    private Dictionary<int, DictCountryWarFlag.Model> m_dict;
    public Dictionary<int, DictCountryWarFlag.Model> Dict { get { return m_dict; } }

    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    // 数据行类定义
    [Serializable]
	public class Model
	{
		public int id;//ID 
		public string name;//旗帜名称 
		public int pos;//0插在国内，其他为插在京城 
		public int qiHeroId;//齐中立射手heroId 
		public int jinHeroId;//晋中立射手heroId 
		public int commonAttrID;//公共属性 【country_attr.txt】
		/// <summary>
		/// The copy is shallow, but every field is a value type or an immutable string, so changing
		/// the clone leaves the cached row untouched.
		/// </summary>
		public virtual DictCountryWarFlag.Model Clone ()
		{
			return this.MemberwiseClone () as DictCountryWarFlag.Model;
		}
	}

    public DictCountryWarFlag()
    {

    }

    public DictCountryWarFlag.Model GetModel(int id)
    {
        // The table does not exist before a parse has finished, so this logs an error and returns
        // null, the same result as an unknown ID.
        if (m_dict == null)
        {
            Debug.LogError("DictCountryWarFlag m_dict Is Null");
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
		// A separator is added only when it is missing, so both "Dict" and "Dict/" yield
		// "Dict/country_war_flag.txt".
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
		return "country_war_flag.txt";
	}

	// 处理解析
	private void DoParse(DictFileReader fileReader)
	{
        m_dict = new Dictionary<int, DictCountryWarFlag.Model>();
		while (true)
		{
			string[] line = fileReader.ReadRow();
			// A null or empty row ends the table. Every other row must have at least six columns,
			// which are read by fixed position.
			if (line == null || line.Length == 0)
				break;
			DictCountryWarFlag.Model model = new DictCountryWarFlag.Model();
			model.id = DictTypeConvert.ParseInt (line [0]);
			model.name = DictTypeConvert.ParseString (line [1]);
			model.pos = DictTypeConvert.ParseInt (line [2]);
			model.qiHeroId = DictTypeConvert.ParseInt (line [3]);
			model.jinHeroId = DictTypeConvert.ParseInt (line [4]);
			model.commonAttrID = DictTypeConvert.ParseInt (line [5]);
			if( !m_dict.ContainsKey(model.id) )
			{
				m_dict.Add(model.id, model);
			}
			else
			{
				Debug.LogError("DictCountryWarFlag Parse:Same Key = " + model.id);
			}
		}
		// 解析成功回调
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(this.GetFileName());
		}
	}

}
