/*
 * Keeps the current player's item counts and answers item table queries for the rest of the
 * client, and it also sends the item-related server requests. Inventory reads and writes go
 * through CurPlayerGoods, which reads the dictionary owned by UserManager's current player.
 * GeneratePlayerGoods builds such a dictionary from server records but does not store it. The
 * lookup methods read static tables through Goods, Ride, ConfigManager and DictDataManager. Each
 * request wraps the caller's LogicDelegate and custom object in a NetCustom and sends it with
 * NetManager.SendHttp. The matching handler either updates local state and invokes the callback
 * with code 0, or passes the packet and NetCustom to LogicCommon.HandleNetError.
 */
using CysaVel.PB;
using System.Collections.Generic;

namespace CysaVel
{
public class GoodsManager
{
    /// <summary>
    /// Backing field for the singleton. It stays null until Instance is first read, and Release
    /// sets it back to null.
    /// </summary>
    static GoodsManager m_instance;
    /// <summary>
    /// The first read creates the manager and runs Init on it. Later reads return that same object
    /// until Release clears the field.
    /// </summary>
    public static GoodsManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GoodsManager();
                m_instance.Init();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Runs Destory on the live instance, if there is one, and then nulls the field. The next
    /// Instance read therefore builds a fresh manager and runs Init again.
    /// </summary>
    public static void Release()
    {
        if (m_instance != null)
        {
            m_instance.Destory();
        }
        m_instance = null;
    }

    private void Init()
    {

    }

    private void Destory()
    {

    }

    /// <summary>
    /// Fetched from UserManager's current player on every access rather than cached, so it always
    /// follows whichever player is current. Adding or removing through it changes that player's
    /// inventory directly.
    /// </summary>
    Dictionary<int, Goods> CurPlayerGoods
    {
        get { return UserManager.Instance.CurPlayer.GoodsDict; }
    }
    /// <summary>
    /// Returns a new dictionary keyed by goodsId and leaves CurPlayerGoods untouched; the caller
    /// decides where to keep it. A record whose Model is null after InitData is logged and left
    /// out. A repeated goodsId keeps the last record seen, and an empty input list gives an empty
    /// dictionary.
    /// </summary>
    public Dictionary<int, Goods> GeneratePlayerGoods(List<CysaVel.PB.InstPlayerGoods> instPlayerGoods)
    {
        Dictionary<int, Goods> dict = new Dictionary<int, Goods>();
        foreach (var instGoods in instPlayerGoods)
        {
            Goods goods = new Goods();
            goods.InitData(instGoods);
            // A null Model means the id has no row in the client goods table. Skipping it keeps
            // every stored Goods backed by table data.
            if (goods.Model== null)
            {
                LogFact.Inst().LogError("道具id=" + goods.Id + ",客户端Goods表里没有！！");
                continue;
            }
            
            // Assigning through the indexer for an id already present avoids the exception Add
            // would throw on a duplicate key. For ids 7, 9, 7 the second id 7 record replaces the
            // first.
            if (dict.ContainsKey(instGoods.goodsId) == true)
            {
                dict[instGoods.goodsId] = goods;
            }
            else
            {
                dict.Add(instGoods.goodsId, goods);
            }
        }
        return dict;
    }

    /// <summary>
    /// When the id is not held and num is positive, a new Goods is built with InitData(id, num) and
    /// inserted. When the id is not held and num is zero or less, only an error is logged and null
    /// is returned. When the id is held, Goods.UpdateNum applies num. The returned object is the
    /// same Goods even if it was just removed from the dictionary.
    /// </summary>
    public Goods UpdateGoodsNum(int id, int num)
    {
        Goods goods = GetGoods(id);
        if (goods == null)
        {
            if (num > 0)
            {
                goods = new Goods();
                goods.InitData(id, num);
                CurPlayerGoods.Add(id, goods);
            }
            else
            {
                LogFact.Inst().LogError("Update Goods Num Error:id=" + id + "num=" + num);
            }

        }
        else
        {
            goods.UpdateNum(num);
            // Only a negative count removes the entry. An item left at exactly 0 stays in the
            // dictionary, and GetGoodsNum reports 0 for it, the same as for an item that is
            // absent.
            if (goods.Num < 0)
            {
                CurPlayerGoods.Remove(goods.Id);
            }
        }
        return goods;
    }

    /// <summary>
    /// Behaves like UpdateGoodsNum but also receives delta. For an item not yet held, the previous
    /// count is taken as zero, so num should equal delta. For example, num=5 with delta=3 logs the
    /// out-of-sync error, yet the entry is still created with 5.
    /// </summary>
    public Goods UpdateGoodsNumCheck(int id, int num, int delta)
    {
        Goods goods = GetGoods(id);
        if (goods == null)
        {
            if (num != delta)
            {
                LogFact.Inst().LogError("Goods Update Is Not Sync:id=" + id + " delta=" + delta);
            }
            if (num > 0)
            {
                goods = new Goods();
                goods.InitData(id, num);
                CurPlayerGoods.Add(id, goods);
            }
            else
            {
                LogFact.Inst().LogError("Update Goods Num Error:id=" + id + "num=" + num);
            }

        }
        else
        {
            // For an item already held, applying the change and checking num against delta are
            // both left to Goods.UpdateNumCheck. The negative-count removal that follows matches
            // UpdateGoodsNum.
            goods.UpdateNumCheck(num, delta);
            if (goods.Num < 0)
            {
                CurPlayerGoods.Remove(goods.Id);
            }
        }
        return goods;
    }

    /// <summary>
    /// Returns 0 both when the id is not held and when the current player has no goods dictionary.
    /// </summary>
    public int GetGoodsNum(int id)
    {
        Goods goods = GetGoods(id);
        if (goods == null)
        {
            return 0;
        }
        return goods.Num;
    }

    /// <summary>
    /// Returns null in two cases: no current goods dictionary, or the id is absent. Every inventory
    /// read and update here goes through this lookup.
    /// </summary>
    Goods GetGoods(int id)
    {
        if (CurPlayerGoods == null)
        {
            return null;
        }
        if (CurPlayerGoods.ContainsKey(id) == true)
        {
            return CurPlayerGoods[id];
        }
        return null;
    }

    /// <summary>
    /// 获取武将升级使用道具id列表
    /// </summary>
    /// <param name="sort">true:按经验值升序排列</param>
    /// <returns></returns>
    public List<int> GetHeroExpGoods(bool sort = false)
    {
        // Without sort, ids come in the order Goods.GetGoodsListByType returns the ExpPotion
        // models.
        List<DictGoods.Model> items = Goods.GetGoodsListByType(DictGoodsTypeEnum.ExpPotion);
        if (sort)
        {
            // Sorts in place, ascending by AddHeroExp. A potion with no prop row counts as 0 and
            // goes first. For example, experience values 500, 0 and 100 end up as 0, 100, 500.
            items.Sort((DictGoods.Model model1, DictGoods.Model model2) =>
            {
                int value1 = GetHeroExpGoodsSupplyExp(model1.goodsId);
                int value2 = GetHeroExpGoodsSupplyExp(model2.goodsId);
                return value1 - value2;
            });
        }
        List<int> ret = new List<int>();
        foreach (var item in items)
        {
            ret.Add(item.goodsId);
        }

        return ret;
    }

    /// <summary>
    /// 经验药水靠前同级玩家给武将提供的经验值
    /// </summary>
    /// <param name="goodsId"></param>
    /// <returns></returns>
    public int GetHeroExpGoodsSupplyExp(int goodsId)
    {
        // Returns 0 when the item has no prop row, so unknown ids give no hero experience.
        DictGoodsProp.Model goodsPropModel = Goods.GetGoodsPropModel(goodsId);
        if (goodsPropModel != null)
        {
            return goodsPropModel.AddHeroExp;
        }
        return 0;
    }

    /// <summary>
    /// 获取武将替换石的回退道具Id
    /// </summary>
    /// <returns></returns>
    public int GetHeroStoneReplaceGoodsId()
    {
        // Uses the first HeroReplaceStone model in the list. Returns 0 when the list is null or
        // empty.
        List<DictGoods.Model> items = Goods.GetGoodsListByType(DictGoodsTypeEnum.HeroReplaceStone);
        if(items != null && items.Count>0)
        {
            return items[0].goodsId;
        }
        return 0;
    }

    /// <summary>
    /// 靠前同级玩家给装备提供的经验值
    /// </summary>
    /// <param name="goodsId"></param>
    /// <returns></returns>
    public int GetEquipGoodsSupplyExp(int goodsId)
    {
        // Returns 0 when there is no prop row; the sort in GetEquipExpGoodsId then treats that
        // item as the weakest.
        DictGoodsProp.Model goodsPropModel = Goods.GetGoodsPropModel(goodsId);
        if (goodsPropModel != null)
        {
            return goodsPropModel.AddEquipExp;
        }
        return 0;
    }

    /// <summary>
    /// 获取装备升级道具id列表
    /// </summary>
    /// <param name="part">武器或衣服</param>
    /// <param name="sort">true:按经验值升序排列</param>
    /// <returns></returns>
    public List<int> GetEquipExpGoodsId(DictPartEnum part, bool sort = false)
    {
        // Accessory1 shares the weapon experience list and Accessory2 shares the cloth list. Any
        // other part returns the empty list.
        List<int> ret = new List<int>();
        List<DictGoods.Model> models = null;
        switch (part)
        {
            case DictPartEnum.Accessory1:
            case DictPartEnum.Weapon:
                models = Goods.GetGoodsListByType(DictGoodsTypeEnum.WeaponExp);
                break;
            case DictPartEnum.Accessory2:
            case DictPartEnum.Cloth:
                models = Goods.GetGoodsListByType(DictGoodsTypeEnum.ClothExp);
                break;
            // Any other part returns an empty list without touching the goods tables.
            default:
                return ret;
        }
        // The ascending sort followed by the final Reverse gives a descending order. For example,
        // AddEquipExp values 50, 200 and 10 sort to 10, 50, 200 and are returned as 200, 50, 10.
        // Without sort, the table order is simply reversed.
        if(sort)
        {
            models.Sort((DictGoods.Model model1, DictGoods.Model model2) =>
            {
                int value1 = GetEquipGoodsSupplyExp(model1.goodsId);
                int value2 = GetEquipGoodsSupplyExp(model2.goodsId);
                return value1 - value2;
            });
        }

        foreach (var model in models)
        {
            ret.Add(model.goodsId);
        }
        //经验品需从多到少
        ret.Reverse();
        return ret;
    }

    /// <summary>
    /// 获取武将重修使用道具Id列表
    /// </summary>
    /// <param name="sort">true:按价值降序排列</param>
    /// <returns></returns>
    public List<int> GetChongXueExpGoods(bool sort = false)
    {
        // The id list comes straight from dictGoodsProp. When sort is true it is reordered in
        // place by ChongXueGoodsWeight.
        List<int> goodsIds = DictDataManager.Instance.dictGoodsProp.GetChongXueExpGoods();
        if (sort)
        {
            // Negating the difference reverses the comparison, so higher weights come first. The
            // special id weighs int.MaxValue and therefore sorts ahead of every other item.
            goodsIds.Sort((int goodsId1, int goodsId2) =>
            {
                int goodsValue1 = ChongXueGoodsWeight(goodsId1);
                int goodsValue2 = ChongXueGoodsWeight(goodsId2);
                return -(goodsValue1 - goodsValue2);
            });

        }
        return goodsIds;
    }

    /// <summary>
    /// 重修道具权重
    /// </summary>
    /// <param name="goodsId"></param>
    /// <returns></returns>
    int ChongXueGoodsWeight(int goodsId)
    {
        if (goodsId == Goods.ChongXueSpecialGoodsId)
        {
            return int.MaxValue;
        }
        int weight = 0;
        var goodsModel = Goods.GetGoodsModel(goodsId);
        if (goodsModel == null)
        {
            return 0;
        }
        // When the type row is missing, the weight is just the quality id.
        weight = goodsModel.goodsQualityId;
        var goodsTypeModel = Goods.GetGoodsTypeModel((DictGoodsTypeEnum)goodsModel.goodsTypeId);
        if (goodsTypeModel != null)
        {
            weight += goodsTypeModel.weight * 100;
        }
        return weight;
    }

    /// <summary>
    /// 武将重修道具提供的重修点数
    /// </summary>
    /// <param name="goodsId"></param>
    /// <returns></returns>
    public int GetChongXueExpGoodsSupplyExp(int goodsId)
    {
        // Returns 0 when there is no prop row. GetGoodsUseType treats any positive value as
        // marking a repair item.
        DictGoodsProp.Model goodsPropModel = Goods.GetGoodsPropModel(goodsId);
        if (goodsPropModel != null)
        {
            return goodsPropModel.AddChongXueExp;
        }
        return 0;
    }

    /// <summary>
    /// 是否是座驾升级使用道具
    /// </summary>
    /// <param name="goodsId"></param>
    /// <returns></returns>
    public bool IsRideLevelUpGoods(int goodsId)
    {
        // Compares against the level-up item of the single model Ride.GetModel returns. Returns
        // false when there is no ride model.
        DictRide.Model model = Ride.GetModel();
        return model != null && goodsId == model.levelUpGoodsId;
    }

    /// <summary>
    /// 是否是座驾进化使用道具
    /// </summary>
    /// <param name="goodsId"></param>
    /// <returns></returns>
    public bool IsRideQualityUpGoods(int goodsId)
    {
        // Works the same way but compares against qualityUpGoodsId.
        DictRide.Model model = Ride.GetModel();
        return model != null && goodsId == model.qualityUpGoodsId;
    }

    /// <summary>
    /// 获取道具售价类型
    /// </summary>
    /// <param name="goodsId"></param>
    /// <returns></returns>
    public GoodsSellEnum GetGoodsPriceType(int goodsId)
    {
        // The table's currencytype number is cast straight to GoodsSellEnum. An id with no row
        // defaults to Gold.
        DictGoods.Model model = Goods.GetGoodsModel(goodsId);
        if(model != null)
        {
            return (GoodsSellEnum)model.currencytype;
        }
        return GoodsSellEnum.Gold;
    }

    /// <summary>
    /// 获取道具售价
    /// </summary>
    /// <param name="goodsId"></param>
    /// <returns></returns>
    public int GetGoodsPrice(int goodsId)
    {
        // Returns 0 when there is no goods row; IsCanSale reads that as unsellable.
        DictGoods.Model model = Goods.GetGoodsModel(goodsId);
        if(model != null)
        {
            return model.sellPrice;
        }
        return 0;
    }

    /// <summary>
    /// An item is sellable only when its table price is positive. Missing rows and rows priced at 0
    /// are both unsellable.
    /// </summary>
    public bool IsCanSale(int goodsId)
    {
        return GetGoodsPrice(goodsId) > 0;
    }

    /// <summary>
    /// Tries the rules in a fixed order and returns the first match, so an id that fits several
    /// rules gets the earliest one. The hero experience check runs before the table lookup. Any
    /// other id with no goods row returns UNKNOWN, and so does an id that matches nothing.
    /// </summary>
    public GOODS_USE_TYPE GetGoodsUseType(int goodsId)
    {
        GOODS_USE_TYPE ret = GOODS_USE_TYPE.UNKNOWN;

        //武将升级道具类型
        List<int> heroUseItems = GetHeroExpGoods();
        // Membership test against the unsorted ExpPotion id list; order does not matter here.
        for (int i = 0; i < heroUseItems.Count; i++)
        {
            if (heroUseItems[i] == goodsId)
            {
                ret = GOODS_USE_TYPE.HERO_LEVEL_UP;
                return ret;
            }
        }

        // From here on the model is known to exist. The later checks fetch it again by id before
        // reading goodsTypeId.
        DictGoods.Model model = Goods.GetGoodsModel(goodsId);
        if (model == null)
        {
            return ret;
        }
        //武将升星道具类型
        if (model.goodsTypeId == (int)DictGoodsTypeEnum.HeroQualityStone)
        {
            ret = GOODS_USE_TYPE.HERO_QUALITY_UP;
            return ret;
        }

        // Ride level-up and quality-up items are recognised by id from the ride model, not by
        // goods type.
        if (Instance.IsRideLevelUpGoods(goodsId))
        {
            ret = GOODS_USE_TYPE.RIDE_LEVEL_UP;
            return ret;
        }

        if (Instance.IsRideQualityUpGoods(goodsId))
        {
            ret = GOODS_USE_TYPE.RIDE_QUALITY_UP;
            return ret;
        }


        // Four separate gift and chest types all map to the same GIFT_BAG use type.
        if (model.goodsTypeId == (int)DictGoodsTypeEnum.ChestGift ||
            model.goodsTypeId == (int)DictGoodsTypeEnum.RandomGift ||
            model.goodsTypeId == (int)DictGoodsTypeEnum.SkinReplaceGift ||
            model.goodsTypeId == (int)DictGoodsTypeEnum.SkinPieceGift)
        {
            ret = GOODS_USE_TYPE.GIFT_BAG;
            return ret;
        }

        if (model.goodsTypeId == (int)DictGoodsTypeEnum.HeroGoods)
        {
            ret = GOODS_USE_TYPE.HERO_PROP;
            return ret;
        }

        if (model.goodsTypeId == (int)DictGoodsTypeEnum.HeroReplaceStone)
        {
            ret = GOODS_USE_TYPE.HERO_REPLACE_PROP;
            return ret;
        }

        if (model.goodsTypeId == (int)DictGoodsTypeEnum.QualityGoods)
        {
            ret = GOODS_USE_TYPE.EQUIP_QUALITY_UP;
            return ret;
        }

        if (model.goodsTypeId == (int)DictGoodsTypeEnum.StarGoods)
        {
            ret = GOODS_USE_TYPE.EQUIP_STAR_UP;
            return ret;
        }

        //装备升级道具类型
        List<int> ietms_right = GetEquipExpGoodsId(DictPartEnum.Weapon);
        List<int> items_left = GetEquipExpGoodsId(DictPartEnum.Cloth);
        for (int i = 0; i < ietms_right.Count; i++)
        {
            if (goodsId == ietms_right[i])
            {
                ret = GOODS_USE_TYPE.EQUIP_LEVEL_UP;
                return ret;
            }
        }
        for (int i = 0; i < items_left.Count; i++)
        {
            if (goodsId == items_left[i])
            {
                ret = GOODS_USE_TYPE.EQUIP_LEVEL_UP;
                return ret;
            }
        }

        //称号升级
        if (goodsId == Goods.HuFuGoodsId)
        {
            ret = GOODS_USE_TYPE.TITLE_LEVEL_UP;
            return ret;
        }

        //体力道具
        if (Goods.GetGoodsModel(goodsId).goodsTypeId == (int)DictGoodsTypeEnum.PowerGoods)
        {
            ret = GOODS_USE_TYPE.PHYSICAL_POWER;
            return ret;
        }

        //重修道具
        if (GoodsManager.Instance.GetChongXueExpGoodsSupplyExp(goodsId) > 0)
        {
            ret = GOODS_USE_TYPE.CHONGXUE_UP;
            return ret;
        }

        //翻倍宝箱
        if (Goods.GetGoodsModel(goodsId).goodsTypeId == (int)DictGoodsTypeEnum.OneMoreBox)
        {
            ret = GOODS_USE_TYPE.CHOSE_ONE_BOX;
            return ret;
        }

        //座驾飞升丹
        if (Goods.GetGoodsModel(goodsId).goodsTypeId == (int)DictGoodsTypeEnum.RideQuaGoods)
        {
            ret = GOODS_USE_TYPE.RIDE_CUSTOM;
            return ret;
        }

        //征求意见宝箱
        if (Goods.GetGoodsModel(goodsId).goodsTypeId == (int)DictGoodsTypeEnum.OpinionGift)
        {
            ret = GOODS_USE_TYPE.OPINION_GIFT;
            return ret;
        }

        //武将召募券
        if (goodsId == Goods.ConscribeHero)
        {
            ret = GOODS_USE_TYPE.HERO_CONSCRIBE;
            return ret;
        }

        //国家转换令
        if (goodsId == ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.CountryRechoiceGoods))
        {
            ret = GOODS_USE_TYPE.COUNTRY_RECHOICE;
            return ret;
        }

        //个人头衔
        if (Goods.GetGoodsModel(goodsId).goodsTypeId == (int)DictGoodsTypeEnum.PlayerTopNameGoods)
        {
            ret = GOODS_USE_TYPE.PLAYER_TOP_NAME;
            return ret;
        }

        //符篆类
        //符篆合并
        if (Goods.GetGoodsModel(goodsId).goodsTypeId == (int)DictGoodsTypeEnum.TalismanCombine)
        {
            ret = GOODS_USE_TYPE.TALISMAN_COMBINE;
            return ret;
        }

        //符篆分解
        if (Goods.GetGoodsModel(goodsId).goodsTypeId == (int)DictGoodsTypeEnum.TalismanDecompose)
        {
            ret = GOODS_USE_TYPE.TALISMAN_DECOMPOSE;
            return ret;
        }

        //符篆重构
        if (Goods.GetGoodsModel(goodsId).goodsTypeId == (int)DictGoodsTypeEnum.TalismanRebuild)
        {
            ret = GOODS_USE_TYPE.TALISMAN_REBUILD;
            return ret;
        }

        //符篆重置
        if (Goods.GetGoodsModel(goodsId).goodsTypeId == (int)DictGoodsTypeEnum.TalismanReset)
        {
            ret = GOODS_USE_TYPE.TALISMAN_RESET;
            return ret;
        }

        //符篆装备
        if (Goods.GetGoodsModel(goodsId).goodsTypeId == (int)DictGoodsTypeEnum.TalismanEquip)
        {
            ret = GOODS_USE_TYPE.TALISMAN_EQUIP;
            return ret;
        }

        //符篆换符库
        if (Goods.GetGoodsModel(goodsId).goodsTypeId == (int)DictGoodsTypeEnum.TalismanChange)
        {
            ret = GOODS_USE_TYPE.TALISMAN_CHANGE;
            return ret;
        }

        //符篆提升
        if (Goods.GetGoodsModel(goodsId).goodsTypeId == (int)DictGoodsTypeEnum.TalismanUp)
        {
            ret = GOODS_USE_TYPE.TALISMAN_UP;
            return ret;
        }

        return ret;
    }

    /// <summary>
    /// The callback and customData travel inside a NetCustom as the packet's userCustomData.
    /// OnSendHttpGetChoseOneBox takes them back out from there.
    /// </summary>
    public void GetChoseOneBox(int boxId, int itemNum,LogicDelegate callBack, object customData = null)
    {
        NetCustom netCustom = new NetCustom();
        netCustom.customDelegate = callBack;
        netCustom.customObj = customData;
        SendHttpGetChoseOneBox(boxId, itemNum, netCustom);
    }

    /// <summary>
    /// 礼包道具熟练度
    /// </summary>
    /// <param name="goodsId"></param>
    /// <returns></returns>
    public int GetGoodsGiftValue(int goodsId)
    {
        // Returns 0 when the item has no prop row.
        DictGoodsProp.Model goodsPropModel = Goods.GetGoodsPropModel(goodsId);
        if (goodsPropModel != null)
        {
            return goodsPropModel.gift;
        }
        return 0;
    }

    /// <summary>
    /// Requests a title in exchange for num units of goodsId. The reply is handled in
    /// OnSendHttpGetPlayerTitleByGoods.
    /// </summary>
    public void GetPlayerTitleByGoods(int goodsId, int num,LogicDelegate callBack, object customData = null)
    {
        NetCustom netCustom = new NetCustom();
        netCustom.customDelegate = callBack;
        netCustom.customObj = customData;
        SendHttpGetPlayerTitleByGoods(goodsId, num, netCustom);
    }

    void SendHttpGetPlayerTitleByGoods(int goodsId, int num,NetCustom netCustom)
    {
        var csData = new CSGetTopTitle();
        csData.goodId = goodsId;
        csData.num = num;
        NetManager.Instance.SendHttp(OpDefine.CSGetTopTitle, csData, OnSendHttpGetPlayerTitleByGoods, netCustom);
    }
    /// <summary>
    /// On success, updates the player's title from scData.info and refreshes the title UI before
    /// calling back with code 0 and no data. On failure, the whole packet and NetCustom go to
    /// LogicCommon.HandleNetError.
    /// </summary>
    void OnSendHttpGetPlayerTitleByGoods(ReceivedPacket receiveData, bool bSuccess)
    {
        NetCustom netCustom = (NetCustom)receiveData.userCustomData;
        if (bSuccess)
        {
            SCGetTopTitle scData = (SCGetTopTitle)receiveData.GetPacketBody(OpDefine.SCGetTopTitle);
            UserManager.Instance.CurPlayer.UpdateOneChengHao(scData.info);
            UITitleManager.Instance.RefreshProp();
            if (netCustom.customDelegate != null)
            {
                ((LogicDelegate)netCustom.customDelegate)(0, null, netCustom.customObj);
            }
        }
        else
        {
            LogicCommon.HandleNetError(receiveData, netCustom);
        }
    }

    void SendHttpGetChoseOneBox(int boxid,int itemNum,NetCustom netCustom)
    {
        var csData = new CSGetOneMoreBoxReward();
        csData.boxId = boxid;
        csData.itemNum = itemNum;
        NetManager.Instance.SendHttp(OpDefine.CSGetOneMoreBoxReward, csData, OnSendHttpGetChoseOneBox, netCustom);
    }
    /// <summary>
    /// Turns displayGotItem into a Reward list and hands it to the callback as the data argument.
    /// </summary>
    void OnSendHttpGetChoseOneBox(ReceivedPacket receiveData, bool bSuccess)
    {
        NetCustom netCustom = (NetCustom)receiveData.userCustomData;
        if(bSuccess)
        {
            var scData = (SCGetOneMoreBoxReward)receiveData.GetPacketBody(OpDefine.SCGetOneMoreBoxReward);
            List<Reward> rewardList = Reward.GenrateRewardList(scData.displayGotItem);
            if(netCustom.customDelegate!=null)
            {
                ((LogicDelegate)netCustom.customDelegate)(0, rewardList, netCustom.customObj);
            }
        }
        else
        {
            LogicCommon.HandleNetError(receiveData, netCustom);
        }
    }
    
    /// <summary>
    /// 出售符篆
    /// </summary>
    /// <param name="talismanId"></param>
    /// <param name="callBack"></param>
    /// <param name="customData"></param>
    public void SellTalisman(long talismanId, LogicDelegate callBack, object customData = null)
    {
        // Builds the request inline rather than through a separate send helper; the reply goes to
        // OnSendHttpSellTalisman.
        NetCustom netCustom = new NetCustom();
        netCustom.customDelegate = callBack;
        netCustom.customObj = customData;
        CSSellTalisman csData = new CSSellTalisman();
        csData.talismanId = talismanId;
        NetManager.Instance.SendHttp(OpDefine.CSSellTalisman, csData, OnSendHttpSellTalisman, netCustom);
    }

    /// <summary>
    /// The talisman is removed from TalismanManager only after the server confirms the sale. One
    /// Reward is then built for each returned item and passed to the callback.
    /// </summary>
    void OnSendHttpSellTalisman(ReceivedPacket receiveData, bool bSuccess)
    {
        NetCustom netCustom = (NetCustom)receiveData.userCustomData;
        if (bSuccess)
        {
            SCSellTalisman scData = (SCSellTalisman)receiveData.GetPacketBody(OpDefine.SCSellTalisman);
            TalismanManager.Instance.RemoveTalismanInfo(scData.talismanId);
            List<Reward> rewardList = new List<Reward>();
            foreach (var item in scData.itemList)
            {
                rewardList.Add(new Reward(item));
            }
            if (netCustom.customDelegate != null)
            {
                ((LogicDelegate)netCustom.customDelegate)(0, rewardList, netCustom.customObj);
            }
        }
        else
        {
            LogicCommon.HandleNetError(receiveData, netCustom);
        }
    }

    /// <summary>
    /// 分解符篆
    /// </summary>
    /// <param name="talismanId"></param>
    /// <param name="callBack"></param>
    /// <param name="customData"></param>
    public void DecomposeTalisman(long talismanId, LogicDelegate callBack, object customData = null)
    {
        NetCustom netCustom = new NetCustom();
        netCustom.customDelegate = callBack;
        netCustom.customObj = customData;
        CSDecomposeTalisman csData = new CSDecomposeTalisman();
        csData.talismanId = talismanId;
        NetManager.Instance.SendHttp(OpDefine.CSDecomposeTalisman, csData, OnSendHttpDecomposeTalisman, netCustom);
    }

    void OnSendHttpDecomposeTalisman(ReceivedPacket receiveData, bool bSuccess)
    {
        // On success, removes the talisman named in the reply from TalismanManager and converts
        // itemList into Reward objects for the callback.
        NetCustom netCustom = (NetCustom)receiveData.userCustomData;
        if (bSuccess)
        {
            SCDecomposeTalisman scData = (SCDecomposeTalisman)receiveData.GetPacketBody(OpDefine.SCDecomposeTalisman);
            TalismanManager.Instance.RemoveTalismanInfo(scData.talismanId);
            List<Reward> rewardList = new List<Reward>();
            foreach (var item in scData.itemList)
            {
                rewardList.Add(new Reward(item));
            }
            TalismanManager.Instance.RemoveTalismanInfo(scData.talismanId);

            if (netCustom.customDelegate != null)
            {
                ((LogicDelegate)netCustom.customDelegate)(0, rewardList, netCustom.customObj);
            }
        }
        else
        {
            LogicCommon.HandleNetError(receiveData, netCustom);
        }
    }

    /// <summary>
    /// 出售物品
    /// </summary>
    /// <param name="item"></param>
    public void SellBagGoods(List<Item> item, LogicDelegate callBack, object customData = null)
    {
        // The item list is turned into a request in SendHttpSellBagGoods.
        NetCustom netCustom = new NetCustom();
        netCustom.customDelegate = callBack;
        netCustom.customObj = customData;
        SendHttpSellBagGoods(item, netCustom);
    }
    void SendHttpSellBagGoods(List<Item> sellItems, NetCustom netCustom)
    {
        CSSellGoods csData = new CSSellGoods();
        // A null list still sends a CSSellGoods request, with an empty toSell collection.
        if (sellItems != null)
        {
            foreach (var item in sellItems)
            {
                csData.toSell.Add(item.ToSelectedItem());
            }
        }
        NetManager.Instance.SendHttp(OpDefine.CSSellGoods, csData, OnSendHttpSellBagGoods, netCustom);
    }

    /// <summary>
    /// On success the callback receives code 0 and null data. The reply body is read, but the local
    /// inventory is not changed here.
    /// </summary>
    void OnSendHttpSellBagGoods(ReceivedPacket receiveData, bool bSuccess)
    {
        NetCustom netCustom = (NetCustom)receiveData.userCustomData;
        if (bSuccess)
        {
            SCSellGoods scData = (SCSellGoods)receiveData.GetPacketBody(OpDefine.SCSellGoods);

            if (netCustom.customDelegate != null)
            {
                ((LogicDelegate)netCustom.customDelegate)(0, null, netCustom.customObj);
            }
        }
        else
        {
            LogicCommon.HandleNetError(receiveData, netCustom);
        }
    }

    /// <summary>
    /// 使用随机宝箱
    /// </summary>
    /// <param name="item"></param>
    public void UseRandomBox(List<Item> item, LogicDelegate callBack, object customData = null)
    {
        // Each selected Item goes into the request's toUse collection, and the rewards come back
        // through OnSendHttpUseRandomBox.
        NetCustom netCustom = new NetCustom();
        netCustom.customDelegate = callBack;
        netCustom.customObj = customData;
        SendHttpUseRandomBox(item, netCustom);
    }
    void SendHttpUseRandomBox(List<Item> useItems, NetCustom netCustom)
    {
        CSUseRandomBox csData = new CSUseRandomBox();
        // A null list sends the request with nothing in toUse.
        if (useItems != null)
        {
            foreach (var item in useItems)
            {
                csData.toUse.Add(item.ToSelectedItem());
            }
        }
        NetManager.Instance.SendHttp(OpDefine.CSUseRandomBox, csData, OnSendHttpUseRandomBox, netCustom);
    }

    /// <summary>
    /// Converts gotItems into a Reward list for the callback.
    /// </summary>
    void OnSendHttpUseRandomBox(ReceivedPacket receiveData, bool bSuccess)
    {
        NetCustom netCustom = (NetCustom)receiveData.userCustomData;
        if (bSuccess)
        {
            SCUseRandomBox scData = (SCUseRandomBox)receiveData.GetPacketBody(OpDefine.SCUseRandomBox);
            List<Reward> rewardList = Reward.GenrateRewardList(scData.gotItems);
            if (netCustom.customDelegate != null)
            {
                ((LogicDelegate)netCustom.customDelegate)(0, rewardList, netCustom.customObj);
            }
        }
        else
        {
            LogicCommon.HandleNetError(receiveData, netCustom);
        }
    }

    /// <summary>
    /// 使用体力道具
    /// </summary>
    /// <param name="goodsId"></param>
    /// <param name="num"></param>
    public void UsePowerItem(int goodsId, int num, LogicDelegate callBack, object customData = null)
    {
        // The count and id go to the server in CSUsePowerItem.
        NetCustom netCustom = new NetCustom();
        netCustom.customDelegate = callBack;
        netCustom.customObj = customData;
        SendHttpUsePowerItem(goodsId, num, netCustom);
    }
    void SendHttpUsePowerItem(int goodsId, int num, NetCustom customObj)
    {
        CSUsePowerItem csData = new CSUsePowerItem();
        csData.goodsId = goodsId;
        csData.num = num;
        NetManager.Instance.SendHttp(OpDefine.CSUsePowerItem, csData, OnSendHttpUsePowerItem, customObj);
    }
    /// <summary>
    /// On success the callback gets code 0 with no data. Local state is not updated in this
    /// handler.
    /// </summary>
    void OnSendHttpUsePowerItem(ReceivedPacket receiveData, bool bSuccess)
    {
        NetCustom netCustom = (NetCustom)receiveData.userCustomData;
        if (bSuccess)
        {
            SCUsePowerItem scData = (SCUsePowerItem)receiveData.GetPacketBody(OpDefine.SCUsePowerItem);

            if (netCustom.customDelegate != null)
            {
                ((LogicDelegate)netCustom.customDelegate)(0, null, netCustom.customObj);
            }
        }
        else
        {
            LogicCommon.HandleNetError(receiveData, netCustom);
        }
    }
}
}
