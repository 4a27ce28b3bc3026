/*
 * Holds the gold_finger.txt rows keyed by id, each with a use count, a cost and an odds value.
 * Load saves the callback and passes DoParse to a DictFileReader for the joined path. DoParse
 * rebuilds m_dict from columns 0 to 3 and then calls the callback with "gold_finger.txt". GetModel
 * returns null until then.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DictGoldFinger  {

	
	 Dictionary<int, Model> m_dict;
	 DictString_LoadFinishedCallBack  m_loadFinishedCallBack;

	public DictGoldFinger() {}
	
	public Dictionary<int, Model> Dict
	{
		get{return m_dict;}
	}

	// Model GetModel (int id)
	public Model GetModel (int id ) 
	{
		if( m_dict == null ) 
		{
			UnityEngine.Debug.LogError( "DictGoldFinger m_dict Is Null" );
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
		return "gold_finger.txt";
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
			model.useNum = DictTypeConvert.ParseInt(fields[1]);
			model.costRuby = DictTypeConvert.ParseInt(fields[2]);
			// odds is parsed with ParseDouble and is the only column in this table not read as an
			// int.
			model.odds = DictTypeConvert.ParseDouble(fields[3]);


			// When two rows share an id, the earlier one is kept and the later one is only logged.
			if( !m_dict.ContainsKey(model.id ) ) 
			{
				m_dict.Add( model.id , model );
			}
			else 
			{
				UnityEngine.Debug.LogError( "DictGoldFinger Parse:Same Key = " + model.id );
			}
		}

		if( m_loadFinishedCallBack != null )
		{
			m_loadFinishedCallBack( GetFileName() );
		}
	}


	//? GoldFinger Model

	[System.Serializable]
	public class Model
	{

		public int id;

		public int useNum;	// 使用的次数

		public int costRuby;	// 花费的QB

		public double odds;	// 概率

		public Model(){}

		//? Clone
		public virtual Model Clone ()
		{
			// This is a shallow copy, but every field here is a value type or a string, so the
			// copy is independent.
			return this.MemberwiseClone () as Model;
		}
	}
}
