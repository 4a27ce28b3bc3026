/*
 * Loads guide_unit.txt into a dictionary of units keyed by guide_unit_id. Each unit holds three
 * int lists, canJump as an int, and a description. Load passes DoParse to a DictFileReader for the
 * joined path; DoParse builds m_dict from six columns and then calls the callback that Load saved.
 * GetModel and Dict read that dictionary and see null before the parse.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictGuideUnit  {

	
	 Dictionary<int, Model> m_dict;
	 DictString_LoadFinishedCallBack  m_loadFinishedCallBack;

	public DictGuideUnit() {}
	
	public Dictionary<int, Model> Dict
	{
		get{return m_dict;}
	}

	// Model GetModel (int guide_unit_id)
	public Model GetModel (int guide_unit_id ) 
	{
		if( m_dict == null ) 
		{
			UnityEngine.Debug.LogError( "DictGuideUnit m_dict Is Null" );
			return null;
		}
	
		if (  m_dict.ContainsKey( guide_unit_id ) ) 
		{
			return m_dict[ guide_unit_id ] ;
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
		return "guide_unit.txt";
	}


	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		while(true)
		{
			string[] fields = fileReader.ReadRow();
			// Reading stops at the first null or empty row; each row before it needs six fields,
			// since fields[5] is indexed without a check.
			if(fields == null || fields.Length == 0)
			{
				break;
			}

			Model model = new Model();
			model.guide_unit_id = DictTypeConvert.ParseInt(fields[0]);
			model.guide_steps = DictTypeConvert.ParseArrayInt( fields[1] );
			model.key_steps = DictTypeConvert.ParseArrayInt( fields[2] );
			model.equip_unit_ids = DictTypeConvert.ParseArrayInt( fields[3] );
			model.canJump = DictTypeConvert.ParseInt(fields[4]);
			model.desc = DictTypeConvert.ParseString(fields[5]);


			// Repeated unit ids are logged and skipped, and the first row stays.
			if( !m_dict.ContainsKey(model.guide_unit_id ) ) 
			{
				m_dict.Add( model.guide_unit_id , model );
			}
			else 
			{
				UnityEngine.Debug.LogError( "DictGuideUnit Parse:Same Key = " + model.guide_unit_id );
			}
		}

		if( m_loadFinishedCallBack != null )
		{
			m_loadFinishedCallBack( GetFileName() );
		}
	}


	//? guideUnit Model

	[System.Serializable]
	public class Model
	{

		public int guide_unit_id;	// 单元ID

		public List<int> guide_steps;	// 单元步骤序列

		public List<int> key_steps;	// 单元关键步骤序列

		public List<int> equip_unit_ids;	// 会应用的界面

		public int canJump;	// 可被跳过

		public string desc;	// 描述

		public Model(){}

		//? Clone
		public virtual Model Clone ()
		{
			// The copy shares all three lists with the original, so editing guide_steps on a clone
			// also changes the source.
			return this.MemberwiseClone () as Model;
		}
	}
}
