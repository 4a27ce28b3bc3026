/*
 * Reads get_nvdi_reward.txt into a dictionary of reward rows keyed by id. Load joins the folder
 * and file name and passes DoParse to a DictFileReader. DoParse reads the rows in order, maps
 * columns 0 to 4 onto the Model fields, and then calls the callback stored by Load with the file
 * name. GetModel returns null in two cases: before any parse, with an error logged, and for an
 * unknown id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictGetNvdiReward  {

	
	 Dictionary<int, Model> m_dict;
	 DictString_LoadFinishedCallBack  m_loadFinishedCallBack;

	public DictGetNvdiReward() {}
	
	public Dictionary<int, Model> Dict
	{
		get{return m_dict;}
	}

	// Model GetModel (int id)
	public Model GetModel (int id ) 
	{
		if( m_dict == null ) 
		{
			UnityEngine.Debug.LogError( "DictGetNvdiReward m_dict Is Null" );
			return null;
		}
	
		if (  m_dict.ContainsKey( id ) ) 
		{
			return m_dict[ id ] ;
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
		return "get_nvdi_reward.txt";
	}


	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		while(true)
		{
			string[] fields = fileReader.ReadRow();
			// A null or empty row ends the table; every other row must carry at least five
			// columns, since fields[4] is read without a length check.
			if(fields == null || fields.Length == 0)
			{
				break;
			}

			Model model = new Model();
			model.id = DictTypeConvert.ParseInt(fields[0]);
			model.times = DictTypeConvert.ParseInt(fields[1]);
			model.classId = DictTypeConvert.ParseInt(fields[2]);
			model.objId = DictTypeConvert.ParseInt(fields[3]);
			model.valNum = DictTypeConvert.ParseInt(fields[4]);


			if( !m_dict.ContainsKey(model.id ) ) 
			{
				m_dict.Add( model.id , model );
			}
			else 
			{
				// Duplicate ids keep the row that was read first.
				UnityEngine.Debug.LogError( "DictGetNvdiReward Parse:Same Key = " + model.id );
			}
		}

		if( m_loadFinishedCallBack != null )
		{
			m_loadFinishedCallBack( GetFileName() );
		}
	}


	//? GetNvdiReward Model

	[System.Serializable]
	public class Model
	{

		public int id;	// ID
		public int times;	// 第几次
		public int classId;	// 奖励类型
		public int objId;	// 奖励类型ID（根据class不同而不同）
		public int valNum;	// 数量

		public Model(){}

		//? Clone
		public virtual Model Clone ()
		{
			return this.MemberwiseClone () as Model;
		}
	}
}
