/*
 * Loads battle_config.txt into rows keyed by id, each holding one string value. Load builds the
 * file path and hands DoParse to a DictFileReader. DoParse fills m_dict and then calls the stored
 * callback with the file name, so GetModel only finds rows after that.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictBattleConfig
{
	#region dict sama_data_type_define
//type:[int、String]

#endregion

	#region dict sama_data_model_define

	[Serializable]
	public class Model{
		public int id;
		public string nameValue;

		/// <summary>
		/// An int and an immutable string are the only fields, so the shallow copy is independent.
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
	/// Returns null before parsing, with a logged error, and for an id the table lacks.
	/// </summary>
	public Model GetModel (int id)
	{
		if (m_dict == null) {
			Debug.LogError ("DictBattleConfig m_dict Is Null");
			return null;		}
		if(m_dict.ContainsKey(id))
		{
			return	m_dict[id];		}
		return null;	}

	/// <summary>
	/// The slash is added only if missing. For example, "Data" becomes "Data/battle_config.txt".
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
		return "battle_config.txt";	}


	#endregion
	/// <summary>
	/// Rows need two tokens, and a null or empty row ends the read. A repeated id keeps the first
	/// row and logs the later ones.
	/// </summary>
	private void DoParse(DictFileReader fileReader){
		m_dict = new Dictionary<int,Model>();
		while(true){ 			string[] tokens = fileReader.ReadRow();
			if (tokens == null || tokens.Length == 0) {
				break;			}
			Model model = new Model();					model.id = DictTypeConvert.ParseInt(tokens[0]);

					model.nameValue = DictTypeConvert.ParseString(tokens[1]);

					if (m_dict.ContainsKey(model.id) == false) {
				m_dict.Add(model.id, model);			}else{
				Debug.LogError("DictBattleConfig Parse:Same Key = " + model.id);			}		}
		if (m_loadFinishedCallBack != null) {
			m_loadFinishedCallBack(GetFileName());
		}	}

	private Dictionary<int,Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	#region other
	#endregion

}
