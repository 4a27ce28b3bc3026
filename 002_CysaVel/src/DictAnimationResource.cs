/*
 * Loads the animation_resource.txt table into rows keyed by id and groups those rows by heroId on
 * demand. Load builds the file path and hands DoParse to a DictFileReader. DoParse fills m_dict
 * and then passes the file name to the stored callback. GetModel and the per-hero lookup both read
 * m_dict, so they only give results after parsing has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictAnimationResource
{
	#region dict sama_data_type_define
//type:[int、int、String、String、Double、int、int]

#endregion

	#region dict sama_data_model_define

	[Serializable]
	public class Model{
		public int id;
		public int heroId;
public String name;
public String url;
public double duration;
public int isLoop;
public int boneType;

		/// <summary>
		/// The copy is shallow, but every field is a number or an immutable string, so it shares
		/// nothing that can change.
		/// </summary>
		public virtual Model Clone()
		{
			return this.MemberwiseClone() as Model;
		}
	}
#endregion

	#region public functions
	public Dictionary<int,Model> Dict{
	get{return m_dict;}
	}

	public Model GetModel (int id)
	{
		if (m_dict == null) {
			Debug.LogError ("DictAnimationResource m_dict Is Null");
			return null;		}
		if(m_dict.ContainsKey(id))
		{
			return	m_dict[id];		}
		return null;	}

	/// <summary>
	/// A slash is added only when missing, so "Data" and "Data/" both give
	/// "Data/animation_resource.txt".
	/// </summary>
	public void Load(string path,DictString_LoadFinishedCallBack callBack){
		m_loadFinishedCallBack = callBack;
		string filePath = path;
		if(!filePath.EndsWith("/")){
			filePath=filePath+"/";
		}
		filePath=filePath+GetFileName();
		DictFileReader fileReader = new DictFileReader(filePath, this.DoParse);	}

	public string GetFileName(){
		return "animation_resource.txt";	}


	#endregion
	/// <summary>
	/// Swaps in a fresh dictionary and reads rows until ReadRow yields null or an empty array. Each
	/// row needs at least seven tokens, in column order.
	/// </summary>
	private void DoParse(DictFileReader fileReader){
		m_dict = new Dictionary<int,Model>();
		while(true){ 			string[] tokens = fileReader.ReadRow();
			if (tokens == null || tokens.Length == 0) {
				break;			}
			Model model = new Model();					model.id = DictTypeConvert.ParseInt(tokens[0]);

					model.heroId = DictTypeConvert.ParseInt(tokens[1]);

					model.name = DictTypeConvert.ParseString(tokens[2]);

					model.url = DictTypeConvert.ParseString(tokens[3]);

					model.duration = DictTypeConvert.ParseDouble(tokens[4]);

					model.isLoop = DictTypeConvert.ParseInt(tokens[5]);

					model.boneType = DictTypeConvert.ParseInt(tokens[6]);

					// When an id repeats, the first row is kept and each later one is logged and
					// dropped.
					if (m_dict.ContainsKey(model.id) == false) {
				m_dict.Add(model.id, model);			}else{
				Debug.LogError("DictAnimationResource Parse:Same Key = " + model.id);			}		}
		if (m_loadFinishedCallBack != null) {
			m_loadFinishedCallBack(GetFileName());
		}	}

	private Dictionary<int,Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	#region other

	#region 获取某个英雄的资源
	
	private Dictionary<int, List<Model>> m_cacheAniRes;
	
	private bool m_loaded = false;
		
	/// <summary>
	/// Builds the heroId grouping once, from m_dict as it stands at the first call, so m_dict must
	/// already be parsed. For example, ids 1 and 2 for hero 5 and id 3 for hero 6 give {5: [1, 2],
	/// 6: [3]}.
	/// </summary>
	private void CheckLoad()
	{
		if (m_loaded) {
			return;		}
		
		m_cacheAniRes = new Dictionary<int, List<Model>>();
		foreach (Model model in m_dict.Values) {
			if(!m_cacheAniRes.ContainsKey(model.heroId)) {
				m_cacheAniRes.Add(model.heroId, new List<Model>());
			}
			
			m_cacheAniRes[model.heroId].Add(model);
		}
		
		m_loaded = true;	}
	
	/// <summary>
	/// Returns the cached list itself, so any change a caller makes shows up in the cache. A hero
	/// with no rows gives null, not an empty list.
	/// </summary>
	public List<Model> GetAniResByHeroId(int heroId)
	{
		CheckLoad();
		
		List<Model> list = new List<Model>();
		if (!m_cacheAniRes.ContainsKey(heroId)) {
			list = null;
		}else{
			list = m_cacheAniRes[heroId];
		}
		
		return list;
	}
	#endregion

	#endregion
	
}
