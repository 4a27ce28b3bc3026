using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Tutorial steps keyed by guide_step_id: the unit the step belongs to, the condition ids that
/// must hold before it runs, and the action it runs with that action's arguments.
/// </summary>
public class DictGuideStep  {

	
	 Dictionary<int, Model> m_dict;
	 DictString_LoadFinishedCallBack  m_loadFinishedCallBack;

	public DictGuideStep() {}
	
	// Model GetModel (int guide_step_id)
	public Model GetModel (int guide_step_id ) 
	{
		if( m_dict == null ) 
		{
			UnityEngine.Debug.LogError( "DictGuideStep m_dict Is Null" );
			return null;
		}
	
		if (  m_dict.ContainsKey( guide_step_id ) ) 
		{
			return m_dict[ guide_step_id ] ;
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
		return "guide_step.txt";
	}


	/// <summary>
	/// Builds a new table on each call. Each row needs seven fields, and reading stops at the first
	/// null or empty row.
	/// </summary>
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
			model.guide_step_id = DictTypeConvert.ParseInt(fields[0]);
			model.guide_unit_id = DictTypeConvert.ParseInt(fields[1]);
			model.conditions = DictTypeConvert.ParseArrayInt( fields[2] );
			model.action_type = DictTypeConvert.ParseString(fields[3]);
			model.action_sub_type = DictTypeConvert.ParseString(fields[4]);
			model.action_args = DictTypeConvert.ParseArrayString( fields[5] );
			model.desc = DictTypeConvert.ParseString(fields[6]);

			if( !m_dict.ContainsKey(model.guide_step_id ) ) 
			{
				m_dict.Add( model.guide_step_id , model );
			}
			else 
			{
				UnityEngine.Debug.LogError( "DictGuideStep Parse:Same Key = " + model.guide_step_id );
			}
		}

		if( m_loadFinishedCallBack != null )
		{
			m_loadFinishedCallBack( GetFileName() );
		}
	}


	//? guideStep Model

	[System.Serializable]
	public class Model
	{

		public int guide_step_id;	// 步骤ID

		public int guide_unit_id;	// 单元ID

		public List<int> conditions;	// 条件ID序列

		public string action_type;	// 行为类型

		public string action_sub_type;	// 行为子类型

		public List<string> action_args;	// 行为参数

		public string desc;	// 描述
	}
}
