/*
 * Loads xinjue_extra_prop.txt into a dictionary keyed by id and adds a single-row lookup by
 * xinJueId and star. Load hands DoParse to a DictFileReader; DoParse fills m_dict and then reports
 * the file name through the callback. The two-argument GetModel builds its cache from Dict on
 * first use, so it depends on parsing having finished.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System;
//-----------------------------------------------------------//
// * @brief 心诀额外属性
//-----------------------------------------------------------//
public class DictXinjueExtraProp
	{
		#region Models 
		[System.Serializable]
		public class Model
		{		
			public int          id;
			public int          xinJueId;
			public int          star;
			public int          attrType;
			public double          attrValue;
			public string          valueType;
		

			public virtual Model Clone()
			{
			    return this.MemberwiseClone() as Model;
			}
		}
		#endregion

		private Dictionary <int, Model>    m_dict;

		private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

		public DictXinjueExtraProp ()
		{

		}
		
		/// <summary>
		/// 所有记录
		/// </summary>
		/// <value>The dictionary.</value>
		public Dictionary<int, Model> Dict
		{
			get
			{
				return m_dict;
			}
		}
		
		/// <summary>
		/// 通过开启的key返回Value
		/// </summary>
		/// <returns>The model.</returns>
		/// <param name="id">Identifier.</param>
		public Model GetModel(int id)
		{
			// Logs and returns null before parsing. An id that is absent returns null quietly.
			if(m_dict == null)
			{
				Debug.LogError("DictXinjueExtraProp m_dict Is Null");
				return null;
			}
			
			if(m_dict.ContainsKey(id) == true)
			{
				return m_dict[id];
			}

			return null;
		}
		/// <summary>
		/// 加载文件
		/// </summary>
		/// <param name="path">文件夹路径</param>
		public void Load(
			string path,
			DictString_LoadFinishedCallBack callBack)
		{
			m_loadFinishedCallBack = callBack;
			
			string tmpPath = path;
			if(tmpPath.EndsWith("/") == false)
			{
				tmpPath += "/";
			}
			
			tmpPath += GetFileName();
			
			DictFileReader fileReader = new DictFileReader(
				tmpPath,
				DoParse);
		}
		
		public string GetFileName()
		{
			return "xinjue_extra_prop.txt";
		}
		
		private void DoParse(DictFileReader fileReader)
		{
			m_dict = new Dictionary<int, Model>();
			
			while(true)
			{
				string[] row = fileReader.ReadRow();
				// Rows end at the first null or empty one. Six columns are read from each row.
				if(row == null || row.Length == 0)
				{
					break;
				}
				
				Model value = new Model();
				value.id = DictTypeConvert.ParseInt(row[0]);
				value.xinJueId = DictTypeConvert.ParseInt(row[1]);
				value.star = DictTypeConvert.ParseInt(row[2]);
				value.attrType = DictTypeConvert.ParseInt(row[3]);
				value.attrValue = DictTypeConvert.ParseDouble(row[4]);
				value.valueType = DictTypeConvert.ParseString(row[5]);

				// On a repeated id the first row stays and the repeat is logged.
				if(m_dict.ContainsKey(value.id) == false)
				{
					m_dict.Add(value.id, value);
				}
				else
				{
					Debug.LogError("DictXinjueExtraProp Parse:Same Key = " + value.id);
				}
			}
			
			if(m_loadFinishedCallBack != null)
			{
				m_loadFinishedCallBack(GetFileName());
			}
		}

		/// <summary>
		/// Maps each xinJueId/star text key to exactly one row. InitCache fills it on first use.
		/// </summary>
		private Dictionary<string, Model> m_cache_dict;
		/// <summary>
		/// Unlike GetList in the base-prop table, this yields one row per pair, and null when the
		/// pair has none.
		/// </summary>
		public Model GetModel(int xinJueId, int starLv)
		{
			if(m_cache_dict == null)
			{
				InitCache();
			}

			string key = GetKey(xinJueId, starLv);

			if(m_cache_dict.ContainsKey(key))
			{
				return m_cache_dict[key];
			}

			return null;
		}

		private void InitCache()
		{
			m_cache_dict = new Dictionary<string, Model> ();

			foreach(Model model in Dict.Values)
			{
				string key = GetKey(model.xinJueId, model.star);

				// When several rows share a key, each later one in the enumeration overwrites the
				// earlier, so only the last one enumerated remains.
				if(m_cache_dict.ContainsKey(key))
				{
					m_cache_dict[key] = model;
				}
				else
				{
					m_cache_dict.Add(key, model);
				}
			}
		}

		private string GetKey(int xinJueId, int starLv)
		{
			// For example, xinJueId 3 and star 5 give "xinJueId=3&starLv=5".
			return "xinJueId="+xinJueId +"&starLv="+starLv;
		}
	}
