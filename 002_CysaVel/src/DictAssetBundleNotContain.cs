/*
 * Loads asset_bundle_not_contain.txt into rows keyed by id, each with a resource type id, a
 * resource name path and a chapter id. Load builds the file path and hands DoParse to a
 * DictFileReader. DoParse fills m_dict and then reports the file name to the stored callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictAssetBundleNotContain
{
	#region dict sama_data_type_define
//type:[int、int、String、int]

#endregion

	#region dict sama_data_model_define

	[Serializable]
	public class Model{
		public int id;
		public int res_type_id;
		public string res_name_path;
		public int chapter_id;

		/// <summary>
		/// The fields are ints and one immutable string, so the shallow copy shares nothing that
		/// can change.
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
	/// Returns null with a logged error before parsing, and null for an id not in the table.
	/// </summary>
	public Model GetModel (int id)
	{
		if (m_dict == null) {
			Debug.LogError ("DictAssetBundleNotContain m_dict Is Null");
			return null;		}
		if(m_dict.ContainsKey(id))
		{
			return	m_dict[id];		}
		return null;	}

	/// <summary>
	/// Adds a slash only when the path lacks one, so "Data" gives
	/// "Data/asset_bundle_not_contain.txt".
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
		return "asset_bundle_not_contain.txt";	}


	#endregion
	/// <summary>
	/// Rows need four tokens, and a null or empty row stops the loop. Duplicate ids keep their
	/// first row and log the rest.
	/// </summary>
	private void DoParse(DictFileReader fileReader){
		m_dict = new Dictionary<int,Model>();
		while(true){ 			string[] tokens = fileReader.ReadRow();
			if (tokens == null || tokens.Length == 0) {
				break;			}
			Model model = new Model();					model.id = DictTypeConvert.ParseInt(tokens[0]);

					model.res_type_id = DictTypeConvert.ParseInt(tokens[1]);

					model.res_name_path = DictTypeConvert.ParseString(tokens[2]);

					model.chapter_id = DictTypeConvert.ParseInt(tokens[3]);

					if (m_dict.ContainsKey(model.id) == false) {
				m_dict.Add(model.id, model);			}else{
				Debug.LogError("DictAssetBundleNotContain Parse:Same Key = " + model.id);			}		}
		if (m_loadFinishedCallBack != null) {
			m_loadFinishedCallBack(GetFileName());
		}	}

	private Dictionary<int,Model> m_dict;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	#region other
	#endregion

}
