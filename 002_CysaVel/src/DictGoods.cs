/*
 * Loads goods.txt into a dictionary of item rows keyed by goodsId and adds a cached lookup of
 * items by type. Load passes DoParse to a DictFileReader. DoParse maps fifteen columns onto each
 * Model, keeps the first row for each goodsId, and then calls the callback saved by Load.
 * GetListByGoodsType reads Dict, so a parse must have finished before its first call for a given
 * type.
 */
using System.Collections.Generic;

public class DictGoods  {

	
	 Dictionary<int, Model> m_dict;
	 DictString_LoadFinishedCallBack  m_loadFinishedCallBack;

	public DictGoods() {}
	
	public Dictionary<int, Model> Dict
	{
		get{return m_dict;}
	}

	// Model GetModel (int goodsId)
	public Model GetModel (int goodsId ) 
	{
		if( m_dict == null ) 
		{
			UnityEngine.Debug.LogError( "DictGoods m_dict Is Null" );
			return null;
		}
	
		if (  m_dict.ContainsKey( goodsId ) ) 
		{
			return m_dict[ goodsId ] ;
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
		return "goods.txt";
	}


	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		while(true)
		{
			string[] fields = fileReader.ReadRow();
			// Rows are read until the reader returns null or an empty array; every other row needs
			// at least fifteen fields, because fields[14] is indexed directly.
			if(fields == null || fields.Length == 0)
			{
				break;
			}

			Model model = new Model();
			model.goodsId = DictTypeConvert.ParseInt(fields[0]);
			model.goodsTypeId = DictTypeConvert.ParseInt(fields[1]);
			model.goodsName = DictTypeConvert.ParseTextString(fields[2]);
			model.stackNum = DictTypeConvert.ParseInt(fields[3]);
			model.sellPrice = DictTypeConvert.ParseInt(fields[4]);
			model.uselevel = DictTypeConvert.ParseInt(fields[5]);
			model.maxUse = DictTypeConvert.ParseInt(fields[6]);
			model.desc = DictTypeConvert.ParseTextString(fields[7]);
			model.goodsQualityId = DictTypeConvert.ParseInt(fields[8]);
			model.resourceName = DictTypeConvert.ParseString(fields[9]);
			model.dropCopys = DictTypeConvert.ParseArrayInt( fields[10] );
			model.dropModules = DictTypeConvert.ParseArrayInt( fields[11] );
			model.fubenDropResName = DictTypeConvert.ParseString(fields[12]);
			model.playerLevelLimit = DictTypeConvert.ParseInt(fields[13]);
			model.currencytype = DictTypeConvert.ParseInt(fields[14]);


			if( !m_dict.ContainsKey(model.goodsId ) ) 
			{
				m_dict.Add( model.goodsId , model );
			}
			else 
			{
				UnityEngine.Debug.LogError( "DictGoods Parse:Same Key = " + model.goodsId );
			}
		}

		if( m_loadFinishedCallBack != null )
		{
			m_loadFinishedCallBack( GetFileName() );
		}
	}


	//! 根据物品类型获取物品列表（带缓存）
	Dictionary<DictGoodsTypeEnum, List<Model>> m_goodsType_dict;
	/// <summary>
	/// Builds the list for a type by scanning every row once and then stores it. Later calls for
	/// that type return the same List instance, so changes a caller makes to it also change the
	/// cached result, and rows from a later parse are not picked up.
	/// </summary>
	public List<Model> GetListByGoodsType( DictGoodsTypeEnum goodsType)
	{
		if (m_goodsType_dict == null) 
		{
			m_goodsType_dict = new Dictionary<DictGoodsTypeEnum, List<Model>>();
		}

		if (m_goodsType_dict.ContainsKey(goodsType)) 
		{
			return m_goodsType_dict[goodsType];
		}

		List<Model> lst = new List<Model>();

		foreach (Model model in Dict.Values) 
		{
			// Both sides are compared as ints, so an enum member matches the rows whose
			// goodsTypeId equals its numeric value.
			if ((int)model.goodsTypeId == (int)goodsType )
			{
				lst.Add(model);
			}
		}
		m_goodsType_dict.Add(goodsType , lst);
		return lst;

	}



	//? Goods Model

	[System.Serializable]
	public class Model
	{

		public int goodsId;	// 物品ID

		public int goodsTypeId;	// 物品类型

		public string goodsName;	// 物品名称

		public int stackNum;	// 可叠加数量

		public int sellPrice;	// 售卖价格

		public int uselevel;	// 使用等级

		public int maxUse;	// 使用次数

		public string desc;	// 描述

		public int goodsQualityId;	// 物品品质

		public string resourceName;	// 物品在图集里的图片名称

		public List<int> dropCopys;	// 副本掉落表ID

		public List<int> dropModules;	// 功能模块掉落表ID
		public string fubenDropResName;	// 副本掉落图片资源（碎片用）
		public int playerLevelLimit;

		public int currencytype;

		public Model(){}

		//? Clone
		public virtual Model Clone ()
		{
			// Shallow copy: the clone shares the dropCopys and dropModules lists with the
			// original.
			return this.MemberwiseClone () as Model;
		}
	}
}
