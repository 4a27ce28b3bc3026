/*
 * Loads xinjue_extra_skill.txt, which links a xinJueId and star to a skillId, into a dictionary
 * keyed by id. Load passes DoParse to a DictFileReader; DoParse fills m_dict and then invokes the
 * stored callback with the file name. The two-argument GetModel lazily indexes those rows by
 * xinJueId and star, so it needs the parse to have run.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System;
//-----------------------------------------------------------//
// * @brief 心诀额外技能
//-----------------------------------------------------------//
public class DictXinjueExtraSkill
	{
		#region Models 
		[System.Serializable]
		public class Model
		{		
			public int          id;
			public int          xinJueId;
			public int          star;
			public int          skillId;
		

			public virtual Model Clone()
			{
			    // The copy is shallow, but every field is an int, so it is fully independent of
			    // the source.
			    return this.MemberwiseClone() as Model;
			}
		}
		#endregion

		private Dictionary <int, Model>    m_dict;

		private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

		public DictXinjueExtraSkill ()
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
			if(m_dict == null)
			{
				// Returns null after an error log while unloaded; an unknown id returns null
				// without a log.
				Debug.LogError("DictXinjueExtraSkill m_dict Is Null");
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
			return "xinjue_extra_skill.txt";
		}
		
		private void DoParse(DictFileReader fileReader)
		{
			m_dict = new Dictionary<int, Model>();
			
			while(true)
			{
				string[] row = fileReader.ReadRow();
				// Stops at a null or empty row. Each row needs four columns.
				if(row == null || row.Length == 0)
				{
					break;
				}
				
				Model value = new Model();
				value.id = DictTypeConvert.ParseInt(row[0]);
				value.xinJueId = DictTypeConvert.ParseInt(row[1]);
				value.star = DictTypeConvert.ParseInt(row[2]);
				value.skillId = DictTypeConvert.ParseInt(row[3]);

				// Duplicate ids keep the first row and log the rest.
				if(m_dict.ContainsKey(value.id) == false)
				{
					m_dict.Add(value.id, value);
				}
				else
				{
					Debug.LogError("DictXinjueExtraSkill Parse:Same Key = " + value.id);
				}
			}
			
			if(m_loadFinishedCallBack != null)
			{
				m_loadFinishedCallBack(GetFileName());
			}
		}

		private Dictionary<string, Model> m_cache_dict;
		/// <summary>
		/// Returns the single row cached for the pair, or null. The cache is built from Dict on the
		/// first call.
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

				if(m_cache_dict.ContainsKey(key))
				{
					// Rows sharing xinJueId and star overwrite one another, so the last one
					// enumerated is kept.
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
			// This key uses "&star=" rather than "&starLv=". That is enough, because InitCache and
			// GetModel both build keys here. For example, 4 and 1 give "xinJueId=4&star=1".
			return "xinJueId="+xinJueId +"&star="+starLv;
		}

	}
