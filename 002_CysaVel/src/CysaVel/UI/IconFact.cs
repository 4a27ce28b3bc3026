/*
 * Static factory that instantiates icon prefabs from fixed paths under UI/Part/UIIcon through
 * UITools and initializes the icon component on them. Most methods return null when the prefab
 * fails to load. Otherwise they return the component, which is initialized only when present. For
 * goods, the type row's bag type and the goods type id decide between plain goods artwork and a
 * hero portrait, and the sync and async goods builders share that branching. CreateItemList and
 * the reward and cost helpers add counts and flags to icons built by CreateItemIcon.
 */
using System.Collections.Generic;
using UnityEngine;
namespace CysaVel.UI
{
    public class IconFact
    {
        /// <summary>
        /// Builds one reward icon per entry, in order, and marks first drops, then hands the icons
        /// to a freshly loaded list. An empty list gives an empty container. It returns null if the
        /// list prefab has no ItemCommonList, and in that case the icons already built are not
        /// added anywhere.
        /// </summary>
        public static ItemCommonList CreateItemList(List<Reward> rewards)
        {
            List<ItemIcon> itemids = new List<ItemIcon>();

            foreach (var reward in rewards)
            {
                ItemIcon icon = CreateRewardItemIcon(reward);
                if (reward.IsFirstDrop)
                {
                    icon.SetFirstDropShow(true);
                }
                itemids.Add(icon);
            }
            var itemList = UITools.CreatObj("UI/Part/UIIcon/ItemCommonList");
            ItemCommonList itemCommonList = itemList.gameObject.GetComponent<ItemCommonList>();
            if (itemCommonList)
            {
                itemCommonList.AddItemList(itemids);

                return itemCommonList;
            }


            return null;
        }



        /// <summary>
        /// 道具的图标
        /// </summary>
        /// <param name="classId">大类</param>
        /// <param name="ObjId">具体id</param>
        /// <returns></returns>
        public static ItemIcon CreateItemIcon(int classId, int objId, ItemIcon.ClickCallBack callBack = null)
        {
            // Returns null when the prefab fails to load. A missing ItemIcon component also yields
            // null, since GetComponent finds nothing.
            GameObject obj = UITools.CreatObj("UI/Part/UIIcon/ItemIcon");
            if (obj == null)
            {
                return null;
            }

            ItemIcon icon = obj.GetComponent<ItemIcon>();
            if (icon != null)
            {
                icon.InitData(classId, objId, callBack);
            }

            return icon;
        }
        /// <summary>
        /// 需要花钱的项目--- 物品
        /// </summary>
        /// <param name="classId"></param>
        /// <param name="ObjId"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public static ItemIcon CreateCostItemIcon(int classId, int ObjId, int num, ItemIcon.ClickCallBack callBack = null)
        {
            // Builds the icon with the callback, then sets the cost count on it.
            ItemIcon icon = CreateItemIcon(classId, ObjId, callBack);
            icon.SetCostNum(num);

            return icon;
        }

        /// <summary>
        /// 以奖励物品显示的形式显示道具数量
        /// </summary>
        /// <param name="classId">大类</param>
        /// <param name="ObjId">具体id</param>
        public static ItemIcon CreateRewardItemIcon(Reward item, bool isNeedEffect = false, ItemIcon.ClickCallBack callBack = null)
        {
            // Applies the reward count and the effect flag after InitData. The effect stays off
            // unless isNeedEffect is passed.
            ItemIcon icon = CreateItemIcon(item.ClassId, item.ObjId, callBack);
            icon.SetRewardItemNum(item.Num);
            icon.IsOpenEffect(isNeedEffect);
            return icon;
        }

        public static ItemIcon CreateItemIcon(Item item, bool isNeedEffect = false)
        {
            // Same as the reward version, but built from an Item and with no click callback.
            ItemIcon icon = CreateItemIcon(item.ClassId, item.ObjId);
            icon.SetRewardItemNum(item.Num);
            icon.IsOpenEffect(isNeedEffect);
            return icon;
        }
        /// <summary>
        /// 根据需求类型创建相应的图片并设置相应的数量
        /// </summary>
        public static IconTemplate CreateItemIcon(int classId, int objId, int num)
        {
            // classId selects the icon kind: 0 maps the prop id to an economy currency, 2 builds a
            // goods icon, and any other value returns null.
            if (classId == 0)
            {
                EconomyEnum economyEnum = (EconomyEnum)PlayerEconomy.PropIdToEconomyId(objId);
                EconomyIcon icon = CreateEconomyIcon(economyEnum);
                icon.SetNum(num, false);
                return icon;
            }
            else if (classId == 2)
            {
                GoodsIcon icon = CreateGoodsIcon(objId);
                // autoGray is off, so a zero count neither grays the goods icon nor shows its add
                // button.
                icon.SetNum(num, false);
                return icon;
            }
            return null;
        }

        /// <summary>
        /// 创建道具
        /// </summary>
        public static GoodsIcon CreateGoodsIcon(int goodsId, GoodsIcon.ClickCallBack callBack = null)
        {
            GameObject obj = UITools.CreatObj("UI/Part/UIIcon/GoodsIcon");
            if (obj == null)
            {
                return null;
            }
            // The goods row is looked up after instantiation, so a missing row logs the id and
            // still returns the uninitialized icon.
            DictGoods.Model goodsModel = Goods.GetGoodsModel(goodsId);
            GoodsIcon icon = obj.GetComponent<GoodsIcon>();
            if (goodsModel == null)
            {
                LogFact.Inst().LogError("策划道具表里面没填这个东西呀DictGoods.Model  no  goodid" + goodsId);
                return icon;
            }
            // The type row is chosen by the goods type id, and its bag type decides the artwork
            // below.
            DictGoodsType.Model goodsTypeModel = Goods.GetGoodsTypeModel((DictGoodsTypeEnum)goodsModel.goodsTypeId);
            if (icon != null)
            {
                if (goodsTypeModel.bagType == "prop")  //道具
                {
                    // Prop goods are drawn as a hero portrait under their own id, which needs a
                    // matching hero entry.
                    icon.InitDataByType(goodsId, UIIconTexture.IconType.HERO, callBack);
                }
                else if (goodsModel.goodsTypeId == 112)  //112是宝箱
                {
                    // A box that links to no goods (0) leaves the icon uninitialized. Otherwise
                    // the icon shows the linked goods' portrait, so its stored goods id becomes
                    // the linked id rather than goodsId.
                    if (Goods.GetStartHeroPropBox(goodsId) != 0)  //这个宝箱属性不为空
                    {
                        DictGoods.Model model = Goods.GetGoodsModel(Goods.GetStartHeroPropBox(goodsId));
                        icon.InitDataByType(model.goodsId, UIIconTexture.IconType.HERO, callBack);
                    }
                }
                else
                {
                    icon.InitData(goodsId, callBack);
                }
            }

            return icon;
        }

        /// <summary>
        /// Async variant of CreateGoodsIcon with the same branching. onLoadFinish is not called
        /// when the load fails or the goods row is missing. It is called with a null or
        /// uninitialized icon in the remaining failure cases.
        /// </summary>
        public static void CreateGoodsIconAsync(int goodsId, Void_Object onLoadFinish, GoodsIcon.ClickCallBack callBack = null)
        {
            UITools.CreateObjAsync("UI/Part/UIIcon/GoodsIcon", (o) =>
            {
                GameObject obj = o as GameObject;
                if (obj == null)
                {
                    return;
                }
                DictGoods.Model goodsModel = Goods.GetGoodsModel(goodsId);
                GoodsIcon icon = obj.GetComponent<GoodsIcon>();
                if (goodsModel == null)
                {
                    LogFact.Inst().LogError("策划道具表里面没填这个东西呀DictGoods.Model  no  goodid" + goodsId);
                    return;
                }
                DictGoodsType.Model goodsTypeModel = Goods.GetGoodsTypeModel((DictGoodsTypeEnum)goodsModel.goodsTypeId);
                if (icon != null)
                {
                    if (goodsTypeModel.bagType == "prop")  //道具
                    {
                        icon.InitDataByType(goodsId, UIIconTexture.IconType.HERO, callBack);
                    }
                    else if (goodsModel.goodsTypeId == 112)  //112是宝箱
                    {
                        if (Goods.GetStartHeroPropBox(goodsId) != 0)  //这个宝箱属性不为空
                        {
                            DictGoods.Model model = Goods.GetGoodsModel(Goods.GetStartHeroPropBox(goodsId));
                            icon.InitDataByType(model.goodsId, UIIconTexture.IconType.HERO, callBack);
                        }
                    }
                    else
                    {
                        icon.InitData(goodsId, callBack);
                    }
                }
                if (onLoadFinish != null)
                {
                    onLoadFinish(icon);
                }
            });
        }

        public static ModuleIcon CreateModuleIcon(int moduleid)
        {
            // Loads the module prefab and calls Init with the id.
            GameObject obj = UITools.CreatObj("UI/Part/UIIcon/ModuleIcon");

            ModuleIcon icon = obj.GetComponent<ModuleIcon>();
            icon.Init(moduleid);
            return icon;
        }


        /// <summary>
        /// 创建英雄头像
        /// </summary>
        public static HeroIcon CreateHeroIcon(Hero hero, HeroIcon.ClickCallBack callBack = null)
        {
            GameObject icon = UITools.CreatObj("UI/Part/UIIcon/HeroIcon");
            if (icon == null)
            {
                return null;
            }

            HeroIcon heroIcon = icon.GetComponent<HeroIcon>();

            if (heroIcon != null)
            {
                heroIcon.InitData(hero, callBack);
            }

            return heroIcon;
        }

        /// <summary>
        /// Same as the Hero overload, but built from raw values.
        /// </summary>
        public static HeroIcon CreateHeroIcon(int heroId, int level, int quality, int star, HeroIcon.ClickCallBack callBack = null)
        {
            GameObject icon = UITools.CreatObj("UI/Part/UIIcon/HeroIcon");
            if (icon == null)
            {
                return null;
            }

            HeroIcon heroIcon = icon.GetComponent<HeroIcon>();

            if (heroIcon != null)
            {
                heroIcon.InitData(heroId, level, quality, star, callBack);
            }

            return heroIcon;
        }

        //创建Icon
        public static EquipIcon CreateEquipIcon(Equip equip, bool nameAddQualityLevel = false, EquipIcon.ClickCallBack callBack = null)
        {
            GameObject icon = UITools.CreatObj("UI/Part/UIIcon/EquipIcon");
            if (icon == null)
            {
                return null;
            }

            EquipIcon equipIcon = icon.GetComponent<EquipIcon>();
            if (equipIcon != null)
            {
                // nameAddQualityLevel is forwarded unchanged to EquipIcon.InitData.
                equipIcon.InitData(equip, nameAddQualityLevel, callBack);
            }

            return equipIcon;
        }

        //创建特殊货币
        public static EconomyIcon CreateEconomyIcon(EconomyEnum economy, EconomyIcon.ClickCallBack callBack = null)
        {
            GameObject icon = UITools.CreatObj("UI/Part/UIIcon/EconomyIcon");
            if (icon == null)
            {
                return null;
            }

            EconomyIcon econoIcon = icon.GetComponent<EconomyIcon>();
            if (econoIcon != null)
            {
                econoIcon.InitData(economy, callBack);
            }

            return econoIcon;
        }

        //创建技能
        public static SkillIcon CreateSkillIcon(int skillId, SkillIcon.ClickCallBack callBack = null, bool isNeedFrame = false, bool isRide=false)
        {
            GameObject icon = UITools.CreatObj("UI/Part/UIIcon/SkillIcon");
            if (icon == null)
            {
                return null;
            }

            SkillIcon skiIcon = icon.GetComponent<SkillIcon>();
            if (skiIcon != null)
            {
                skiIcon.InitData(skillId, callBack, isNeedFrame,isRide);
            }

            return skiIcon;
        }

        //创建心决技能
        public static XueIcon CreateXueIcon(int xueId, XueIcon.ClickCallBack callBack = null)
        {
            // Built the same way as the skill icon; only the prefab path and the component type
            // differ.
            GameObject icon = UITools.CreatObj("UI/Part/UIIcon/XueIcon");
            if (icon == null)
            {
                return null;
            }

            XueIcon skiIcon = icon.GetComponent<XueIcon>();
            if (skiIcon != null)
            {
                skiIcon.InitData(xueId, callBack);
            }

            return skiIcon;
        }

        //创建特殊道具
        public static PropIcon CreatePropIcon(EconomyEnum type)
        {
            GameObject icon = UITools.CreatObj("UI/Part/UIIcon/PropIcon");
            if (icon == null)
            {
                return null;
            }

            PropIcon skiIcon = icon.GetComponent<PropIcon>();
            if (skiIcon != null)
            {
                // Initialized from the economy type, with 0 as the second argument.
                skiIcon.Init(type, 0);
            }

            return skiIcon;
        }

        //创建特殊道具
        public static PropIcon CreatePropIcon(int ClassId, int ObjId)
        {
            GameObject icon = UITools.CreatObj("UI/Part/UIIcon/PropIcon");
            if (icon == null)
            {
                return null;
            }

            PropIcon skiIcon = icon.GetComponent<PropIcon>();
            if (skiIcon != null)
            {
                skiIcon.Init(ClassId, ObjId, 0);
            }

            return skiIcon;
        }

        //私人背包物品图标
        public static BackpackIcon CreateBackpackIcon(int goodId, BackpackIcon.ClickCallBack callback = null)
        {
            GameObject icon = UITools.CreatObj("UI/Part/UIIcon/BackpackIcon");
            if (icon == null)
            {
                return null;
            }

            BackpackIcon backIcon = icon.GetComponent<BackpackIcon>();
            if (backIcon != null)
            {
                backIcon.Init(goodId, callback);
            }

            return backIcon;
        }

        //空格子
        public static BackpackIcon CreateEmptyBackpackIcon()
        {
            // Empty slot: the backpack prefab gets no Init, only a cleared selection.
            GameObject icon = UITools.CreatObj("UI/Part/UIIcon/BackpackIcon");
            if (icon == null)
            {
                return null;
            }

            BackpackIcon backIcon = icon.GetComponent<BackpackIcon>();
            if (backIcon != null)
            {
                backIcon.IsSelected = false;
            }

            return backIcon;
        }

        public static BackpackIcon CreateBagTalismanIcon(TalismanData data, BackpackIcon.ClickCallBack callback = null)
        {
            GameObject icon = UITools.CreatObj("UI/Part/UIIcon/BackpackIcon");
            if (icon == null)
            {
                return null;
            }

            BackpackIcon backIcon = icon.GetComponent<BackpackIcon>();
            if (backIcon != null)
            {
                // Talisman data goes through InitTalisman with false as the last argument, instead
                // of the goods Init.
                backIcon.InitTalisman(data, callback,false);
            }

            return backIcon;
        }

        //创建心决图标
        public static XinJueIcon CreateXinJueIcon(int xinJueId, XinJueIcon.ClickCallBack callback = null)
        {
            GameObject icon = UITools.CreatObj("UI/Part/UIIcon/XinJueIcon");
            if (icon == null)
            {
                return null;
            }

            XinJueIcon xinJueIcon = icon.GetComponent<XinJueIcon>();
            if (xinJueIcon != null)
            {
                xinJueIcon.InitData(xinJueId, callback);
            }

            return xinJueIcon;
        }
		//创建灵宝图标
        public static TalismanIcon CreateTalismanIcon(TalismanData data)
        {
            // Initialized without a click callback.
            GameObject icon = UITools.CreatObj("UI/Part/UIIcon/TalismanIcon");
            if (icon == null)
            {
                return null;
            }

            TalismanIcon talismanIcon = icon.GetComponent<TalismanIcon>();
            if (talismanIcon != null)
            {
                talismanIcon.InitData(data, null);
            }

            return talismanIcon;
        }
		
		public static void CreateTalismanIconAsync(TalismanData data, Void_Object callback)
        {
            // Loads asynchronously. On success, the callback receives the component, which is null
            // if the prefab has no TalismanIcon.
            UITools.CreateObjAsync("UI/Part/UIIcon/TalismanIcon", (obj) =>
            {
                if (obj == null)
                {
                    if (callback != null)
                    {
                        // On a failed load the callback gets null.
                        callback(null);
                    }
                    return;
                }
                TalismanIcon talismanIcon = (obj as GameObject).GetComponent<TalismanIcon>();
                if (talismanIcon != null)
                {
                    talismanIcon.InitData(data, null);
                }

                if (null != callback)
                {
                    callback(talismanIcon);
                }

            });
        }

    }
}
