/*
 * Loads gang.txt from a folder into a dictionary of Model rows keyed by id. Load stores the finish
 * callback and hands DoParse to a DictFileReader for the joined path. DoParse fills m_dict and
 * then calls that callback with the file name, so GetModel and Dict give data only after that
 * point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictGang  {

	
	 /// <summary>
	 /// Null until DoParse runs; each parse replaces it with a new dictionary.
	 /// </summary>
	 Dictionary<int, Model> m_dict;
	 DictString_LoadFinishedCallBack  m_loadFinishedCallBack;

	public DictGang() {}
	
	public Dictionary<int, Model> Dict
	{
		get{return m_dict;}
	}

	// Model GetModel (int id)
	public Model GetModel (int id ) 
	{
		if( m_dict == null ) 
		{
			UnityEngine.Debug.LogError( "DictGang m_dict Is Null" );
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
		// Adds a separator only when it is missing, so "Data" and "Data/" both give
		// "Data/gang.txt".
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
		return "gang.txt";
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
			model.id = DictTypeConvert.ParseInt(fields[0]);
			model.resKey = DictTypeConvert.ParseString(fields[1]);
			model.order = DictTypeConvert.ParseInt(fields[2]);
			model.gifts = DictTypeConvert.ParseArrayInt( fields[3] );


			// On a duplicate id the first row stays and later rows are only logged.
			if( !m_dict.ContainsKey(model.id ) ) 
			{
				m_dict.Add( model.id , model );
			}
			else 
			{
				UnityEngine.Debug.LogError( "DictGang Parse:Same Key = " + model.id );
			}
		}

		if( m_loadFinishedCallBack != null )
		{
			m_loadFinishedCallBack( GetFileName() );
		}
	}


	//? Gang Model

	[System.Serializable]
	public class Model
	{

		public int id;	// ID
		public string resKey;	// 公会旗帜资源名
		public int order;	// 公会排序（系数越小排越前）
		public List<int> gifts;	// 获取奖励（备用）

		public Model(){}

		//? Clone
		public virtual Model Clone ()
		{
			// MemberwiseClone makes a shallow copy, so the clone shares the gifts list with the
			// original.
			return this.MemberwiseClone () as Model;
		}
	}
}
