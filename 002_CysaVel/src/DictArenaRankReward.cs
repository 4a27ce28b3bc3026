/*
 * Loads arena_rank_reward.txt into rows keyed by id, each holding a rank and a list of reward
 * ints. Load builds the path and passes DoParse to a DictFileReader, which fills m_dict and then
 * fires the stored callback with the file name. GetArenaRankMaxId scans the loaded rows once and
 * caches the largest id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictArenaRankReward
{
	#region dict sama_data_type_define
//type:[int、int、List|int]

#endregion

	#region dict sama_data_model_define

	[Serializable]
	public class Model{
		public int id;
		public int rank;
		public List<int> rewards;

		/// <summary>
		/// The clone shares its rewards list with the original, because MemberwiseClone copies the
		/// reference.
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
			Debug.LogError ("DictArenaRankReward m_dict Is Null");
			return null;		}
		if(m_dict.ContainsKey(id))
		{
			return	m_dict[id];		}
		return null;	}

	public void Load(string path,DictString_LoadFinishedCallBack callBack){
		m_loadFinishedCallBack = callBack;
		string filePath = path;
		if(!filePath.EndsWith("/")){
			filePath=filePath+"/";
		}
		filePath=filePath+GetFileName();
		DictFileReader fileReader = new DictFileReader(filePath, this.DoParse);	}

	public string GetFileName(){
		return "arena_rank_reward.txt";	}


	#endregion
	/// <summary>
	/// Each row needs three tokens, and reading ends at a null or empty row. For a repeated id, the
	/// first row stays and later ones are logged.
	/// </summary>
	private void DoParse(DictFileReader fileReader){
		m_dict = new Dictionary<int,Model>();
		while(true){ 			string[] tokens = fileReader.ReadRow();
			if (tokens == null || tokens.Length == 0) {
				break;			}
			Model model = new Model();					model.id = DictTypeConvert.ParseInt(tokens[0]);

					model.rank = DictTypeConvert.ParseInt(tokens[1]);

					model.rewards = DictTypeConvert.ParseArrayInt(tokens[2]);

					if (m_dict.ContainsKey(model.id) == false) {
				m_dict.Add(model.id, model);			}else{
				Debug.LogError("DictArenaRankReward Parse:Same Key = " + model.id);			}		}
		if (m_loadFinishedCallBack != null) {
			m_loadFinishedCallBack(GetFileName());
		}	}

	private Dictionary<int,Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	#region other
	
	/// <summary>
	/// Zero here means "not yet computed", so the scan runs again on each call until a positive id
	/// is found.
	/// </summary>
	private int m_arena_rank_reward_max_id;
	
	/// <summary>
	/// Needs Dict to be parsed first. Ids 3, 7 and 5 give 7, which is then returned without
	/// rescanning. If every id is zero or below, the result is 0 on each call.
	/// </summary>
	public int GetArenaRankMaxId()
	{
		if (m_arena_rank_reward_max_id > 0) {
			return m_arena_rank_reward_max_id;
		}
		
		foreach (Model model in Dict.Values) {
			if (model.id > m_arena_rank_reward_max_id) {
				m_arena_rank_reward_max_id = model.id;
			}
		}
		
		return m_arena_rank_reward_max_id;	}
	#endregion

}
