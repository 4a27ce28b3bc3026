/*
 * Loads the damage table and offers three queries over it. It returns all rows of a country, the
 * first row of a country at a position ID, and a lookup by ID through a second, lazily built
 * dictionary. Load hands DoParse to DictFileReader to fill m_dict and then fire the stored
 * callback. The query methods read m_dict directly, so parsing must be done before they are
 * called. m_modelDic is built on the first GetDestroyById call and kept afterwards.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
public class DictDamage
{
    private Dictionary<int, DictDamage.Model> m_dict;
    public Dictionary<int, DictDamage.Model> Dict { get { return m_dict; } }

    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    /// <summary>
    /// Built from m_dict by GetDestroyById on its first call; null until then.
    /// </summary>
    private Dictionary<int, Model> m_modelDic;
    // 数据行类定义
    [Serializable]
	public class Model
	{
		public int id;
		public int level;
		public int countryType;
		public int npcId;
        public int position_id;
        public int effect_position_id;
        public virtual DictDamage.Model Clone ()
		{
			return this.MemberwiseClone () as DictDamage.Model;
		}
	}

    public DictDamage()
    {

    }

    public DictDamage.Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictDamage m_dict Is Null");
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
		return "damage.txt";
	}

	// 处理解析
	private void DoParse(DictFileReader fileReader)
	{
        m_dict = new Dictionary<int, DictDamage.Model>();
		while (true)
		{
			string[] line = fileReader.ReadRow();
			if (line == null || line.Length == 0)
				break;
			DictDamage.Model model = new DictDamage.Model();
			model.id = DictTypeConvert.ParseInt (line [0]);
			model.level = DictTypeConvert.ParseInt (line [1]);
			model.countryType = DictTypeConvert.ParseInt (line [2]);
			model.npcId = DictTypeConvert.ParseInt (line [3]);
            // position_id and effect_position_id come from columns 4 and 5, so each row needs at
            // least six columns.
            model.position_id = DictTypeConvert.ParseInt(line[4]);
            model.effect_position_id = DictTypeConvert.ParseInt(line[5]);
			if( !m_dict.ContainsKey(model.id) )
			{
				m_dict.Add(model.id, model);
			}
			else
			{
				Debug.LogError("DictDamage Parse:Same Key = " + model.id);
			}
		}
		// 解析成功回调
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(this.GetFileName());
		}
	}

    /// <summary>
    /// Builds a new list on each call, in dictionary enumeration order. The enum is compared
    /// through its int value, and the list is empty when no row matches.
    /// </summary>
    public List<Model> GetDestroyByCountryType(DictCountryEnum countryType)
    {
        List<Model> list = new List<Model>();
        foreach (Model model in m_dict.Values)
        {
            if (model.countryType == (int)countryType)
            {
                list.Add(model);
            }
        }

        return list;
    }

    /// <summary>
    /// Returns the first match met while enumerating, or null. If several rows share the country
    /// and position, only one of them is returned.
    /// </summary>
    public Model GetDamageModelByCountryAndPosId(DictCountryEnum countryType, int posId)
    {
        foreach (Model model in m_dict.Values)
        {
            if (model.countryType == (int)countryType && model.position_id == posId)
            {
                return model;
            }
        }

        return null;
    }

    public Model GetDestroyById(int _id)
    {
        // The map is built only once. A later DoParse that replaces m_dict does not rebuild it, so
        // it keeps the rows as they were at the first call.
        if (m_modelDic == null)
        {
            m_modelDic = new Dictionary<int, Model>();
            foreach (Model model in m_dict.Values)
            {
                // The keys of m_dict are already the row IDs, so each ID appears only once here as
                // well.
                if (!m_modelDic.ContainsKey(model.id))
                {
                    m_modelDic.Add(model.id, model);
                }
                m_modelDic[model.id] = model;
            }
        }

        // An unknown ID yields null without the error log that GetModel writes.
        return m_modelDic.ContainsKey(_id) ? m_modelDic[_id] : null;
    }


}
