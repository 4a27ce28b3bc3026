/*
 * Loads arena_point_reward.txt into rows keyed by arenaPointRewardId, each holding a points value
 * and a list of reward ints. Load builds the path and passes DoParse to a DictFileReader. DoParse
 * fills m_dict and then reports the file name through the stored callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictArenaPointReward
{
	#region dict sama_data_type_define
//type:[int、int、List|int]

#endregion

	#region dict sama_data_model_define

	[Serializable]
	public class Model{
		public int arenaPointRewardId;
		public int points;
		public List<int> rewards;

		/// <summary>
		/// MemberwiseClone copies fields shallowly, so the clone and the original share one rewards
		/// list.
		/// </summary>
		public virtual Model Clone()
		{
			return this.MemberwiseClone() as Model;
		}
	}
#endregion

	#region public functions
	/// <summary>
	/// Exposes the live dictionary, which stays null until DoParse has run.
	/// </summary>
	public Dictionary<int,Model> Dict{
	get{return m_dict;}
	}

	/// <summary>
	/// Logs an error and returns null while m_dict is unset, and returns null for an unknown id.
	/// </summary>
	public Model GetModel (int arenaPointRewardId)
	{
		if (m_dict == null) {
			Debug.LogError ("DictArenaPointReward m_dict Is Null");
			return null;		}
		if(m_dict.ContainsKey(arenaPointRewardId))
		{
			return	m_dict[arenaPointRewardId];		}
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
		return "arena_point_reward.txt";	}


	#endregion
	/// <summary>
	/// Each row needs three tokens. Rows are read until ReadRow yields null or an empty array, and
	/// a repeated id keeps its first row and logs the others.
	/// </summary>
	private void DoParse(DictFileReader fileReader){
		m_dict = new Dictionary<int,Model>();
		while(true){ 			string[] tokens = fileReader.ReadRow();
			if (tokens == null || tokens.Length == 0) {
				break;			}
			Model model = new Model();					model.arenaPointRewardId = DictTypeConvert.ParseInt(tokens[0]);

					model.points = DictTypeConvert.ParseInt(tokens[1]);

					model.rewards = DictTypeConvert.ParseArrayInt(tokens[2]);

					if (m_dict.ContainsKey(model.arenaPointRewardId) == false) {
				m_dict.Add(model.arenaPointRewardId, model);			}else{
				Debug.LogError("DictArenaPointReward Parse:Same Key = " + model.arenaPointRewardId);			}		}
		if (m_loadFinishedCallBack != null) {
			m_loadFinishedCallBack(GetFileName());
		}	}

	private Dictionary<int,Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	#region other
	#endregion

}
