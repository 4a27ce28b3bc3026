/*
 * Loads scene.txt into a dictionary keyed by sence_id, holding per-scene settings: type, resource,
 * spawn position ids per country, entry level, music, display name, and lists of rendering and
 * terrain values. Load stores the callback and resolves the path. DoParse, run through the
 * DictFileReader, fills a new dictionary and then reports the file name. The ten rendering and
 * terrain columns are each parsed into a list from one cell.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class DictScene
{
    private Dictionary<int, Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack = null;
	
	public DictScene()
	{
		
	}
	
	public Dictionary<int, Model> Dict
	{
        get { return m_dict; }
    }

    /// <summary>
    /// The key is the scene id from column 0. The method returns null for an unknown scene, and
    /// also before parsing, when it logs an error as well.
    /// </summary>
    public Model GetModel(int sence_id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictScene m_dict Is Null");
            return null;
        }

        if (m_dict.ContainsKey(sence_id))
        {
            return m_dict[sence_id];
        }
        return null;
    }

	/// <param name="callBack">Call back.</param>
	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		string fileName = path;
		if(!fileName.EndsWith("/"))
		{
			fileName += "/";
		}
		fileName += GetFileName();
		DictFileReader fileReader = new DictFileReader(fileName,DoParse);
	}
	
	public string GetFileName()
	{
		return "scene.txt";
	}
	
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		while (true)
		{
			string[] cols = fileReader.ReadRow();
			if(cols == null || cols.Length == 0)
			{
				break;
			}
			Model model = new Model();
			model.sence_id = DictTypeConvert.ParseInt(cols[0]);
			// scene_type and sence_res_id are kept as strings from ParseString, not as numbers.
			model.scene_type = DictTypeConvert.ParseString(cols[1]);
			model.sence_res_id = DictTypeConvert.ParseString(cols[2]);
			model.jinguo_position_id = DictTypeConvert.ParseInt(cols[3]);
			model.qiguo_position_id = DictTypeConvert.ParseInt(cols[4]);
			model.zhongli_position_id = DictTypeConvert.ParseInt(cols[5]);
			model.country = DictTypeConvert.ParseInt(cols[6]);
			model.enter_level = DictTypeConvert.ParseInt(cols[7]);
			model.soundId = DictTypeConvert.ParseInt(cols[8]);
			model.scene_name = DictTypeConvert.ParseTextString(cols[9]);
			// Columns 10 to 19 each hold a list, parsed by ParseArrayDouble or ParseArrayInt, so a
			// row needs twenty columns in all.
			model.effect_rad = DictTypeConvert.ParseArrayDouble(cols[10]);
			model.lod_bias = DictTypeConvert.ParseArrayDouble(cols[11]);
			model.cam_far = DictTypeConvert.ParseArrayDouble(cols[12]);
			model.fog_min = DictTypeConvert.ParseArrayDouble(cols[13]);
			model.fog_max = DictTypeConvert.ParseArrayDouble(cols[14]);
			model.anti_alias = DictTypeConvert.ParseArrayInt(cols[15]);
			model.pixel_err = DictTypeConvert.ParseArrayInt(cols[16]);
			model.detail_dis = DictTypeConvert.ParseArrayDouble(cols[17]);
			model.detail_dens = DictTypeConvert.ParseArrayDouble(cols[18]);
			model.sectr_size = DictTypeConvert.ParseArrayDouble(cols[19]);
            // Duplicate scene ids keep the first row and only log the later one.
            if (!m_dict.ContainsKey(model.sence_id))
			{
				m_dict.Add(model.sence_id, model);
			}
			else
            {
				Debug.LogError("DictScene Parse:Same Key = " + model.sence_id);
			}
		}
		if(m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

	[Serializable]
    public class Model
    {
		public int sence_id;//场景ID
		public string scene_type;//场景类型,按位表示 1 表示新手场景 2 表示和平区 4 表示国战 8 表示宗族地盘 16 表示摆摊场景 32 表示野外 64 表示宗族战场 128 表示boss战场 256 表示离线宗族场景 512 表示国战和跨服
		public string sence_res_id;//场景资源文件
		public int jinguo_position_id;//金国出生点位置
		public int qiguo_position_id;//齐国出生点位置
		public int zhongli_position_id;//中立出生点位置
		public int country;//国家,0-中立;1-金国;2-齐国
		public int enter_level;//可进入等级
		public int soundId;//背景音乐ID
		public string scene_name;//名字
		public List<double> effect_rad;//特效半径
		public List<double> lod_bias;//角色lod等级
		public List<double> cam_far;//相机远平面
		public List<double> fog_min;//开始雾距离
		public List<double> fog_max;//结束雾距离
		public List<int> anti_alias;//抗锯齿
		public List<int> pixel_err;//Terrain像素精度
		public List<double> detail_dis;//Terrain细节距离
		public List<double> detail_dens;//Terrain细节密度
		public List<double> sectr_size;//Terrain光照贴图质量

        /// <summary>
        /// The copy is shallow: the ten list fields stay shared with the stored scene, so editing a
        /// list on the clone alters the table.
        /// </summary>
        public virtual Model Clone()
        {
            return MemberwiseClone() as Model;
        }
    }
	
}
