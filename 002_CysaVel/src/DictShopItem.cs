/*
 * Loads shop_item.txt into a lookup of shop entries keyed by shopItemId, and groups them by shopId
 * for per-shop queries. Load builds the path and gives DoParse to a DictFileReader; DoParse fills
 * m_dict and then reports the file name to the stored callback. GetListByShopId builds the
 * grouping through InitCacheByShopId on first use, and GetShopItemByShopIdAndGoodsId searches
 * within one shop's list. All lookups depend on m_dict, so they need the parse to have run.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 商店物品表
/// </summary>
public class DictShopItem
{
    private Dictionary<int,DictShopItem.Model> m_dict;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    /// <summary>
    /// shopId to its entries; null until InitCacheByShopId runs.
    /// </summary>
    private Dictionary<int,List<DictShopItem.Model>> m_shopItem_dict;

    public DictShopItem() {
    }

    public Dictionary<int,DictShopItem.Model> Dict {
        get {
            return m_dict;
        }
    }

    /// <summary>
    /// Returns null for an unparsed table, logging an error, or for an unknown id, silently.
    /// </summary>
    public DictShopItem.Model GetModel(int shopItemId)
    {
        if(m_dict == null)
        {
            Debug.LogError("DictShopItem m_dict Is Null");
            return null;
        }
        if(m_dict.ContainsKey(shopItemId))
        {
            return m_dict[shopItemId];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// The slash is added only when missing, so "Dict" and "Dict/" both give "Dict/shop_item.txt".
    /// </summary>
    public void Load(string path,DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string tmpPath = path;
        if(!tmpPath.EndsWith("/")){
            tmpPath += "/";
        }
        tmpPath += GetFileName();

        DictFileReader fileReader = new DictFileReader(tmpPath,new DictFileReader.LoadFinishedCallBack(DoParse));
    }

    public string GetFileName()
    {
        return "shop_item.txt";
    }

    /// <summary>
    /// Rows are read by position and must hold at least fifteen columns (0 to 14); the loop ends at
    /// the first null or empty row.
    /// </summary>
    private void DoParse(DictFileReader fileReader)
    {
        m_dict = new Dictionary<int,DictShopItem.Model>();
        while(true)
        {
            string[] strArray = fileReader.ReadRow();
            if(strArray == null || strArray.Length == 0)
                break;
            DictShopItem.Model model = new DictShopItem.Model();
            model.shopItemId = DictTypeConvert.ParseInt(strArray[0]);
            model.shopId = DictTypeConvert.ParseInt(strArray[1]);
            model.positon = DictTypeConvert.ParseInt(strArray[2]);            
            model.isRestrict = DictTypeConvert.ParseInt(strArray[3]);
            model.objId = DictTypeConvert.ParseInt(strArray[4]);
            model.weight = DictTypeConvert.ParseInt(strArray[5]);
            model.num = DictTypeConvert.ParseInt(strArray[6]);
            model.costType = DictTypeConvert.ParseInt(strArray[7]);
            model.price = DictTypeConvert.ParseDouble(strArray[8]);
            model.limitMinLevel = DictTypeConvert.ParseInt(strArray[9]);
            model.limitMaxLevel = DictTypeConvert.ParseInt(strArray[10]);
            model.canMaxNum = DictTypeConvert.ParseInt(strArray[11]);
            model.titleId = DictTypeConvert.ParseInt(strArray[12]);
            model.vipShowLevel = DictTypeConvert.ParseInt(strArray[13]);
            model.vipBuyLevel = DictTypeConvert.ParseInt(strArray[14]);
            // A repeated shopItemId keeps the first row and logs the later one.
            if(!m_dict.ContainsKey(model.shopItemId))
            {
                m_dict.Add(model.shopItemId,model);
            }
            else{
                Debug.LogError("DictShopItem Parse:Same Key = " + model.shopItemId);
            }

        }
        if(m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }

    }


    /// <summary>
    /// Rebuilds the whole grouping each call by walking Dict. Entries with shopId 10, 10 and 20
    /// give one list with two entries under 10 and one list with a single entry under 20.
    /// </summary>
    public void InitCacheByShopId(){
        m_shopItem_dict = new Dictionary<int, List<DictShopItem.Model>>();
        foreach (var item in Dict.Values)
        {
            if(!m_shopItem_dict.ContainsKey(item.shopId))
            {
                m_shopItem_dict[item.shopId] = new List<DictShopItem.Model>();
            }
            m_shopItem_dict[item.shopId].Add(item);
        }
    }

    /// <summary>
    /// A shop with no entries gets a new empty list each call, not stored in the cache; a known
    /// shop returns the cached list itself.
    /// </summary>
    public List<DictShopItem.Model> GetListByShopId(int shopId)
    {
        if(m_shopItem_dict == null){

            InitCacheByShopId();
        }
        if(m_shopItem_dict.ContainsKey(shopId))
        {
            return m_shopItem_dict[shopId];
        }else
        {
            return new List<Model>();
        }
    }

    /// <summary>
    /// Returns the first entry in the shop's list whose objId equals goodsId, or null. For shop 10
    /// holding entries with objId 501 and 502, asking for 502 returns the second entry, and asking
    /// for 503 returns null.
    /// </summary>
    public DictShopItem.Model GetShopItemByShopIdAndGoodsId(int shopId,int goodsId)
    {
        List<DictShopItem.Model> listModels = GetListByShopId(shopId);
        foreach (var curModel in listModels)
        {
            if(curModel.objId == goodsId)
            {
                return curModel;
            }
        }
        return null;
    }

    [System.Serializable]
    public class Model{
        public int shopItemId;
        public int shopId;
        public int positon;
        public int isRestrict;
        public int objId;
        public int weight;
        public int num;
        public int costType;
        public double price;
        public int limitMinLevel;
        public int limitMaxLevel;
        public int canMaxNum;
        public int titleId;
        public int vipShowLevel;
        public int vipBuyLevel;

        /// <summary>
        /// Shallow copy; every field is a number, so the clone can be changed freely.
        /// </summary>
        public virtual DictShopItem.Model Clone()
        {
            return base.MemberwiseClone () as DictShopItem.Model;
        }
    }
}
