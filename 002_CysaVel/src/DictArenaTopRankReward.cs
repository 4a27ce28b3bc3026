/*
 * Loads arena_top_rank_reward.txt into rows keyed by id, each with a rank and a list of reward
 * ints. Load builds the path and gives DoParse to a DictFileReader. DoParse fills m_dict and then
 * invokes the stored callback with the file name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictArenaTopRankReward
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
		/// MemberwiseClone copies the rewards reference, so the clone and the original share one
		/// list.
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

	/// <summary>
	/// Gives null before parsing, after logging an error, and also for any id not in the table.
	/// </summary>
	public Model GetModel (int id)
	{
		if (m_dict == null) {
			Debug.LogError ("DictArenaTopRankReward m_dict Is Null");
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
		return "arena_top_rank_reward.txt";	}


	#endregion
	/// <summary>
	/// Rows need three tokens, and the loop stops at a null or empty row. Only the first row for
	/// each id is stored; repeats are logged.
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
				Debug.LogError("DictArenaTopRankReward Parse:Same Key = " + model.id);			}		}
		if (m_loadFinishedCallBack != null) {
			m_loadFinishedCallBack(GetFileName());
		}	}

	private Dictionary<int,Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	#region other
	#endregion

}
