/*
 * Loads zhen_yan.txt into a dictionary keyed by id. Each row carries a preId, a nextIds list,
 * level and player-level limits, a skill and a heroCareers list. Load passes DoParse to a
 * DictFileReader; DoParse builds m_dict and then calls back with the file name. Lookup is by id
 * only.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System;
//-----------------------------------------------------------//
// * @brief 阵眼
//-----------------------------------------------------------//
public class DictZhenYan
	{
		#region Models 
		[System.Serializable]
		public class Model
		{		
			public int          id;
			public int          preId;
			public List<int>          nextIds;
			public int          preZhenYanLevel;
			public int          limitPlayerLevel;
			public int          effectBattleType;
			public int          skillId;
			/// <summary>
			/// skillRate is parsed as a double; the other scalar fields are ints.
			/// </summary>
			public double          skillRate;
			public List<int>          heroCareers;
		

			public virtual Model Clone()
			{
			    // The clone is shallow and shares the nextIds and heroCareers lists with the
			    // original.
			    return this.MemberwiseClone() as Model;
			}
		}
		#endregion

		private Dictionary <int, Model>    m_dict;

		private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

		public DictZhenYan ()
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
				// Logs and returns null before parsing; returns null without a log for unknown
				// ids.
				Debug.LogError("DictZhenYan m_dict Is Null");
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
			return "zhen_yan.txt";
		}
		
		private void DoParse(DictFileReader fileReader)
		{
			m_dict = new Dictionary<int, Model>();
			
			while(true)
			{
				string[] row = fileReader.ReadRow();
				// Stops at the first null or empty row. Nine columns are read from each row.
				if(row == null || row.Length == 0)
				{
					break;
				}
				
				Model value = new Model();
				value.id = DictTypeConvert.ParseInt(row[0]);
				value.preId = DictTypeConvert.ParseInt(row[1]);
				value.nextIds = DictTypeConvert.ParseArrayInt(row[2]);
				value.preZhenYanLevel = DictTypeConvert.ParseInt(row[3]);
				value.limitPlayerLevel = DictTypeConvert.ParseInt(row[4]);
				value.effectBattleType = DictTypeConvert.ParseInt(row[5]);
				value.skillId = DictTypeConvert.ParseInt(row[6]);
				value.skillRate = DictTypeConvert.ParseDouble(row[7]);
				value.heroCareers = DictTypeConvert.ParseArrayInt(row[8]);

				// A repeated id keeps the first row and logs the repeat.
				if(m_dict.ContainsKey(value.id) == false)
				{
					m_dict.Add(value.id, value);
				}
				else
				{
					Debug.LogError("DictZhenYan Parse:Same Key = " + value.id);
				}
			}
			
			if(m_loadFinishedCallBack != null)
			{
				m_loadFinishedCallBack(GetFileName());
			}
		}
	}
