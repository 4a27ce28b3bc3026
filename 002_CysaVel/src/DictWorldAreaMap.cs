/*
 * Loads per-area map layout data from world_area_map.txt into a dictionary keyed by areaId. Each
 * row holds the image, scale and offset pairs, width and height, and the further offsets and
 * scales named in the fields. Load joins the folder with GetFileName and passes DoParse to a
 * DictFileReader. DoParse reads sixteen cells per row into a Model, skips ids already seen with an
 * error log, then calls the stored load-finished callback with the file name. GetModel returns
 * null when the table is not loaded or the id is absent.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// 世界区域地图
/// </summary>
public class DictWorldAreaMap
{
	[Serializable]
	public class Model
	{
		public int areaId; // 区域id 
		public string areaName; // 区域名称 
		public string mapImage; // 地图图片 
		public double scaleX; // X 轴缩放值 
		public double scaleY; // Y 轴缩放值 
		public double offsetX; // X 轴偏移量 
		public double offsetY; // Y 轴偏移量 
		public int width; // 宽 
		public int height; // 高 
		public double mapOffsetY; // 地图偏移y 
		public double mapScaleX; // 射线地图缩放x 
		public double mapScaleY; // 射线地图缩放y 
		public double miniMapOffsetX; // 区域小地图偏移量x
		public double miniMapOffsetY; // 区域小地图偏移量y
		public double sizeX; // 区域大地图缩放倍数x
		public double sizeY; // 区域大地图缩放倍数y

		/// <summary>
		/// 深拷贝
		/// </summary>
		public virtual Model Clone()
		{
			// Every field is a number or a string, so the copy can be edited without touching the
			// stored row.
			return MemberwiseClone() as Model;
		}
	}

	private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public DictWorldAreaMap()
	{
	}

	public Dictionary<int, Model> Dict { get { return m_dict; } }

	public Model GetModel(int areaId)
	{
		if (m_dict == null)
		{
			UnityEngine.Debug.LogError("DictWorldAreaMap m_dict Is Null");
			return null;
		}
		if (m_dict.ContainsKey(areaId))
		{
			return m_dict[areaId];
		}
		return null;
	}

	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		string newPath = path;
		if (!newPath.EndsWith("/"))
		{
			newPath += "/";
		}
		newPath += GetFileName();
		DictFileReader reader = new DictFileReader(newPath, DoParse);
	}

	public string GetFileName()
	{
		return "world_area_map.txt";
	}

	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		while (true)
		{
			string[] content = fileReader.ReadRow();
			if (content == null || content.Length == 0)
			{
				break;
			}
			Model model = new Model();
			model.areaId = DictTypeConvert.ParseInt(content[0]);
			model.areaName = DictTypeConvert.ParseTextString(content[1], null);
			model.mapImage = DictTypeConvert.ParseString(content[2]);
			// Scale and offset cells parse as double, and width and height as int. The cells are
			// read by fixed position from 0 to 15, so inserting a column in the file shifts every
			// later index here.
			model.scaleX = DictTypeConvert.ParseDouble(content[3]);
			model.scaleY = DictTypeConvert.ParseDouble(content[4]);
			model.offsetX = DictTypeConvert.ParseDouble(content[5]);
			model.offsetY = DictTypeConvert.ParseDouble(content[6]);
			model.width = DictTypeConvert.ParseInt(content[7]);
			model.height = DictTypeConvert.ParseInt(content[8]);
			model.mapOffsetY = DictTypeConvert.ParseDouble(content[9]);
			model.mapScaleX = DictTypeConvert.ParseDouble(content[10]);
			model.mapScaleY = DictTypeConvert.ParseDouble(content[11]);
			model.miniMapOffsetX = DictTypeConvert.ParseDouble(content[12]);
			model.miniMapOffsetY = DictTypeConvert.ParseDouble(content[13]);
			model.sizeX = DictTypeConvert.ParseDouble(content[14]);
			model.sizeY = DictTypeConvert.ParseDouble(content[15]);
			// When an areaId repeats, the first row stays in the table and the later one is logged
			// and dropped.
			if (m_dict.ContainsKey(model.areaId))
			{
				UnityEngine.Debug.LogError("DictWorldAreaMap Parse:Same Key = " + model.areaId);
			}
			else
			{
				m_dict.Add(model.areaId, model);
			}
		}
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
}
