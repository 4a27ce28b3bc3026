/*
 * Loads zhen_fa_fight_power.txt, which holds per-zhenyanId numeric factors, into a dictionary
 * keyed by id. Load hands DoParse to a DictFileReader; DoParse fills m_dict and then reports the
 * file name through the callback. Lookups go only by row id.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System;
//-----------------------------------------------------------//
// * @brief 阵法战斗力
//-----------------------------------------------------------//
public class DictZhenFaFightPower
	{
		#region Models 
		/// <summary>
		/// DoParse reads zhenyanId from column 1 and the five double factors from columns 2 to 6.
		/// </summary>
		[System.Serializable]
		public class Model
		{		
			public int          id;
			public int          zhenyanId;
			public double          powerFactor;
			public double          mmoPowerFactor;
			public double          fubenPowerFactor;
			public double          arenaPowerFactor;
			public double          breakThroughPowerFactor;
		

			public virtual Model Clone()
			{
			    return this.MemberwiseClone() as Model;
			}
		}
		#endregion

		private Dictionary <int, Model>    m_dict;

		private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

		public DictZhenFaFightPower ()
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
				// GetModel returns null in both failure cases, but only the unloaded case logs.
				Debug.LogError("DictZhenFaFightPower m_dict Is Null");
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
			return "zhen_fa_fight_power.txt";
		}
		
		private void DoParse(DictFileReader fileReader)
		{
			// A new dictionary is made on every parse, so a second load replaces the old rows
			// instead of merging with them.
			m_dict = new Dictionary<int, Model>();
			
			while(true)
			{
				string[] row = fileReader.ReadRow();
				// The loop ends on a null or empty row. Each row needs seven columns, or the
				// indexing throws.
				if(row == null || row.Length == 0)
				{
					break;
				}
				
				Model value = new Model();
				value.id = DictTypeConvert.ParseInt(row[0]);
				value.zhenyanId = DictTypeConvert.ParseInt(row[1]);
				value.powerFactor = DictTypeConvert.ParseDouble(row[2]);
				value.mmoPowerFactor = DictTypeConvert.ParseDouble(row[3]);
				value.fubenPowerFactor = DictTypeConvert.ParseDouble(row[4]);
				value.arenaPowerFactor = DictTypeConvert.ParseDouble(row[5]);
				value.breakThroughPowerFactor = DictTypeConvert.ParseDouble(row[6]);

				// A duplicate id keeps the earlier row and logs the later one.
				if(m_dict.ContainsKey(value.id) == false)
				{
					m_dict.Add(value.id, value);
				}
				else
				{
					Debug.LogError("DictZhenFaFightPower Parse:Same Key = " + value.id);
				}
			}
			
			// The file name lets the caller tell which table finished.
			if(m_loadFinishedCallBack != null)
			{
				m_loadFinishedCallBack(GetFileName());
			}
		}
	}
