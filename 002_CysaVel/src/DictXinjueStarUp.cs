/*
 * Loads xinjue_star_up.txt, whose rows carry list columns, into a dictionary keyed by id and
 * offers a per-xinJueId view keyed by star. Load passes DoParse to a DictFileReader; DoParse fills
 * m_dict and then calls back with the file name. GetDict builds a two-level cache from Dict on its
 * first call, so it needs parsing to be done first.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System;
//-----------------------------------------------------------//
// * @brief 心诀升星
//-----------------------------------------------------------//
public class DictXinjueStarUp
	{
		#region Models 
		[System.Serializable]
		public class Model
		{		
			public int          id;
			public int          xinJueId;
			public int          star;
			/// <summary>
			/// classIds, objIds and nums are each parsed separately with ParseArrayInt, from
			/// columns 3, 4 and 5.
			/// </summary>
			public List<int>          classIds;
			public List<int>          objIds;
			public List<int>          nums;
			public int          replaceGoodsLimitNum;
		

			public virtual Model Clone()
			{
			    // MemberwiseClone is shallow. The clone shares the three List<int> instances with
			    // the original, so editing a clone's list also changes the source row.
			    return this.MemberwiseClone() as Model;
			}
		}
		#endregion

		private Dictionary <int, Model>    m_dict;

		private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

		public DictXinjueStarUp ()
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
				Debug.LogError("DictXinjueStarUp m_dict Is Null");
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
			return "xinjue_star_up.txt";
		}
		
		private void DoParse(DictFileReader fileReader)
		{
			m_dict = new Dictionary<int, Model>();
			
			while(true)
			{
				string[] row = fileReader.ReadRow();
				// Parsing stops at the first null or empty row. Each row needs seven columns.
				if(row == null || row.Length == 0)
				{
					break;
				}
				
				Model value = new Model();
				value.id = DictTypeConvert.ParseInt(row[0]);
				value.xinJueId = DictTypeConvert.ParseInt(row[1]);
				value.star = DictTypeConvert.ParseInt(row[2]);
				value.classIds = DictTypeConvert.ParseArrayInt(row[3]);
				value.objIds = DictTypeConvert.ParseArrayInt(row[4]);
				value.nums = DictTypeConvert.ParseArrayInt(row[5]);
				value.replaceGoodsLimitNum = DictTypeConvert.ParseInt(row[6]);

				// A repeated id keeps the first row and logs the later one.
				if(m_dict.ContainsKey(value.id) == false)
				{
					m_dict.Add(value.id, value);
				}
				else
				{
					Debug.LogError("DictXinjueStarUp Parse:Same Key = " + value.id);
				}
			}
			
			if(m_loadFinishedCallBack != null)
			{
				m_loadFinishedCallBack(GetFileName());
			}
		}

		/// <summary>
		/// The outer key is xinJueId; the inner dictionary maps star to row. InitCache fills it on
		/// first use.
		/// </summary>
		private Dictionary<int, Dictionary<int, Model>> m_cache_dict;
		//key: xinJueId
		//value -> 
		//	key: starLv
		//	value: model
		public Dictionary<int, Model> GetDict(int xinJueId)
		{
			if(m_cache_dict == null)
			{
				InitCache();
			}

			if(m_cache_dict.ContainsKey(xinJueId))
			{
				return m_cache_dict[xinJueId];
			}

			// An unknown xinJueId returns null, not an empty dictionary. A found dictionary is the
			// cached instance, so changes to it affect later callers.
			return null;

		}

		private void InitCache()
		{
			m_cache_dict = new Dictionary<int, Dictionary<int, Model>> ();

			foreach(Model model in Dict.Values)
			{
				if(!m_cache_dict.ContainsKey(model.xinJueId))
				{
					m_cache_dict.Add(model.xinJueId, new Dictionary<int, Model>());
				}

				// When rows share both xinJueId and star, the first one enumerated is kept and
				// later ones are skipped without a log. This is the opposite of the extra-prop and
				// extra-skill tables.
				if(!m_cache_dict[model.xinJueId].ContainsKey(model.star))
				{
					m_cache_dict[model.xinJueId].Add(model.star, model);
				}
			}
		}

	}
