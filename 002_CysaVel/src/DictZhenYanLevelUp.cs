/*
 * Loads zhen_yan_level_up.txt into a dictionary keyed by id and adds two queries by zhenYanId: the
 * row for a given level, and the highest level listed. The level query rebuilds the row id
 * arithmetically and reuses GetModel. GetMaxLevel scans Dict once and caches the maxima. Both rely
 * on DoParse having filled m_dict first.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System;
//-----------------------------------------------------------//
// * @brief 阵眼升级
//-----------------------------------------------------------//
public class DictZhenYanLevelUp
	{
		#region Models 
		[System.Serializable]
		public class Model
		{		
			public int          id;
			public int          zhenYanId;
			public int          level;
			public int          costGold;
			public int          costPoint;
		

			public virtual Model Clone()
			{
			    return this.MemberwiseClone() as Model;
			}
		}
		#endregion

		private Dictionary <int, Model>    m_dict;

		private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

		public DictZhenYanLevelUp ()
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
				Debug.LogError("DictZhenYanLevelUp m_dict Is Null");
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
			return "zhen_yan_level_up.txt";
		}
		
		private void DoParse(DictFileReader fileReader)
		{
			m_dict = new Dictionary<int, Model>();
			
			while(true)
			{
				string[] row = fileReader.ReadRow();
				// Reading stops at a null or empty row. Each row needs five columns.
				if(row == null || row.Length == 0)
				{
					break;
				}
				
				Model value = new Model();
				value.id = DictTypeConvert.ParseInt(row[0]);
				value.zhenYanId = DictTypeConvert.ParseInt(row[1]);
				value.level = DictTypeConvert.ParseInt(row[2]);
				value.costGold = DictTypeConvert.ParseInt(row[3]);
				value.costPoint = DictTypeConvert.ParseInt(row[4]);

				// The first row for an id is kept, and duplicates are logged.
				if(m_dict.ContainsKey(value.id) == false)
				{
					m_dict.Add(value.id, value);
				}
				else
				{
					Debug.LogError("DictZhenYanLevelUp Parse:Same Key = " + value.id);
				}
			}
			
			if(m_loadFinishedCallBack != null)
			{
				m_loadFinishedCallBack(GetFileName());
			}
		}

		public Model GetModel(int zhenYanId, int level)
		{
			// This treats row ids as zhenYanId * 1000 + level, so zhenYanId 12 at level 3 gives
			// 12003. Levels of 1000 or more collide with the next zhenYanId: 1 at level 1000 and 2
			// at level 0 both give 2000.
			int id = zhenYanId * 1000 + level;
			// Goes through the id lookup, so a miss returns null and an unloaded table also logs
			// the error.
			return GetModel(id);

		}



		/// <summary>
		/// Maps each zhenYanId to its highest level. It is built on the first GetMaxLevel call.
		/// </summary>
		private Dictionary<int, int> m_max_level;
		//zhenyanid, max level
		// [zhenyanid * 1000 + 1, zhenyanid * 1000 + max]
		public int GetMaxLevel(int zhenYanId)
		{
			if(m_max_level == null)
			{
				m_max_level = new Dictionary<int, int>();

				// The maxima come from the zhenYanId and level columns, not from decoding id. For
				// example, rows at levels 1, 2 and 5 give 5.
				foreach(Model model in Dict.Values)
				{
					if(!m_max_level.ContainsKey(model.zhenYanId))
					{
						m_max_level.Add(model.zhenYanId, model.level);
					}
					else
					{
						if(m_max_level[model.zhenYanId] < model.level)
						{
							m_max_level[model.zhenYanId] = model.level; 
						}
					}
				}
			}

			if(m_max_level.ContainsKey(zhenYanId))
			{
				return m_max_level[zhenYanId];
			}

			// A zhenYanId with no rows gets 0.
			return 0;
		}
	}
