/*
 * Holds one hero's piece of equipment: its instance id, owning hero, level, level experience,
 * quality and star. It answers questions about that piece by reading config tables through
 * DictDataManager. Static methods take part, quality and star ids and do the table lookups;
 * instance methods feed in the equipment's own part id (from its model), hero id and hero
 * aptitude. Part ids split equipment into normal pieces (weapon, body, head, cuff) and special
 * pieces (the two accessories), and many lookups give null or 0 for the other kind. Upgrade checks
 * combine table rows with player level, gold and item counts, and drive two red-dot states that
 * are cached until refreshed.
 */
using System;
using System.Collections.Generic;
using CysaVel.UI;

namespace CysaVel
{
	/// <summary>
	/// 装备
	/// </summary>
	public class Equip
	{
		/// <summary>
		/// Instance id. The Model property and the star-up lookups also use it as the part-unit
		/// model id.
		/// </summary>
		private int m_id;
		/// <summary>
		/// Owning hero's id. It is used to fetch the hero, its aptitude and its quality-up group.
		/// </summary>
		private int m_heroId;
		private int m_level;
		private int m_quality;
		/// <summary>
		/// Current star, exposed as StarId. Star-up checks look at StarId + 1.
		/// </summary>
		private int m_star;
		/// <summary>
		/// Experience already gathered toward the next level. GetSpecialLevelUpReachLevel adds this
		/// to newly supplied experience.
		/// </summary>
		private int m_levelExp;

		/// <summary>
		/// Computed attributes. The field stays null until the first GetAttribute or
		/// UpdateAttribute call, and UpdateAttribute replaces the whole dictionary each time.
		/// </summary>
		private Dictionary<AttributeEnum, Attribute> m_attribute_dict;

		/// <summary>
		/// Cached red-dot states. Unkown means not yet computed, and the getters compute the state
		/// on first read. After that the value only changes when an Update method runs.
		/// </summary>
		private TipRedState m_tipRed_starUp = TipRedState.Unkown;			// 小红点 星级突破
		private TipRedState m_tipRed_levelUp = TipRedState.Unkown;			// 小红点 强化

		public Equip()
		{

		}

		#region 属性值

		/// <summary>
		/// 装备实例ID
		/// </summary>
		public int Id
		{
			get { return m_id; }
		}
		/// <summary>
		/// 对应英雄实例ID
		/// </summary>
		public int HeroId
		{
			get { return m_heroId; }
		}
		/// <summary>
		/// 等级
		/// </summary>
		public int Level
		{
			get { return m_level; }
		}
		/// <summary>
		/// 等级经验
		/// </summary>
		public int LevelExp
		{
			get { return m_levelExp; }
		}
		/// <summary>
		/// 星级
		/// </summary>
		public int StarId
		{
			get { return m_star; }
		}
		/// <summary>
		/// 品质
		/// </summary>
		public int QualityId
		{
			get { return m_quality; }
		}

		public DictPartUnit.Model Model
		{
			// Looks up the table row again on every access, with no caching. It can be null when
			// the table has no row for Id, and GetName, GetPartId and GetCareerId fall back to
			// defaults in that case.
			get { return GetModel(this.Id); }
		}

		#endregion

		#region 类方法

		/// <summary>
		/// 获取装备模型
		/// </summary>
		/// <param name="id">装备模型ID</param>
		/// <returns></returns>
		public static DictPartUnit.Model GetModel(int id)
		{
			return DictDataManager.Instance.dictPartUnit.GetModel(id);
		}

		/// <summary>
		/// 根据部位id 判断是否为普通装备
		/// </summary>
		/// <param name="partId">部位ID</param>
		/// <returns></returns>
		public static bool IsNormalEquip(int partId)
		{
			// Only these four parts count as normal. Any other id returns false, including the 0
			// that GetPartId returns when the model is missing.
			switch (partId)
			{
				case (int)DictPartEnum.Weapon:
				case (int)DictPartEnum.Body:
				case (int)DictPartEnum.Head:
				case (int)DictPartEnum.Cuff:
					return true;
				default:
					return false;
			}
		}
		/// <summary>
		/// 根据部位id 判断是否为特殊装备
		/// </summary>
		/// <param name="partId">部位ID</param>
		/// <returns></returns>
		public static bool IsSpecialEquip(int partId)
		{
			// Only the two accessory parts count as special. Every other id, including 0, returns
			// false, so an equip can be neither normal nor special.
			switch (partId)
			{
					// 特殊装备只有饰品1,2有特殊功能
				case (int)DictPartEnum.Accessory1:
				case (int)DictPartEnum.Accessory2:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// 获得比当前大一级或小一级的PartUnitID   目前只会用于英雄装备星级突破后 返回相应星级的装备ID  有bug情况返回 partUnitId
		/// </summary>
		/// <param name="partUnitId">装备基础ID</param>
		/// <param name="star">星级</param>
		/// <returns>对应星级装备基础ID</returns>
		public static int GetIdForStar(int partUnitId, int star)
		{
			// Star variants of a unit are chained through nextPartUnitId and prePartUnitId, and
			// this method walks that chain toward the requested star. Example: the model is at
			// starType 1 and star is 3. The walk follows next to a star 2 row, then to a star 3
			// row, and returns that row's id. If no model is found, the input id comes back
			// unchanged.
			DictPartUnit.Model model = GetModel(partUnitId);
			if (null == model)
			{
				return partUnitId;
			}

			// A star below 0 or above the part's maximum star returns the input id unchanged.
			if (star < 0 || star > GetMaxStar(model.partId))
			{
				return partUnitId;
			}

			int toId = partUnitId;

			if (model.starType == star)
			{
				toId = partUnitId;
			}
			else
			{
				// 向上查找
				if (star > model.starType)
				{
					while (true)
					{
						// The chain ends when a lookup yields null. toId then still holds
						// partUnitId, so a gap in the chain also returns the input id.
						model = GetModel(model.nextPartUnitId);
						if (null == model)
						{
							break;
						}
						if (model.starType == star)
						{
							toId = model.partUnitId;
							break;
						}
					}
				}
				// 向下查找
				else
				{
					while (true)
					{
						model = GetModel(model.prePartUnitId);
						if (null == model)
						{
							break;
						}

						if (model.starType == star)
						{
							toId = model.partUnitId;
							break;
						}
					}
				}
			}
			return toId;
		}

		/// <summary>
		/// 获取部位模型
		/// </summary>
		/// <param name="partId">部位ID</param>
		/// <returns>部位</returns>
		public static DictPart.Model GetPartModel(int partId)
		{
			return DictDataManager.Instance.dictPart.GetModel(partId);
		}

		/// <summary>
		/// 获取装备基础属性
		/// </summary>
		/// <param name="partId">部位ID</param>
		/// <param name="carrerId">职业ID</param>
		/// <returns>装备基础属性</returns>
		public static List<DictPartUnitBaseProp.Model> GetBasePro(int partId, int carrerId)
		{
			// Rows are keyed by part and career. The instance overload passes the career id from
			// its own model.
			return DictDataManager.Instance.dictPartUnitBaseProp.GetListByPartIdCareerId(partId, carrerId);
		}

		/// <summary>
		/// 获取其他等级升级信息
		/// </summary>
		/// <param name="partId">装备部位ID</param>
		/// <param name="heroAptitude">英雄资质</param>
		/// <param name="level">等级</param>
		/// <returns>等级升级信息</returns>
		public static DictPartUnitLevelUpNormal.Model GetLevelUpNormalInfo(int partId, int heroAptitude, int level)
		{
			// The table's GetModel takes aptitude first and part id second, which is the reverse
			// of this method's parameter order.
			return DictDataManager.Instance.dictPartUnitLevelUpNormal.GetModel(heroAptitude, partId, level);
		}

		/// <summary>
		/// 获取等级升级消耗金币
		/// </summary>
		/// <param name="partId">装备部位ID</param>
		/// <param name="heroAptitude">英雄资质</param>
		/// <param name="level">等级</param>
		/// <returns>等级升级消耗金币</returns>
		public static int GetLevelUpNormalCostGold(int partId, int heroAptitude, int level)
		{
			// A missing level row costs 0 gold, so gaps add nothing when costs are summed over a
			// range.
			DictPartUnitLevelUpNormal.Model model = GetLevelUpNormalInfo(partId, heroAptitude, level);
			if (null != model)
			{
				return model.costGold;
			}
			return 0;
		}

		/// <summary>
		/// 获取装备的等级上限
		/// </summary>
		/// <param name="partId">部位ID</param>
		/// <param name="heroAptitude">英雄资质</param>
		/// <returns>装备的等级上限</returns>
		public static int GetNormalMaxLevel(int partId, int heroAptitude)
		{
			// Same argument order as the level-row lookup: aptitude first, then part id.
			return DictDataManager.Instance.dictPartUnitLevelUpNormal.GetMaxLevel(heroAptitude, partId);
		}

		/// <summary>
		/// 获取特殊装备升级信息
		/// </summary>
		/// <param name="partId">部位ID</param>
		/// <param name="level">等级</param>
		/// <returns>特殊装备升级信息</returns>
		public static DictPartUnitLevelUpSpecial.Model GetLevelUpSpecialInfo(int partId, int level)
		{
			return DictDataManager.Instance.dictPartUnitLevelUpSpecial.GetModel(partId, level);
		}

	

		/// <summary>
		/// 获取特殊装备升至下一等级，需要的当前等级累计获得经验量
		/// </summary>
		/// <param name="partId">装备部位Id</param>
		/// <param name="level">当前等级</param>
		/// <returns>当前等级累计获得下级所需的经验量</returns>
		public static int GetLevelUpSpecialNeedExp(int partId, int level)
		{
			// Gives 0 when the level has no row, which GetSpecialLevelUpReachLevel then treats as
			// a free level.
			DictPartUnitLevelUpSpecial.Model _model = GetLevelUpSpecialInfo(partId, level);
			if (null != _model)
			{
				return _model.exp;
			}
			return 0;
		}

		/// <summary>
		/// 获取特殊装备的 等级上限
		/// </summary>
		/// <param name="partId">装备部位ID</param>
		/// <returns>特殊装备的 等级上限</returns>
		public static int GetSpecialMaxLevel(int partId)
		{
			return DictDataManager.Instance.dictPartUnitLevelUpSpecial.GetMaxLevel(partId);
		}

		/// <summary>
		/// 获取装备品质信息
		/// </summary>
		/// <param name="qualityId">品质ID</param>
		/// <returns>装备品质信息</returns>
		public static DictPartUnitQuality.Model GetQualityInfo(int qualityId)
		{
			return DictDataManager.Instance.dictPartUnitQuality.GetModel(qualityId);
		}

		/// <summary>
		/// 获取普通装备品质属性加成 -- 字典废弃该方法，直接掉用了
		/// </summary>
		/// <param name="partId">装备部位Id</param>
		/// <param name="qualityId">品质Id</param>
		/// <returns>普通装备品质属性加成实体</returns>
		public static DictPartUnitQualityPropNormal.Model GetQualityPropNormalInfo(int partId, int qualityId)
		{
			return DictDataManager.Instance.dictPartUnitQualityPropNormal.GetModel(qualityId);
		}

		/// <summary>
		/// 获取特殊装备品质属性加成
		/// </summary>
		/// <param name="partId">装备部位Id</param>
		/// <param name="qualityId">品质Id</param>
		/// <returns>特殊装备品质属性加成</returns>
		public static DictPartUnitQualityPropSpecial.Model GetQualityPropSpecialInfo(int partId, int qualityId)
		{
			return DictDataManager.Instance.dictPartUnitQualityPropSpecial.GetModel(partId, qualityId);
		}

		/// <summary>
		/// 获取英雄Id对应的装备品质提升组Id
		/// </summary>
		/// <param name="heroId">英雄Id</param>
		/// <returns>对应的装备品质提升组Id</returns>
		public static int GetHeroQualityUpGroupId(int heroId)
		{
			// A hero with no group row maps to group 0, and that 0 is passed on to the quality-up
			// table lookups.
			DictPartUnitQualityUpHeroGroup.Model _model = DictDataManager.Instance.dictPartUnitQualityUpHeroGroup.GetModel(heroId);
			if (null != _model)
			{
				return _model.qualityUpGroupId;
			}
			return 0;
		}

		/// <summary>
		/// 获取对应的装备品质提升信息
		/// </summary>
		/// <param name="heroId">英雄Id</param>
		/// <param name="partId">装备部位Id</param>
		/// <param name="qualityId">品质Id</param>
		/// <returns>对应的装备品质提升信息</returns>
		public static DictPartUnitQualityUp.Model GetQualityUp(int heroId, int partId, int qualityId)
		{
			// Two-step lookup. The hero id selects the group, and the group, part and quality
			// together select the quality-up row.
			int _groupId = Equip.GetHeroQualityUpGroupId(heroId);
			return DictDataManager.Instance.dictPartUnitQualityUp.GetModel(_groupId, partId, qualityId);
		}

		/// <summary>
		/// 获取对应装备品质所需的 物品列表
		/// </summary>
		/// <param name="heroId">英雄Id</param>
		/// <param name="partId">装备部位Id</param>
		/// <param name="qualityId">品质ID</param>
		/// <returns>升级所需物品列表</returns>
		public static List<DictPartUnitQualityUpNeed.Model> GetQulityUpNeed(int heroId, int partId, int qualityId)
		{
			DictPartUnitQualityUp.Model _model = Equip.GetQualityUp(heroId, partId, qualityId);
			if (null != _model)
			{
				// The needs list is keyed by the quality-up row's id. When there is no row the
				// method gives an empty list, for which CheckQualityGoods finds nothing missing.
				return DictDataManager.Instance.dictPartUnitQualityUpNeed.GetListByQualityUpId(_model.id);
			}
			return new List<DictPartUnitQualityUpNeed.Model>();
		}

		/// <summary>
		/// 获取对应英雄的装备品质 上限
		/// </summary>
		/// <param name="heroId">英雄Id</param>
		/// <param name="partId">装备部位Id</param>
		/// <returns>对应的装备品质 上限</returns>
		public static int GetMaxQualityId(int heroId, int partId)
		{
			int _groupId = Equip.GetHeroQualityUpGroupId(heroId);
			return DictDataManager.Instance.dictPartUnitQualityUp.GetMaxQuality(_groupId, partId);
		}

		/// <summary>
		/// 获取普通装备指定星级的属性
		/// </summary>
		/// <param name="partId">装备部位Id</param>
		/// <param name="starId">星级Id</param>
		/// <returns>普通装备指定星级的属性</returns>
		public static DictPartUnitStarPropNormal.Model GetStarPropNormal(int partId, int starId)
		{
			return DictDataManager.Instance.dictPartUnitStarPropNormal.GetModel(starId);
		}

		/// <summary>
		/// 获取装备的 星级上限
		/// </summary>
		/// <param name="partId">装备部位ID</param>
		/// <returns>装备的 星级上限</returns>
		public static int GetMaxStar(int partId)
		{
			// Any part that is not normal, whether special or an unknown id, gets its maximum from
			// the special star table.
			if (Equip.IsNormalEquip(partId))
			{
				return Equip.GetNormalMaxStar(partId);
			}
			return Equip.GetSpecialMaxStar(partId);
		}

		/// <summary>
		/// 获取普通装备的 星级上限
		/// </summary>
		/// <param name="partId">装备部位ID</param>
		/// <returns>普通装备的 星级上限</returns>
		public static int GetNormalMaxStar(int partId)
		{
			// The maximum is the row count of the normal star property table minus one; six rows
			// give a maximum star of 5. It does not depend on partId.
			return DictDataManager.Instance.dictPartUnitStarPropNormal.Dict.Count - 1;
		}

		/// <summary>
		/// 获取 特殊装备的指定星级的属性
		/// </summary>
		/// <param name="partId">装备部位Id</param>
		/// <param name="starId">星级Id</param>
		/// <returns></returns>
		public static DictPartUnitStarPropSpecial.Model GetStarPropSpecial(int partId, int starId)
		{
			return DictDataManager.Instance.dictPartUnitStarPropSpecial.GetModel(partId, starId);
		}

		/// <summary>
		/// 获取特殊装备的 星级上限
		/// </summary>
		/// <param name="partId">装备部位ID</param>
		/// <returns>特殊装备的 星级上限</returns>
		public static int GetSpecialMaxStar(int partId)
		{
			return DictDataManager.Instance.dictPartUnitStarPropSpecial.GetMaxStar(partId);
		}

		/// <summary>
		/// 获取 装备星级提升信息
		/// </summary>
		/// <param name="id">装备基础ID</param>
		/// <param name="starId">星级Id</param>
		/// <returns></returns>
		public static List<DictPartUnitStarUp.Model> GetStarUpCost(int id, int starId)
		{
			// Gives every cost row for reaching starId on this unit id. CheckStarUpGoods requires
			// all of them to be met.
			return DictDataManager.Instance.dictPartUnitStarUp.GetListByPartUnitIdStarId(id, starId);
		}

		/// <summary>
		/// 获取装备星级降低消耗钻石
		/// </summary>
		/// <param name="startId">装备星级Id</param>
		/// <returns>装备星级降低消耗钻石</returns>
		public static int GetStarDownCostRuby(int startId)
		{
			// Gives 0 when the star has no row.
			DictPartUnitStarDown.Model _model = DictDataManager.Instance.dictPartUnitStarDown.GetModel(startId);
			if (null != _model)
			{
				return _model.costRuby;
			}
			return 0;
		}

		/// <summary>
		/// 获取装备升级经验物品Id列表
		/// </summary>
		/// <param name="partId">装备部位Id</param>
		/// <param name="sort">是否排序</param>
		/// <returns>装备升级经验物品Id列表</returns>
		public static List<int> GetSpecialLevelUpExpGoodsId(int partId, bool sort = false)
		{
			// The part id is cast to DictPartEnum, and the sort flag is passed straight through to
			// GoodsManager.
			List<int> _goodsIds = GoodsManager.Instance.GetEquipExpGoodsId((DictPartEnum)partId, sort);
			return _goodsIds;
		}

		/// <summary>
		/// 获取经验物品每点经验消耗的金币系数
		/// </summary>
		/// <returns>每点经验消耗的金币系数</returns>
		public static int GetSpecialLevelUpExpForGoldFactor()
		{
			// Gold cost per experience point, read as a config string and converted to an int.
			// CheckSpecialLevelUp multiplies it by an item's experience.
			string _str = ConfigManager.Instance.DictConfigValue(DictCommonConfigEnum.PartUnitExpCostGold);
			return Convert.ToInt(_str);
		}

		/// <summary>
		/// 获取特殊装备品质所需道具
		/// </summary>
		/// <param name="partId">部位ID</param>
		/// <returns>特殊装备品质所需道具</returns>
		public static EconomyEnum GetSpecialQualityUpCoin(int partId)
		{
			// Accessory1 upgrades with PVPPoint and Accessory2 with BreakThroughMoney. Other parts
			// give Unkown.
			switch (partId)
			{
				case (int)DictPartEnum.Accessory1:
					return EconomyEnum.PVPPoint;
				case (int)DictPartEnum.Accessory2:
					return EconomyEnum.BreakThroughMoney;
				default:
					return EconomyEnum.Unkown;
			}
		}

		#endregion


		#region 对象方法
		/// <summary>
		/// 名字
		/// </summary>
		/// <returns>装备名</returns>
		public string GetName()
		{
			// Each read of Model does its own table lookup, so a found name costs two lookups.
			if (null != Model)
			{
				return Model.unitName;
			}
			return string.Empty;
		}

		/// <summary>
		/// 部位ID
		/// </summary>
		/// <returns>部位ID</returns>
		public int GetPartId()
		{
			if (null != Model)
			{
				return Model.partId;
			}
			return 0;
		}

		/// <summary>
		/// 职业ID
		/// </summary>
		/// <returns>职业ID</returns>
		public int GetCareerId()
		{
			if (null != Model)
			{
				return Model.careerId;
			}
			return 0;
		}

		/// <summary>
		/// 所属英雄的攻击类型
		/// </summary>
		/// <returns>攻击类型</returns>
		public AttackEnum GetHeroAttackType()
		{
			// Reads the hero's static model by HeroId and falls back to Physics when there is
			// none. IsAttributeValid then treats MagicAttack as invalid.
			DictHero.Model heroModel = Hero.GetModel(this.HeroId);
			if (null != heroModel)
			{
				return (AttackEnum)heroModel.attackType;
			}
			return AttackEnum.Physics;
		}

		/// <summary>
		/// 部位信息
		/// </summary>
		/// <returns>部位信息</returns>
		public DictPart.Model GetPartInfo()
		{
			// When the model is missing, the part id is 0, and the part lookup is done with 0.
			return GetPartModel(GetPartId());
		}

		/// <summary>
		/// 查看该装备是否解锁
		/// </summary>
		/// <returns>装备是否解锁</returns>
		public bool IsUnlock()
		{
			// Two gates must pass: the HERO_EQUIP module must be unlocked, and the player level
			// must reach the part's unlockLevel.
			if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_EQUIP))
			{
				return false;
			}

			// An equal level counts as unlocked: with unlockLevel 10, player level 10 passes.
			return UserManager.Instance.CurPlayerLevel >= GetPartInfo().unlockLevel;
		}

		/// <summary>
		/// 是否是普通装备
		/// </summary>
		/// <returns>是否是普通装备</returns>
		public bool IsNormalEquip()
		{
			return Equip.IsNormalEquip(GetPartId());
		}

		/// <summary>
		/// 是特殊装备
		/// </summary>
		/// <returns>是否是特殊装备</returns>
		public bool IsSpecialEquip()
		{
			return Equip.IsSpecialEquip(GetPartId());
		}

		/// <summary>
		/// 获取装备基础属性
		/// </summary>
		/// <returns>装备基础属性</returns>
		public List<DictPartUnitBaseProp.Model> GetBasePro()
		{
			return Equip.GetBasePro(GetPartId(), GetCareerId());
		}

		/// <summary>
		/// 获取装备等级上限
		/// </summary>
		/// <returns>装备等级上限</returns>
		public int GetMaxLevel()
		{
			// Normal parts are checked first. A part that is neither normal nor special gets a
			// level cap of 0.
			if (this.IsNormalEquip())
			{
				return this.GetNormalMaxLevel();
			}
			else if (this.IsSpecialEquip())
			{
				return GetSpecialMaxLevel();
			}
			return 0;
		}

		/// <summary>
		/// 获取普通装备 升级信息
		/// </summary>
		/// <param name="toLevel">到达等级</param>
		/// <returns>普通装备 升级信息</returns>
		public DictPartUnitLevelUpNormal.Model GetLevelUpNormalInfo(int toLevel)
		{
			if (this.IsNormalEquip())
			{
				// The hero's aptitude selects which level table row applies. For special parts the
				// method gives null.
				Hero _hero = HeroManager.Instance.GetHero(this.HeroId);
				return Equip.GetLevelUpNormalInfo(GetPartId(), _hero.Model.aptitude, toLevel);
			}
			return null;
		}

		/// <summary>
		/// 获取普通装备 升至指定等级消费的金额
		/// </summary>
		/// <param name="toLevel">到达等级</param>
		/// <returns>普通装备 升至指定等级消费的金额</returns>
		public int GetLevelUpNormalCostGold(int toLevel)
		{
			DictPartUnitLevelUpNormal.Model _model = GetLevelUpNormalInfo(toLevel);
			if (null != _model)
			{
				return _model.costGold;
			}
			return 0;
		}

		/// <summary>
		/// 获取 普通装备升级所需资源
		/// </summary>
		/// <param name="fromLevel">开始等级</param>
		/// <param name="toLevel">结束等级</param>
		/// <returns>普通装备升级所需资源</returns>
		public int GetLevelUpNormalCostGold(int fromLevel, int toLevel)
		{
			// Adds up the cost of each level reached from fromLevel + 1 through toLevel. Example:
			// from 3 to 5 with a maximum of 10, it adds the costs for levels 4 and 5. A negative
			// fromLevel is raised to 0, and toLevel is capped at GetMaxLevel. If toLevel is not
			// above fromLevel, the loop does not run and the result is 0.
			int _costGold = 0;

			if (fromLevel <= 0) { fromLevel = 0; }

			if (toLevel >= GetMaxLevel()) { toLevel = GetMaxLevel(); }

			for (int i = fromLevel + 1; i <= toLevel; i++)
			{
				_costGold = _costGold + GetLevelUpNormalCostGold(i);
			}
			return _costGold;
		}

		/// <summary>
		/// 获取普通装备等级上限
		/// </summary>
		/// <returns></returns>
		private int GetNormalMaxLevel()
		{
			if (this.IsNormalEquip())
			{
				// Like GetLevelUpNormalInfo, the cap depends on the owning hero's aptitude as well
				// as the part.
				Hero _hero = HeroManager.Instance.GetHero(this.HeroId);
				return Equip.GetNormalMaxLevel(GetPartId(), _hero.Model.aptitude);
			}
			return 0;
		}

		/// <summary>
		/// 获取特殊装备 升级下一级需要的经验信息
		/// </summary>
		/// <param name="toLevel">到达等级</param>
		/// <returns>特殊装备 升级下一级需要的经验信息</returns>
		public DictPartUnitLevelUpSpecial.Model GetLevelUpSpecialInfo(int toLevel)
		{
			if (this.IsSpecialEquip())
			{
				// Gives null for non-special parts, and leaves a missing level row for the static
				// lookup to handle.
				return Equip.GetLevelUpSpecialInfo(GetPartId(), toLevel);
			}
			return null;
		}

		/// <summary>
		/// 获取特殊装备 升至下一级需要的经验值
		/// </summary>
		/// <param name="toLevel">到达等级</param>
		/// <returns>特殊装备 升至下一级需要的经验值</returns>
		public int GetLevelUpSpecialNeedExp(int toLevel)
		{
			if (this.IsSpecialEquip())
			{
				// Gives 0 for non-special parts, so the reach-level walk spends no experience on
				// them.
				return Equip.GetLevelUpSpecialNeedExp(GetPartId(), toLevel);
			}
			return 0;
		}

		/// <summary>
		/// 获取特殊装备 等级上限
		/// </summary>
		/// <returns></returns>
		private int GetSpecialMaxLevel()
		{
			if (this.IsSpecialEquip())
			{
				return Equip.GetSpecialMaxLevel(GetPartId());
			}
			return 0;
		}

		/// <summary>
		/// 获取装备升级经验物品Id列表
		/// </summary>
		/// <returns>装备升级经验物品Id列表</returns>
		public List<int> GetSpecialLevelUpExpGoodsId()
		{
			// Always requested unsorted.
			return Equip.GetSpecialLevelUpExpGoodsId(GetPartId(), false);
		}

		/// <summary>
		/// 获取装备的品质 上限
		/// </summary>
		/// <returns>装备的品质 上限</returns>
		public int GetMaxQualityId()
		{
			// The quality cap depends on the hero's quality-up group and this part.
			return Equip.GetMaxQualityId(this.HeroId, GetPartId());
		}

		/// <summary>
		/// 获取当前品质信息
		/// </summary>
		/// <returns>当前品质信息</returns>
		public DictPartUnitQuality.Model GetQualityInfo()
		{
			return Equip.GetQualityInfo(this.QualityId);
		}

		/// <summary>
		/// 获取对应品质普通装备的基础属性
		/// </summary>
		/// <param name="toQuality">目标品质Id</param>
		/// <returns>对应品质普通装备的基础属性</returns>
		public DictPartUnitQualityPropNormal.Model GetQualityPropNormalInfo(int toQuality)
		{
			return Equip.GetQualityPropNormalInfo(GetPartId(), toQuality);
		}

		/// <summary>
		/// 获取对应品质特殊装备的基础属性
		/// </summary>
		/// <param name="toQuality">目标品质</param>
		/// <returns>对应品质特殊装备的基础属性</returns>
		public DictPartUnitQualityPropSpecial.Model GetQualityPropSpecialInfo(int toQuality)
		{
			return Equip.GetQualityPropSpecialInfo(GetPartId(), toQuality);
		}

		/// <summary>
		/// 获取对应的装备品质提升信息
		/// </summary>
		/// <param name="toQuality">目标品质Id</param>
		/// <returns>对应的装备品质提升信息</returns>
		public DictPartUnitQualityUp.Model GetQualityUp(int toQuality)
		{
			return Equip.GetQualityUp(this.HeroId, GetPartId(), toQuality);
		}

		/// <summary>
		/// 获取对应装备品质所需的 物品列表
		/// </summary>
		/// <param name="toQuality">目标品质Id</param>
		/// <returns>对应装备品质所需的 物品列表</returns>
		public List<DictPartUnitQualityUpNeed.Model> GetQulityUpNeed(int toQuality)
		{
			return Equip.GetQulityUpNeed(this.HeroId, GetPartId(), toQuality);
		}

		/// <summary>
		/// 获取对应装备品质所需的项目
		/// </summary>
		/// <param name="toQuality">目标品质Id</param>
		/// <returns>对应装备品质所需的项目</returns>
		public List<Item> GetQulityUpNeedItem(int toQuality)
		{
			// Turns each needs row into an Item of classId, objId and valNum. An empty needs list
			// gives an empty item list.
			List<Item> _itemList = new List<Item>();
			foreach (DictPartUnitQualityUpNeed.Model _model in this.GetQulityUpNeed(toQuality))
			{
				Item _item = new Item(_model.classId, _model.objId, _model.valNum);
				_itemList.Add(_item);
			}
			return _itemList;
		}

		/// <summary>
		/// 获取特殊装备品质所需道具
		/// </summary>
		/// <returns>特殊装备品质所需道具</returns>
		public EconomyEnum GetSpecialQualityUpCoin()
		{
			return Equip.GetSpecialQualityUpCoin(GetPartId());
		}

		/// <summary>
		/// 获取装备 星级上限
		/// </summary>
		/// <returns></returns>
		public int GetMaxStar()
		{
			return Equip.GetMaxStar(GetPartId());
		}

		/// <summary>
		/// 获取普通装备的 星级属性
		/// </summary>
		/// <param name="toStarId">到达星级Id</param>
		/// <returns>普通装备的 星级属性</returns>
		public DictPartUnitStarPropNormal.Model GetStarPropNormal(int toStarId)
		{
			if (this.IsNormalEquip())
			{
				return Equip.GetStarPropNormal(GetPartId(), toStarId);
			}
			return null;
		}

		/// <summary>
		/// 获取特殊装备 星级属性
		/// </summary>
		/// <param name="toStarId">到达星级Id</param>
		/// <returns>特殊装备 星级属性</returns>
		public DictPartUnitStarPropSpecial.Model GetStarPropSpecial(int toStarId)
		{
			if (this.IsSpecialEquip())
			{
				return Equip.GetStarPropSpecial(GetPartId(), toStarId);
			}
			return null;
		}

		/// <summary>
		/// 获取装备的星级提升信息
		/// </summary>
		/// <param name="toStarId">到达星级Id</param>
		/// <returns>装备的星级提升信息</returns>
		public List<DictPartUnitStarUp.Model> GetStarUpCost(int toStarId)
		{
			// Uses this.Id as the unit id key, with the caller choosing the target star.
			return Equip.GetStarUpCost(this.Id, toStarId);
		}

		/// <summary>
		/// 获取装备星级降低消耗钻石
		/// </summary>
		/// <returns>装备星级降低消耗钻石</returns>
		public int GetStarDownCostRuby()
		{
			// The cost is keyed by the current star, not a target star.
			return Equip.GetStarDownCostRuby(this.StarId);
		}

		/// <summary>
		/// 读取实例信息
		/// </summary>
		/// <param name="heroEquip">装备实例信息</param>
		public void InitData(CysaVel.PB.InstHeroEquip heroEquip)
		{
			// Copies server fields. The star comes from curClass. Attributes and red-dot caches
			// are left as they were, and UpdateData is what recomputes the attributes.
			this.m_id = heroEquip.equipId;
			this.m_heroId = heroEquip.heroId;
			this.m_level = heroEquip.equipLevel;
			this.m_levelExp = heroEquip.curExp;

			this.m_quality = heroEquip.curQualityId;
			this.m_star = heroEquip.curClass;
		}

		/// <summary>
		/// 直接赋值
		/// </summary>
		/// <param name="id">装备ID</param>
		/// <param name="heroId">英雄ID</param>
		/// <param name="level">等级</param>
		/// <param name="levelExp">等级经验</param>
		/// <param name="qualityId">品质</param>
		/// <param name="star">星级</param>
		public void InitData(int id, int heroId, int level = 1, int levelExp = 0,
			int qualityId = 0, int star = 0)
		{
			// Defaults give a fresh piece: level 1, no experience, quality 0 and star 0.
			this.m_id = id;
			this.m_heroId = heroId;
			this.m_level = level;
			this.m_levelExp = levelExp;
			this.m_quality = qualityId;
			this.m_star = star;
		}

		/// <summary>
		/// 更新装备信息
		/// </summary>
		/// <param name="heroEquip">装备实例信息</param>
		public void UpdateData(CysaVel.PB.InstHeroEquip heroEquip)
		{
			// Fields must be set first, because CalculateEquipAttribute reads this equip.
			this.InitData(heroEquip);
			UpdateAttribute();
		}

		/// <summary>
		/// 检查是否可以强化
		/// </summary>
		/// <returns></returns>
		public bool IsCanEnhance()
		{
			// Combines the strengthen check and the star-up check. Either one being possible is
			// enough.
			return IsCanStrength() || IsCanStarUp();
		}

		/// <summary>
		/// 检查是否可以进行强化  
		/// </summary>
		/// <returns></returns>
		public bool IsCanStrength()
		{
			// Level-up and quality-up act as phases. Which one applies depends on Level against
			// the next quality row's partUnitLevelNeed, so only one of the two checks runs.
			if (IsInLevelUpState())
			{
				return IsCanLevelUp();
			}
			else if (IsInQualityUpState())
			{
				return IsCanQualityUp();
			}

			return false;
		}

		/// <summary>
		/// 检查是否可以升级
		/// </summary>
		/// <returns></returns>
		public bool IsCanLevelUp()
		{
			if (!IsUnlock())
			{
				return false;
			}

			if (IsInLevelUpState())
			{
				if (this.IsNormalEquip())
				{
					// Normal parts compare the cost of the next level with current gold. Having
					// exactly enough gold passes.
					if (this.GetLevelUpNormalCostGold(this.Level + 1) <= UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold))
					{
						return true;
					}
				}
				else
				{
					// Any non-normal part goes here. It passes if at least one owned experience
					// item is affordable.
					List<int> _goodsIds = this.GetSpecialLevelUpExpGoodsId();
					if (CheckSpecialLevelUp(_goodsIds))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 检查是否可以升品
		/// </summary>
		/// <returns></returns>
		public bool IsCanQualityUp()
		{
			if (!IsUnlock())
			{
				return false;
			}

			if (IsInQualityUpState())
			{
				// The next quality row can also require a minimum player level.
				int _levelLimit = GetQualityUpPlayerLimitLevel();
				if (_levelLimit > UserManager.Instance.CurPlayerLevel)
				{
					return false;
				}

				// Every requirement row for the next quality must be covered by held items.
				if (CheckQualityGoods(this.GetQulityUpNeed(this.QualityId + 1)))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// 检查能否进阶
		/// </summary>
		/// <returns></returns>
		public bool IsCanStarUp()
		{
			if (!IsUnlock())
			{
				return false;
			}

			// Star-up has its own module gate on top of the general unlock.
			if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_EQUIP_STAR_UP))
			{
				return false;
			}

			if (!IsMaxStar())
			{
				// Only the cost rows for the next star are checked.
				if (CheckStarUpGoods(this.GetStarUpCost(this.StarId + 1)))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// 获取当前可提升到的最大等级
		/// </summary>
		/// <returns>当前可提升到的最大等级</returns>
		public int GetCanLevelUpMaxLevel()
		{
			// The level cap for the current quality is the next quality row's partUnitLevelNeed.
			// When there is no next row, the cap is the overall maximum level.
			DictPartUnitQualityUp.Model _model = Equip.GetQualityUp(this.HeroId, GetPartId(), QualityId + 1);
			if (null != _model)
			{
				return _model.partUnitLevelNeed;
			}
			return GetMaxLevel();
		}

		/// <summary>
		/// 是否处于升级状态
		/// </summary>
		/// <returns></returns>
		public bool IsInLevelUpState()
		{
			// Example: the need is 20. Level 15 is in the level-up phase, and level 20 is not.
			// Without a next quality row, levelling continues until GetMaxLevel.
			DictPartUnitQualityUp.Model _model = Equip.GetQualityUp(this.HeroId, GetPartId(), QualityId + 1);
			if (null != _model)
			{
				if (Level < _model.partUnitLevelNeed)
				{
					return true;
				}
				return false;
			}
			else
			{
				if (Level < GetMaxLevel())
				{
					return true;
				}
				return false;
			}

		}

		/// <summary>
		/// 是否处于升品状态
		/// </summary>
		/// <returns></returns>
		public bool IsInQualityUpState()
		{
			// With no next quality row this gives false, so at maximum level with no next row
			// neither phase applies and IsCanStrength gives false.
			DictPartUnitQualityUp.Model _model = Equip.GetQualityUp(this.HeroId, GetPartId(), QualityId + 1);
			if (null != _model)
			{
				if (Level >= _model.partUnitLevelNeed)
				{
					return true;
				}
				return false;
			}
			return false;
		}

		/// <summary> 
		/// 是否达到星级最大值
		/// </summary>
		/// <returns>是否达到星级最大值</returns>
		public bool IsMaxStar()
		{
			return this.StarId >= this.GetMaxStar();
		}

		/// <summary>
		/// 获取限制的玩家等级
		/// </summary>
		/// <returns>限制的玩家等级</returns>
		public int GetQualityUpPlayerLimitLevel()
		{
			// When there is no next quality row, the method falls back to the current quality's
			// row.
			DictPartUnitQualityUp.Model _model = Equip.GetQualityUp(this.HeroId, GetPartId(), QualityId + 1);
			if (null != _model)
			{
				return _model.playerLevelNeed;
			}
			else
			{
				return this.GetQualityUp(this.QualityId).playerLevelNeed;
			}
		}

		/// <summary>
		/// 获取到该经验可以到达的等级
		/// </summary>
		/// <param name="sumExp">可用经验</param>
		/// <returns>到达的等级</returns>
		public int GetSpecialLevelUpReachLevel(int sumExp)
		{
			// Adds the supplied experience to the stored LevelExp, then subtracts each next
			// level's need until the total goes negative. Example: Level 3, LevelExp 10, sumExp
			// 50, needing 30 for level 4 and 40 for level 5. 60 - 30 leaves 30, then 30 - 40 is
			// negative, so the result is 4. The result is capped at GetCanLevelUpMaxLevel.
			int _exp = sumExp + this.LevelExp;
			int _maxLevel = GetCanLevelUpMaxLevel();
			for (int i = this.Level + 1; i <= _maxLevel; i++)
			{
				int _needExp = GetLevelUpSpecialNeedExp(i);
				_exp = _exp - _needExp;
				if (_exp < 0)
				{
					return i - 1;
				}
			}
			return _maxLevel;
		}

		/// <summary>
		/// 检查装备的 特殊等级提升需求
		/// </summary>
		/// <param name="goodsList">物品列表</param>
		/// <returns></returns>
		public static bool CheckSpecialLevelUp(List<int> goodsList)
		{
			// Gives true at the first owned item whose single-use gold cost fits. The cost is the
			// config factor times that item's experience; with factor 2 and 100 experience, the
			// cost is 200 gold.
			foreach (int _id in goodsList)
			{
				if (0 < GoodsManager.Instance.GetGoodsNum(_id))
				{
					int _costGold = Equip.GetSpecialLevelUpExpForGoldFactor() * Equip.GetExpGoodsSupplyExps(_id);
					if (_costGold <= UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 获取装备的经验物品提供的经验
		/// </summary>
		/// <param name="goodsId">物品ID</param>
		/// <returns>装备的经验物品提供的经验</returns>
		public static int GetExpGoodsSupplyExps(int goodsId)
		{
			return GoodsManager.Instance.GetEquipGoodsSupplyExp(goodsId);
		}

		/// <summary>
		/// 检查装备的 品质提升需求
		/// </summary>
		/// <param name="needList">需求列表</param>
		/// <returns></returns>
		public static bool CheckQualityGoods(List<DictPartUnitQualityUpNeed.Model> needList)
		{
			// The first shortfall gives false. An empty list gives true.
			foreach (DictPartUnitQualityUpNeed.Model _model in needList)
			{
				if (UserManager.Instance.GetItemNum(_model.classId, _model.objId) < _model.valNum)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 检查装备的 星级提升需求
		/// </summary>
		/// <param name="needList">需求列表</param>
		/// <returns></returns>
		public static bool CheckStarUpGoods(List<DictPartUnitStarUp.Model> needList)
		{
			foreach (DictPartUnitStarUp.Model _model in needList)
			{
				// Same rule as the quality check, but these rows use the obj and num fields.
				if (UserManager.Instance.GetItemNum(_model.classId, _model.obj) < _model.num)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 获取属性值
		/// </summary>
		/// <param name="type">属性值类型</param>
		/// <returns>属性值</returns>
		public Attribute GetAttribute(AttributeEnum type)
		{
			// Attributes are computed on the first request when they were never built.
			if (null == m_attribute_dict)
			{
				UpdateAttribute();
			}

			if (m_attribute_dict.ContainsKey(type))
			{
				return m_attribute_dict[type];
			}
			// A type with no computed value gets a new Attribute for that type. It is not stored
			// in the dictionary.
			return new Attribute(type);
		}

		/// <summary>
		/// 攻击属性是否有效
		/// </summary>
		/// <param name="type">属性值类型</param>
		/// <returns>属性是否有效</returns>
		public bool IsAttributeValid(AttributeEnum type)
		{
			// Filters out the attack attribute that does not match the hero's attack type. Every
			// other attribute stays valid.
			if (AttributeEnum.PhysicsAttack == type && AttackEnum.Magic == this.GetHeroAttackType())
			{
				return false;
			}
			if (AttributeEnum.MagicAttack == type && AttackEnum.Physics == this.GetHeroAttackType())
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 更新数据
		/// </summary>
		public void UpdateAttribute()
		{
			// Replaces the whole dictionary with a fresh calculation from the current fields.
			m_attribute_dict = AttributeCalculateTools.CalculateEquipAttribute(this);
		}

		/// <summary>
		/// 获取升级装备星级后的缘分
		/// </summary>
		/// <returns>升级装备星级后的缘分</returns>
		public List<YuanFen> GetStarUpYuanFen()
		{
			List<YuanFen> _list = new List<YuanFen>();
			// Target id for the next star. Relations that do not include it, and relations the
			// hero already has active, are skipped, so the list covers only those that this
			// star-up could affect.
			int _toId = GetIdForStar(this.Id, this.StarId + 1);
			Hero _hero = HeroManager.Instance.GetHero(this.HeroId);
			List<DictPartUnitRelation.Model> _models = Hero.GetEquipRelationModelList(_hero.Id);
			foreach (DictPartUnitRelation.Model _model in _models)
			{
				if (!_model.partUnitIds.Contains(_toId))
				{
					continue;
				}

				if (_hero.IsEquipYuanFenActive(_model))
				{
					continue;
				}

				YuanFen _yuanFen = new YuanFen();
				_yuanFen.Source = YuanFen.SourceEnum.EquipRelation;
				// OR relations start false and turn true when any member is active. AND relations
				// start true and stay true only if every member is active.
				if (_model.relationType == (int)YuanFenRelationType.OR)
				{
					_yuanFen.Active = false;
				}
				else
				{
					_yuanFen.Active = true;
				}

				string _info = string.Empty;
				for (int i = 0; i < _model.partUnitIds.Count; i++)
				{
					bool _isActive = false;
					// The next-star piece counts as owned. Every other member is checked against
					// what the hero holds.
					if (_model.partUnitIds[i] == _toId)
					{
						_isActive = true;
					}
					else
					{
						_isActive = _hero.IsOwnEquip(_model.partUnitIds[i]);
					}

					if (_model.relationType == (int)YuanFenRelationType.OR)
					{
						_yuanFen.Active = _yuanFen.Active ? true : _isActive;
					}
					else
					{
						_yuanFen.Active = !_yuanFen.Active ? false : _isActive;
					}

					// Each member name is wrapped in an active or inactive colour tag ending in
					// [-]. Names are joined with the localized shortPhrase symbol, with none after
					// the last name.
					string _name = Equip.GetModel(_model.partUnitIds[i]).unitName;
					if (!_isActive)
					{
						_info = _info + "[" + UI.UICommon.Color_NotActive + "]" + _name + "[-]";
					}
					else
					{
						_info = _info + "[" + UI.UICommon.Color_Active + "]" + _name + "[-]";
					}

					if (i < _model.partUnitIds.Count - 1)
					{
						_info = _info + LanguageManager.Instance.GetText_Symbol("shortPhrase");
					}
				}
				// The title colour follows the final Active value. relationDesc is formatted with
				// the coloured member list as its argument.
				_yuanFen.Name = "[" + (_yuanFen.Active ? UI.UICommon.Color_Title_Active : UI.UICommon.Color_Title_NotActive) + "]" + _model.relationName + "[-]";
				_yuanFen.SimpleName = _model.relationName;
				_yuanFen.Desc = string.Format(_model.relationDesc, _info);
				_list.Add(_yuanFen);
			}

			return _list;
		}

		/// <summary>
		/// 获取小红点 总状态
		/// </summary>
		/// <returns></returns>
		public TipRedState GetTipRedState()
		{
			// Reading either sub-state computes it first if it is still Unkown.
			if (GetTipRedStarUpState() == TipRedState.Show ||
				GetTipRedLevelUpState() == TipRedState.Show)
			{
				return TipRedState.Show;
			}
			return TipRedState.Hide;
		}

		/// <summary>
		/// 获取小红点 星级突破
		/// </summary>
		/// <returns></returns>
		public TipRedState GetTipRedStarUpState()
		{
			if (m_tipRed_starUp == TipRedState.Unkown)
			{
				UpdateTipRedStarUpState();
			}
			return m_tipRed_starUp;
		}

		/// <summary>
		/// 获取小红点 强化
		/// </summary>
		/// <returns></returns>
		public TipRedState GetTipRedLevelUpState()
		{
			if (m_tipRed_levelUp == TipRedState.Unkown)
			{
				UpdateTipRedLevelUpState();
			}
			return m_tipRed_levelUp;
		}

		/// <summary>
		/// 更新小红点 星级突破
		/// </summary>
		public void UpdateTipRedStarUpState()
		{
			// Hide is set before the unlock check so that a locked equip caches Hide rather than
			// staying Unkown.
			m_tipRed_starUp = TipRedState.Hide;
			if (!IsUnlock())
			{
				return;
			}
			m_tipRed_starUp = IsCanStarUp() ? TipRedState.Show : TipRedState.Hide;
		}

		/// <summary>
		/// 更新小红点 强化
		/// </summary>
		public void UpdateTipRedLevelUpState()
		{
			m_tipRed_levelUp = TipRedState.Hide;
			if (!IsUnlock())
			{
				return;
			}

			// The quality and level checks are combined here. Each one checks its own phase, so at
			// most the phase that applies can give true.
			m_tipRed_levelUp = (IsCanQualityUp() || IsCanLevelUp()) ? TipRedState.Show : TipRedState.Hide;
		}
		#endregion
	}
}
