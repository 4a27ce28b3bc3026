/*
 * Reads goods_novice_box_reward.txt into a dictionary of reward rows keyed by id. Each row names a
 * box item, a hero, and a class, object and amount triple. Load forms the path from the folder and
 * file name and gives DoParse to a DictFileReader. DoParse fills m_dict from columns 0 to 5 and
 * then notifies the callback that Load stored. Several rows may share a boxGoodsId, since only id
 * is checked for repeats.
 */
using System.Collections.Generic;
using UnityEngine;

public class DictGoodsNoviceBoxReward  {

	
	 Dictionary<int, Model> m_dict;
	 DictString_LoadFinishedCallBack  m_loadFinishedCallBack;

	public DictGoodsNoviceBoxReward() {}
	
	public Dictionary<int, Model> Dict
	{
		get{return m_dict;}
	}

	// Model GetModel (int id)
	public Model GetModel (int id ) 
	{
		// Logs an error and returns null when called before the table has been parsed.
		if( m_dict == null ) 
		{
			UnityEngine.Debug.LogError( "DictGoodsNoviceBoxReward m_dict Is Null" );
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
		return "goods_novice_box_reward.txt";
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
			model.boxGoodsId = DictTypeConvert.ParseInt(fields[1]);
			model.heroId = DictTypeConvert.ParseInt(fields[2]);
			model.classId = DictTypeConvert.ParseInt(fields[3]);
			model.objId = DictTypeConvert.ParseInt(fields[4]);
			model.valNum = DictTypeConvert.ParseInt(fields[5]);


			// Duplicate ids are logged and dropped, leaving the first row in place.
			if( !m_dict.ContainsKey(model.id ) ) 
			{
				m_dict.Add( model.id , model );
			}
			else 
			{
				UnityEngine.Debug.LogError( "DictGoodsNoviceBoxReward Parse:Same Key = " + model.id );
			}
		}

		if( m_loadFinishedCallBack != null )
		{
			m_loadFinishedCallBack( GetFileName() );
		}
	}


	//? goods_novice_box_reward Model

	[System.Serializable]
	public class Model
	{

		public int id;	// ID

		public int boxGoodsId;	// 新手福利的新手礼包物品ID

		public int heroId;	// 武将ID,0为全部武将

		public int classId;	// 奖励类型

		public int objId;	// 奖励类型ID（总类型不同而不同）

		public int valNum;	// 数量

		public Model(){}

		//? Clone
		public virtual Model Clone ()
		{
			// Returns a field-by-field copy; every field is an int, so the copy shares nothing
			// with the source.
			return this.MemberwiseClone () as Model;
		}
	}
}
