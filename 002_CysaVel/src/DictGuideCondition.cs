/*
 * Loads guide_condition.txt into a dictionary keyed by guide_condition_id. Each row holds a
 * condition type string, a list of string arguments and a description. Load hands DoParse to a
 * DictFileReader for the joined path; DoParse fills m_dict from four columns and then reports the
 * file name through the callback stored by Load. Nothing here interprets the type or the
 * arguments; they are kept as read.
 */
using UnityEngine;
using System.Collections.Generic;

public class DictGuideCondition  {

	
	 Dictionary<int, Model> m_dict;
	 DictString_LoadFinishedCallBack  m_loadFinishedCallBack;

	public DictGuideCondition() {}
	
	public Dictionary<int, Model> Dict
	{
		get{return m_dict;}
	}

	// Model GetModel (int guide_condition_id)
	public Model GetModel (int guide_condition_id ) 
	{
		// Returns null with an error log before the first parse, and null without a log for an
		// unknown id.
		if( m_dict == null ) 
		{
			UnityEngine.Debug.LogError( "DictGuideCondition m_dict Is Null" );
			return null;
		}
	
		if (  m_dict.ContainsKey( guide_condition_id ) ) 
		{
			return m_dict[ guide_condition_id ] ;
		}
		return null;
	}

	//? Load
	public void Load( string path , DictString_LoadFinishedCallBack callBack )
	{
		m_loadFinishedCallBack = callBack;

		string newPath = path;
		if( !newPath.EndsWith ("/" ) )
		{
			newPath+="/";
		}
		newPath += GetFileName ();
		DictFileReader fileReader = new DictFileReader( newPath , DoParse );
	}

	//? GetFileName
	public string GetFileName()
	{
		return "guide_condition.txt";
	}


	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		while(true)
		{
			string[] fields = fileReader.ReadRow();
			if(fields == null || fields.Length == 0)
			{
				break;
			}

			Model model = new Model();
			model.guide_condition_id = DictTypeConvert.ParseInt(fields[0]);
			model.condition_type = DictTypeConvert.ParseString(fields[1]);
			model.condition_args = DictTypeConvert.ParseArrayString( fields[2] );
			model.desc = DictTypeConvert.ParseString(fields[3]);


			// The first row for an id wins; repeats only produce an error log.
			if( !m_dict.ContainsKey(model.guide_condition_id ) ) 
			{
				m_dict.Add( model.guide_condition_id , model );
			}
			else 
			{
				UnityEngine.Debug.LogError( "DictGuideCondition Parse:Same Key = " + model.guide_condition_id );
			}
		}

		if( m_loadFinishedCallBack != null )
		{
			m_loadFinishedCallBack( GetFileName() );
		}
	}


	//? guideCondition Model

	[System.Serializable]
	public class Model
	{

		public int guide_condition_id;	// 条件ID

		public string condition_type;	// 条件类型

		public List<string> condition_args;	// 条件参数

		public string desc;	// 描述

		public Model(){}

		//? Clone
		public virtual Model Clone ()
		{
			// Shallow copy: the clone and the original share one condition_args list.
			return this.MemberwiseClone () as Model;
		}
	}
}
