/*
 * Loads xinjue_base_prop.txt into a dictionary keyed by id and, on request, groups its rows by
 * xinJueId and star. Load passes DoParse to a DictFileReader; DoParse fills m_dict and then calls
 * back with the file name. GetList builds its grouping from Dict the first time it is called, so
 * it must not be called before parsing has finished.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System;
//-----------------------------------------------------------//
// * @brief 心诀基础属性
//-----------------------------------------------------------//
public class DictXinjueBaseProp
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

		public DictXinjueBaseProp ()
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
			// Returns null with an error log while the table is unloaded, and null without a log
			// for an unknown id.
			if(m_dict == null)
			{
				Debug.LogError("DictXinjueBaseProp m_dict Is Null");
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
			return "xinjue_base_prop.txt";
		}
		
		private void DoParse(DictFileReader fileReader)
		{
			m_dict = new Dictionary<int, Model>();
			
			while(true)
			{
				string[] row = fileReader.ReadRow();
				// Parsing ends at the first null or empty row. Each row is read from indexes 0 to
				// 5, so it needs six columns.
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

				// A duplicate id keeps the first row; the later one is logged and dropped.
				if(m_dict.ContainsKey(value.id) == false)
				{
					m_dict.Add(value.id, value);
				}
				else
				{
					Debug.LogError("DictXinjueBaseProp Parse:Same Key = " + value.id);
				}
			}
			
			if(m_loadFinishedCallBack != null)
			{
				m_loadFinishedCallBack(GetFileName());
			}
		}

		/// <summary>
		/// Each key holds every row that shares one xinJueId and star. InitCache builds this once,
		/// on the first GetList call.
		/// </summary>
		private Dictionary<string, List<Model>> m_list_dict; // key: xinjueid, starlv
		//根据心诀id和星级，获取到所有的属性
		public List<Model> GetList(int xinJueId, int starLv)
		{
			// Because of the lazy build, calling this while Dict is still null makes the foreach
			// in InitCache throw a NullReferenceException.
			if(m_list_dict == null)
			{
				InitCache();
			}

			string key = GetKey(xinJueId, starLv);
			if(m_list_dict.ContainsKey(key))
			{
				return m_list_dict[key];
			}

			// A missing pair returns a new empty list, not null, so callers can loop over the
			// result without checking. A found list is the cached instance itself, so changes to
			// it show up in later calls.
			return new List<Model>();

		}

		private void InitCache()
		{
			m_list_dict = new Dictionary<string, List<Model>>();

			foreach(Model model in Dict.Values)
			{
				string key = GetKey(model.xinJueId, model.star);

				if(!m_list_dict.ContainsKey(key))
				{
					List<Model> list = new List<Model>();
					m_list_dict.Add(key, list);
				}
				m_list_dict[key].Add(model);

			}
		}

		private string GetKey(int xinJueId, int starLv)
		{
			// Builds a text key. For example, 7 and 2 give "xinJueId=7&starLv=2". The labels keep
			// pairs such as 7,12 and 71,2 from producing the same key.
			return "xinJueId="+xinJueId +"&starLv="+starLv;
		}
	}
