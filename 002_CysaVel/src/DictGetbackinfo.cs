/*
 * Loads getbackinfo.txt into a dictionary keyed by taskType, holding a name and an icon string for
 * each task type. Load builds the path and gives DoParse to a DictFileReader. DoParse fills m_dict
 * from columns 0 to 2 and then reports the file name through the callback saved by Load, which
 * marks the table as ready for GetModel and Dict.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictGetbackinfo  {

	
	 Dictionary<int, Model> m_dict;
	 DictString_LoadFinishedCallBack  m_loadFinishedCallBack;

	public DictGetbackinfo() {}
	
	public Dictionary<int, Model> Dict
	{
		get{return m_dict;}
	}

	// Model GetModel (int taskType)
	public Model GetModel (int taskType ) 
	{
		// Before DoParse has run this logs an error and returns null; afterwards a missing
		// taskType also gives null, but without a log.
		if( m_dict == null ) 
		{
			UnityEngine.Debug.LogError( "DictGetbackinfo m_dict Is Null" );
			return null;
		}
	
		if (  m_dict.ContainsKey( taskType ) ) 
		{
			return m_dict[ taskType ] ;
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
		return "getbackinfo.txt";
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
			model.taskType = DictTypeConvert.ParseInt(fields[0]);
			model.taskName = DictTypeConvert.ParseTextString(fields[1]);
			model.taskIcon = DictTypeConvert.ParseString(fields[2]);


			if( !m_dict.ContainsKey(model.taskType ) ) 
			{
				m_dict.Add( model.taskType , model );
			}
			else 
			{
				UnityEngine.Debug.LogError( "DictGetbackinfo Parse:Same Key = " + model.taskType );
			}
		}

		// The callback is optional; without one the table still fills, but no caller is notified.
		if( m_loadFinishedCallBack != null )
		{
			m_loadFinishedCallBack( GetFileName() );
		}
	}


	//? Getbackinfo Model

	[System.Serializable]
	public class Model
	{

		public int taskType;	// 任务类型
		public string taskName;	// 任务名称
		public string taskIcon;	// 任务图标

		public Model(){}

		//? Clone
		public virtual Model Clone ()
		{
			return this.MemberwiseClone () as Model;
		}
	}
}
