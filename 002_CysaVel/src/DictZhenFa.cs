/*
 * Loads the zhen_fa.txt table into a dictionary of Model rows keyed by id, with a lookup by id
 * that returns null when a row is absent. Load joins the folder and file name and gives DoParse to
 * a DictFileReader. DoParse rebuilds m_dict from the rows and then calls the stored callback with
 * the file name.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System;
//-----------------------------------------------------------//
// * @brief 阵法
//-----------------------------------------------------------//
public class DictZhenFa
	{
		#region Models 
		/// <summary>
		/// DoParse reads name and desc with ParseTextString and reads icon and iconName with
		/// ParseString.
		/// </summary>
		[System.Serializable]
		public class Model
		{		
			public int          id;
			public string          name;
			public string          desc;
			public string          icon;
			public int          limitPlayerLevel;
			public int          preZhenFaId;
			public int          preZhanFaPoint;
			public int          startZhenYanId;
			public string          iconName;
		

			public virtual Model Clone()
			{
			    return this.MemberwiseClone() as Model;
			}
		}
		#endregion

		private Dictionary <int, Model>    m_dict;

		private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

		public DictZhenFa ()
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
			// An unloaded table logs an error and returns null; a missing id returns null quietly.
			if(m_dict == null)
			{
				Debug.LogError("DictZhenFa m_dict Is Null");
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
			return "zhen_fa.txt";
		}
		
		private void DoParse(DictFileReader fileReader)
		{
			m_dict = new Dictionary<int, Model>();
			
			while(true)
			{
				string[] row = fileReader.ReadRow();
				// A null or empty row ends the table. Every row before it needs nine columns.
				if(row == null || row.Length == 0)
				{
					break;
				}
				
				Model value = new Model();
				value.id = DictTypeConvert.ParseInt(row[0]);
				value.name = DictTypeConvert.ParseTextString(row[1]);
				value.desc = DictTypeConvert.ParseTextString(row[2]);
				value.icon = DictTypeConvert.ParseString(row[3]);
				value.limitPlayerLevel = DictTypeConvert.ParseInt(row[4]);
				value.preZhenFaId = DictTypeConvert.ParseInt(row[5]);
				value.preZhanFaPoint = DictTypeConvert.ParseInt(row[6]);
				value.startZhenYanId = DictTypeConvert.ParseInt(row[7]);
				value.iconName = DictTypeConvert.ParseString(row[8]);

				// The first row with a given id wins, and later duplicates are logged.
				if(m_dict.ContainsKey(value.id) == false)
				{
					m_dict.Add(value.id, value);
				}
				else
				{
					Debug.LogError("DictZhenFa Parse:Same Key = " + value.id);
				}
			}
			
			// The callback runs once, after all rows, even if the table was empty or had duplicate
			// ids.
			if(m_loadFinishedCallBack != null)
			{
				m_loadFinishedCallBack(GetFileName());
			}
		}
	}
