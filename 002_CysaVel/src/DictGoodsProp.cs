/*
 * Loads goods_prop.txt into a dictionary keyed by each row's own id; every row links to an item
 * through goodsId and carries amounts such as hero, equipment and power gains. Load passes DoParse
 * to a DictFileReader, and DoParse fills m_dict before calling the saved callback. GetIdByGoodsId
 * maps an item id to a row id, GetModelByGoodsId chains that into GetModel, and
 * GetChongXueExpGoods lists the item ids whose AddChongXueExp is positive. All three read Dict and
 * keep their results.
 */
using System.Collections.Generic;

public class DictGoodsProp  {

	
	 Dictionary<int, Model> m_dict;
	 DictString_LoadFinishedCallBack  m_loadFinishedCallBack;

	public DictGoodsProp() {}
	
	public Dictionary<int, Model> Dict
	{
		get{return m_dict;}
	}

	// Model GetModel (int id)
	public Model GetModel (int id ) 
	{
		if( m_dict == null ) 
		{
			UnityEngine.Debug.LogError( "DictGoodsProp m_dict Is Null" );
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
		return "goods_prop.txt";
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
			model.goodsId = DictTypeConvert.ParseInt(fields[1]);
			model.AddHeroExp = DictTypeConvert.ParseInt(fields[2]);
			model.AddEquipExp = DictTypeConvert.ParseInt(fields[3]);
			model.AddChongXueExp = DictTypeConvert.ParseInt(fields[4]);
			model.addPower = DictTypeConvert.ParseInt(fields[5]);
			model.gift = DictTypeConvert.ParseInt(fields[6]);


			if( !m_dict.ContainsKey(model.id ) ) 
			{
				m_dict.Add( model.id , model );
			}
			else 
			{
				UnityEngine.Debug.LogError( "DictGoodsProp Parse:Same Key = " + model.id );
			}
		}

		if( m_loadFinishedCallBack != null )
		{
			m_loadFinishedCallBack( GetFileName() );
		}
	}


	//! 根据物品ID获取道具ID
	Dictionary<int, int> m_id_goodsId_dict;
	/// <summary>
	/// Scans the rows in dictionary order and takes the first whose goodsId matches, or 0 when none
	/// does. The answer, 0 included, is cached per goodsId, so each goodsId is scanned at most
	/// once.
	/// </summary>
	public int GetIdByGoodsId(int goodsId)
	{
		if (m_id_goodsId_dict == null) 
		{
			m_id_goodsId_dict = new Dictionary<int, int>();
		}

		if (m_id_goodsId_dict.ContainsKey(goodsId)) 
		{
			return m_id_goodsId_dict[goodsId];
		}
		int result = 0;
		foreach (Model model in Dict.Values) 
		{
			if (model.goodsId == goodsId )
			{
				result = model.id;
				break;
			}
		}
		m_id_goodsId_dict.Add(goodsId , result);
		return result;
	}

	//! 根据物品ID获取道具Model
	public DictGoodsProp.Model GetModelByGoodsId(int goodsId)
	{
		// For an unknown goodsId, id is 0, so the result is null unless a row with id 0 exists.
		int id = GetIdByGoodsId (goodsId);
		return GetModel (id);
	}

	//! 获取可添加充血值的物品ID列表
	List<int> m_addChongXueExpGoods;
	/// <summary>
	/// Built once from the rows with AddChongXueExp above 0: a row with 5 is listed by its goodsId,
	/// while one with 0 or less is not. The same list is returned on every later call.
	/// </summary>
	public List<int> GetChongXueExpGoods()
	{
		if (m_addChongXueExpGoods != null) 
		{
			return m_addChongXueExpGoods;
		}
		m_addChongXueExpGoods = new List<int>();
		foreach (Model model in Dict.Values) 
		{
			if (model.AddChongXueExp > 0)
			{
				m_addChongXueExpGoods.Add(model.goodsId);
			}
		}
		return m_addChongXueExpGoods;


	}



	//? goods_prop Model

	[System.Serializable]
	public class Model
	{

		public int id;

		public int goodsId;	// 物品ID



		public int AddHeroExp;	// 添加武将的经验



		public int AddEquipExp;	// 添加武将的装备的经验



		public int AddChongXueExp;	// 添加武将的充血值



		public int addPower;	// 添加战力



		public int gift;	// 附带的物品

		public Model(){}

		//? Clone
		public virtual Model Clone ()
		{
			return this.MemberwiseClone () as Model;
		}
	}
}
