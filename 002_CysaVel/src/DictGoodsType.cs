/*
 * Loads goods_type.txt into a dictionary of item type rows keyed by goodsTypeId, each with a bag
 * type string and two weights. Load builds the path and hands DoParse to a DictFileReader. DoParse
 * reads four columns per row, drops repeated keys, and then calls the callback that Load saved
 * with the file name.
 */
using System.Collections.Generic;

public class DictGoodsType  {

	
	 Dictionary<int, Model> m_dict;
	 DictString_LoadFinishedCallBack  m_loadFinishedCallBack;

	public DictGoodsType() {}
	
	public Dictionary<int, Model> Dict
	{
		get{return m_dict;}
	}

	// Model GetModel (int goodsTypeId)
	public Model GetModel (int goodsTypeId ) 
	{
		if( m_dict == null ) 
		{
			UnityEngine.Debug.LogError( "DictGoodsType m_dict Is Null" );
			return null;
		}
	
		if (  m_dict.ContainsKey( goodsTypeId ) ) 
		{
			return m_dict[ goodsTypeId ] ;
		}
		return null;
	}

	//? Load
	public void Load( string path , DictString_LoadFinishedCallBack callBack )
	{
		m_loadFinishedCallBack = callBack;

		string newPath = path;
		// Appends a slash only if it is absent, so "Dict" and "Dict/" both become
		// "Dict/goods_type.txt".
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
		return "goods_type.txt";
	}


	private void DoParse(DictFileReader fileReader)
	{
		// A fresh dictionary is created for each parse, so rows from an earlier load are not kept.
		m_dict = new Dictionary<int, Model>();
		while(true)
		{
			string[] fields = fileReader.ReadRow();
			if(fields == null || fields.Length == 0)
			{
				break;
			}

			Model model = new Model();
			model.goodsTypeId = DictTypeConvert.ParseInt(fields[0]);
			model.bagType = DictTypeConvert.ParseString(fields[1]);
			model.weight = DictTypeConvert.ParseInt(fields[2]);
			model.fubenDropWeight = DictTypeConvert.ParseInt(fields[3]);


			if( !m_dict.ContainsKey(model.goodsTypeId ) ) 
			{
				m_dict.Add( model.goodsTypeId , model );
			}
			else 
			{
				UnityEngine.Debug.LogError( "DictGoodsType Parse:Same Key = " + model.goodsTypeId );
			}
		}

		if( m_loadFinishedCallBack != null )
		{
			// Called only after every row is in m_dict, so the callback can read Dict straight
			// away.
			m_loadFinishedCallBack( GetFileName() );
		}
	}


	//? GoodsType Model

	[System.Serializable]
	public class Model
	{

		public int goodsTypeId;	// 物品类型ID

		public string bagType;	// 背包分类类型

		public int weight;	// 权重

		public int fubenDropWeight;	// 副本掉落权重

		public Model(){}

		//? Clone
		public virtual Model Clone ()
		{
			return this.MemberwiseClone () as Model;
		}
	}
}
