/*
 * Loads assetbundle_pack.txt into rows keyed by id, each with a chapter id, a pack id and a list
 * of tip strings. Load builds the path and passes DoParse to a DictFileReader. DoParse fills
 * m_dict and then fires the stored callback with the file name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictAssetbundlePack
{
	#region dict sama_data_type_define
//type:[int、int、int、List|String]

#endregion

	#region dict sama_data_model_define

	[Serializable]
	public class Model{
		public int id;
		public int chapter_id;
		public int pack_id;
		public List<string> tip;

		/// <summary>
		/// The tip list is copied by reference, so the clone and the original share it.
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
	/// Logs an error and gives null while m_dict is unset, and gives null for an unknown id.
	/// </summary>
	public Model GetModel (int id)
	{
		if (m_dict == null) {
			Debug.LogError ("DictAssetbundlePack m_dict Is Null");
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
		return "assetbundle_pack.txt";	}


	#endregion
	/// <summary>
	/// Each row needs four tokens, and the fourth is read with ParseArrayTextString. Reading stops
	/// on a null or empty row, and a repeated id keeps its first row.
	/// </summary>
	private void DoParse(DictFileReader fileReader){
		m_dict = new Dictionary<int,Model>();
		while(true){ 			string[] tokens = fileReader.ReadRow();
			if (tokens == null || tokens.Length == 0) {
				break;			}
			Model model = new Model();					model.id = DictTypeConvert.ParseInt(tokens[0]);

					model.chapter_id = DictTypeConvert.ParseInt(tokens[1]);

					model.pack_id = DictTypeConvert.ParseInt(tokens[2]);

					model.tip = DictTypeConvert.ParseArrayTextString(tokens[3]);

					if (m_dict.ContainsKey(model.id) == false) {
				m_dict.Add(model.id, model);			}else{
				Debug.LogError("DictAssetbundlePack Parse:Same Key = " + model.id);			}		}
		if (m_loadFinishedCallBack != null) {
			m_loadFinishedCallBack(GetFileName());
		}	}

	private Dictionary<int,Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	#region other
	#endregion

}
