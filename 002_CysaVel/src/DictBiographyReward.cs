/*
 * Loads biography_reward.txt into rows of six ints keyed by id: fubenId, rewardType, classId,
 * objId and valNum. Load builds the file path and hands DoParse to a DictFileReader. DoParse fills
 * m_dict and then calls the stored callback with the file name, after which GetModel can look rows
 * up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictBiographyReward
{
	#region dict sama_data_type_define
//type:[int、int、int、int、int、int]

#endregion

	#region dict sama_data_model_define

	[Serializable]
	public class Model{
		public int id;
		public int fubenId;
		public int rewardType;
		public int classId;
		public int objId;
		public int valNum;

		/// <summary>
		/// Every field is an int, so this shallow copy shares no state with the original.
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
	/// Returns null with a logged error before parsing, and plain null for an id not in the table.
	/// </summary>
	public Model GetModel (int id)
	{
		if (m_dict == null) {
			Debug.LogError ("DictBiographyReward m_dict Is Null");
			return null;		}
		if(m_dict.ContainsKey(id))
		{
			return	m_dict[id];		}
		return null;	}

	/// <summary>
	/// A slash is added only when missing, so "Data" becomes "Data/biography_reward.txt".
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
		return "biography_reward.txt";	}


	#endregion
	/// <summary>
	/// Each row needs six tokens in column order, and reading ends at a null or empty row. A
	/// duplicate id keeps its earlier row and logs the later one.
	/// </summary>
	private void DoParse(DictFileReader fileReader){
		m_dict = new Dictionary<int,Model>();
		while(true){ 			string[] tokens = fileReader.ReadRow();
			if (tokens == null || tokens.Length == 0) {
				break;			}
			Model model = new Model();					model.id = DictTypeConvert.ParseInt(tokens[0]);

					model.fubenId = DictTypeConvert.ParseInt(tokens[1]);

					model.rewardType = DictTypeConvert.ParseInt(tokens[2]);

					model.classId = DictTypeConvert.ParseInt(tokens[3]);

					model.objId = DictTypeConvert.ParseInt(tokens[4]);

					model.valNum = DictTypeConvert.ParseInt(tokens[5]);

					if (m_dict.ContainsKey(model.id) == false) {
				m_dict.Add(model.id, model);			}else{
				Debug.LogError("DictBiographyReward Parse:Same Key = " + model.id);			}		}
		if (m_loadFinishedCallBack != null) {
			m_loadFinishedCallBack(GetFileName());
		}	}

	private Dictionary<int,Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	#region other
	#endregion

}
