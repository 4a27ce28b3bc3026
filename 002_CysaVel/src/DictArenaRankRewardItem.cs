/*
 * Loads arena_rank_reward_item.txt into rows of four ints keyed by id. Load builds the file path
 * and hands DoParse to a DictFileReader. DoParse fills m_dict, then calls the stored callback with
 * the file name, after which GetModel can answer lookups.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictArenaRankRewardItem
{
	#region dict sama_data_type_define
//type:[int、int、int、int]

#endregion

	#region dict sama_data_model_define

	[Serializable]
	public class Model{
		public int id;
		public int classId;
		public int objId;
		public int num;

		/// <summary>
		/// All fields are ints, so this shallow copy shares no state with the original.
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
	/// Returns null with a logged error before parsing, and plain null for an unknown id.
	/// </summary>
	public Model GetModel (int id)
	{
		if (m_dict == null) {
			Debug.LogError ("DictArenaRankRewardItem m_dict Is Null");
			return null;		}
		if(m_dict.ContainsKey(id))
		{
			return	m_dict[id];		}
		return null;	}

	/// <summary>
	/// A trailing slash is added only if missing, so "Data" gives
	/// "Data/arena_rank_reward_item.txt".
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
		return "arena_rank_reward_item.txt";	}


	#endregion
	/// <summary>
	/// Each row needs four tokens, and a null or empty row ends the read. A duplicate id keeps its
	/// first row and logs the rest.
	/// </summary>
	private void DoParse(DictFileReader fileReader){
		m_dict = new Dictionary<int,Model>();
		while(true){ 			string[] tokens = fileReader.ReadRow();
			if (tokens == null || tokens.Length == 0) {
				break;			}
			Model model = new Model();					model.id = DictTypeConvert.ParseInt(tokens[0]);

					model.classId = DictTypeConvert.ParseInt(tokens[1]);

					model.objId = DictTypeConvert.ParseInt(tokens[2]);

					model.num = DictTypeConvert.ParseInt(tokens[3]);

					if (m_dict.ContainsKey(model.id) == false) {
				m_dict.Add(model.id, model);			}else{
				Debug.LogError("DictArenaRankRewardItem Parse:Same Key = " + model.id);			}		}
		if (m_loadFinishedCallBack != null) {
			m_loadFinishedCallBack(GetFileName());
		}	}

	private Dictionary<int,Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	#region other
	#endregion

}
