/*
 * Loads the xinjue.txt table into a dictionary of Model rows keyed by id and answers lookups from
 * it. Load builds the path from a folder and the file name, then hands DoParse to a
 * DictFileReader. DoParse fills m_dict row by row and then reports the file name through the
 * stored callback. Dict and GetModel see data only after DoParse has run.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System;
//-----------------------------------------------------------//
// * @brief 心诀
//-----------------------------------------------------------//
public class DictXinjue
	{
		#region Models 
		/// <summary>
		/// One table row. DoParse fills each field from a fixed column in declaration order, from
		/// id at index 0 to xueLvLimit at index 10.
		/// </summary>
		[System.Serializable]
		public class Model
		{		
			public int          id;
			public int          heroId;
			public int          preId;
			public string          icon;
			public string          name;
			public int          isOpen;
			public int          starLimit;
			public int          qualityLimit;
			public int          preXinJueStarLimit;
			public int          xueIdLimit;
			public int          xueLvLimit;
		

			/// <summary>
			/// MemberwiseClone makes a shallow copy. Every field here is an int or an immutable
			/// string, so the copy shares nothing that can change.
			/// </summary>
			public virtual Model Clone()
			{
			    return this.MemberwiseClone() as Model;
			}
		}
		#endregion

		private Dictionary <int, Model>    m_dict;

		private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

		public DictXinjue ()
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
			// Before DoParse has run the dictionary is null, so this logs an error and returns
			// null. An unknown id also returns null, but without a log.
			if(m_dict == null)
			{
				Debug.LogError("DictXinjue m_dict Is Null");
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
			// The separator is added only when it is missing, so both "Data" and "Data/" give
			// "Data/xinjue.txt".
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
			return "xinjue.txt";
		}
		
		private void DoParse(DictFileReader fileReader)
		{
			m_dict = new Dictionary<int, Model>();
			
			while(true)
			{
				string[] row = fileReader.ReadRow();
				// Reading stops at the first null or empty row. Every row before that needs at
				// least 11 columns, or the indexing below throws.
				if(row == null || row.Length == 0)
				{
					break;
				}
				
				Model value = new Model();
				value.id = DictTypeConvert.ParseInt(row[0]);
				value.heroId = DictTypeConvert.ParseInt(row[1]);
				value.preId = DictTypeConvert.ParseInt(row[2]);
				value.icon = DictTypeConvert.ParseString(row[3]);
				value.name = DictTypeConvert.ParseTextString(row[4]);
				value.isOpen = DictTypeConvert.ParseInt(row[5]);
				value.starLimit = DictTypeConvert.ParseInt(row[6]);
				value.qualityLimit = DictTypeConvert.ParseInt(row[7]);
				value.preXinJueStarLimit = DictTypeConvert.ParseInt(row[8]);
				value.xueIdLimit = DictTypeConvert.ParseInt(row[9]);
				value.xueLvLimit = DictTypeConvert.ParseInt(row[10]);

				// When an id repeats, the first row is kept and the later one is only logged.
				if(m_dict.ContainsKey(value.id) == false)
				{
					m_dict.Add(value.id, value);
				}
				else
				{
					Debug.LogError("DictXinjue Parse:Same Key = " + value.id);
				}
			}
			
			if(m_loadFinishedCallBack != null)
			{
				m_loadFinishedCallBack(GetFileName());
			}
		}
	}
