/*
 * Tracks one stack of goods and answers lookups about goods from the dictionary data tables. A
 * Goods instance keeps an id and a stack count, filled either from a server InstPlayerGoods record
 * or from plain values, and later overwritten by the count updates. The static helpers query
 * DictDataManager tables for models, box rewards and summonable heroes, and read from the current
 * player where a lookup depends on them. GetGoodsFromInfos turns a goods model's drop lists into
 * GoodsFromInfo objects. Each of those objects reports whether its source is unlocked (IsOpen) and
 * gives display text (Desc).
 */
using System.Collections.Generic;
using CysaVel.PB;
using CysaVel.UI;

namespace CysaVel
{
	public class Goods
	{
		/// <summary>
		/// Both fields are set only through InitData, UpdateNum and UpdateNumCheck; the properties
		/// below expose them read-only.
		/// </summary>
		int m_id, m_num;
		
		/// <summary>
		/// ChongXueSpecialGoodsId and ChongxueObjid hold the same value, so either name matches the
		/// same goods id.
		/// </summary>
		public static readonly int ChongXueSpecialGoodsId = 30002;
		public static readonly int HuFuGoodsId = 30001;
		public static readonly int ConscribeHero = 9001;
		public static readonly int HeavyIronObjId = 20001;
		public static readonly int ChongxueObjid = 30002;
		
		public int Id {
			get { return m_id; }
		}
		
		public int Num {
			get { return m_num; }
		}
		
		/// <summary>
		/// Looks the model up again on every access rather than caching it, so it follows whatever
		/// the dictionary table currently holds for Id.
		/// </summary>
		public DictGoods.Model Model {
			get { return GetGoodsModel (Id); }
		}
		
		public void InitData (InstPlayerGoods playerGoods)
		{
			m_id = playerGoods.goodsId;
			m_num = playerGoods.stackNum;
		}
		
		public void InitData (int id, int num)
		{
			m_num = num;
			m_id = id;
		}
		
		public void UpdateNum (int num)
		{
			m_num = num;
		}
		
		/// <summary>
		/// Compares the server's new total with the local count plus the expected change and only
		/// logs on mismatch; the server value is stored either way. Example: count 5, delta 3, num
		/// 8 passes silently, while num 9 logs an error and the count becomes 9.
		/// </summary>
		public void UpdateNumCheck (int num, int delta)
		{
			if(m_num + delta != num)
			{
				LogFact.Inst().LogError("Goods Update Is Not Sync:id=" +  Id + " delta=" + delta);
			}
			
			m_num = num;
		}

		#region Staic Function
		public static DictGoods.Model GetGoodsModel (int goodsId)
		{
			return DictDataManager.Instance.dictGoods.GetModel (goodsId);
		}

		public static List<DictGoods.Model> GetGoodsListByType (DictGoodsTypeEnum goodsType)
		{
			return DictDataManager.Instance.dictGoods.GetListByGoodsType (goodsType);
		}

		public static DictGoodsType.Model GetGoodsTypeModel (DictGoodsTypeEnum goodsType)
		{
			return DictDataManager.Instance.dictGoodsType.GetModel ((int)goodsType);
		}

		public static DictGoodsProp.Model GetGoodsPropModel (int goodsId)
				{
						//dictgoodsprop by goodsid
						return DictDataManager.Instance.dictGoodsProp.GetModelByGoodsId (goodsId);
				}

		/// <summary>
		/// Copy sources are added first, in dropCopys order, then module sources in dropModules
		/// order. An unknown goods id yields an empty list, not null.
		/// </summary>
		public static List<GoodsFromInfo> GetGoodsFromInfos (int goodsId)
		{
			List<GoodsFromInfo> goodsFromList = new List<GoodsFromInfo> ();
			DictGoods.Model goodsModel = GetGoodsModel (goodsId);
			if (goodsModel != null)
			{
				for (int i = 0; i < goodsModel.dropCopys.Count; ++i)
				{
					// 副本获取信息
					GoodsFromInfo_Copy info = new GoodsFromInfo_Copy();
					info.Init(goodsModel.dropCopys[i]);
					goodsFromList.Add(info);
				}

				for (int i = 0; i < goodsModel.dropModules.Count; ++i)
				{
					// 模块获取信息
					GoodsFromInfo_Module info = new GoodsFromInfo_Module();
					info.Init(goodsModel.dropModules[i]);
					goodsFromList.Add(info);
				}
			}

			return goodsFromList;
		}

				/// <summary>
				/// 是否显示出售提示框
				/// </summary>
				/// <returns><c>true</c>, if show sale tip box was ised, <c>false</c> otherwise.</returns>
				/// <param name="goodsId">Goods identifier.</param>
				public static bool IsShowSaleTipBox (int goodsId)
				{
						bool isShowTipBox = false;
						DictGoods.Model goodsModel = GetGoodsModel (goodsId);
						// The threshold is inclusive. With a configured BagSaleTipQualityLimit of
						// 4, goods of quality 4 or higher show the sale tip box and quality 3 does
						// not.
						if (goodsModel.goodsQualityId >= ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.BagSaleTipQualityLimit)) {
								isShowTipBox = true;
						}

						return isShowTipBox;
				}

		/// <summary>
		/// 获取可以指定这个物品可以召唤出的英雄ID(不高于玩家已有的最高英雄id)
		/// </summary>
		/// <returns>The goods can summon hero identifier.</returns>
		public static int GetGoodsCanSummonHeroId (int goodsId)
		{
			int heroId = 0;
			// Walks the player's hero ids in the order GetAllHerosId returns them and stops at the
			// first hero whose summon model names this goods id. If none matches, the result is 0.
			List<int> sortHeroIdList = HeroManager.Instance.GetAllHerosId ();
			for (int i = 0; i < sortHeroIdList.Count; i++) {
				DictHeroSummon.Model m = Hero.GetSummonModel (sortHeroIdList [i]);
				if (m.summonGoodsId == goodsId) {
					heroId = sortHeroIdList [i];
					return heroId;
				}
			}

			return heroId;
		}


				/// <summary>
				/// Collects every one-more-box reward row whose box is this goods id, keyed by the
				/// row's id. The dictionary is empty when no row matches.
				/// </summary>
				public static Dictionary<int, Reward> GetChoseOneBoxRewards(int goodsid){
				Dictionary<int, Reward> a = new Dictionary<int, Reward>();
				foreach(DictOneMoreBoxReward.Model b in DictDataManager.Instance.dictOneMoreBoxReward.Dict.Values){
						if(b.boxGoodsId == goodsid){
								Reward c = new Reward(b.classId,b.objId,b.valNum);
								a.Add(b.id,c);
						}
				}
				return a;
			}

			/// <summary>
			/// Returns objId from the first novice box row that matches both this box and the
			/// current player's StarHeroId, or 0 if no row matches both.
			/// </summary>
			public static int GetStartHeroPropBox(int goodsId){
				foreach(DictGoodsNoviceBoxReward.Model b in DictDataManager.Instance.dictGoodsNoviceBoxReward.Dict.Values){
						if(b.boxGoodsId == goodsId && b.heroId == UserManager.Instance.CurPlayer.StarHeroId){
							return b.objId;
					}
				}
				return 0;		
			}
		#endregion


		#region Non-Static Function
		public List<GoodsFromInfo> GetGoodsFromInfos ()
		{
			return GetGoodsFromInfos (Id);
		}
		#endregion
	}

	public class GoodsFromInfo
	{
		/// <summary>
		/// Count follows the last real source, so its value 3 equals the number of sources from
		/// NormalCopy to Module; Unkown is -1 and falls outside that range.
		/// </summary>
		public enum FromEnum
		{
			Unkown = -1,
			NormalCopy = 0,
			EliterCopy,
			Module,

			Count
		}

		/// <summary>
		/// Left to subclasses to set in their Init methods; the base class never assigns it.
		/// </summary>
		protected FromEnum m_fromType;

		public FromEnum FromType
		{
			get { return m_fromType; }
		}

		/// <summary>
		/// The base defaults are an empty description and an always-open source; both subclasses
		/// override them.
		/// </summary>
		public virtual string Desc()
		{
			return string.Empty;
		}

		public virtual bool IsOpen()
		{
			return true;
		}
	}

	public class GoodsFromInfo_Copy : GoodsFromInfo
	{
		int m_copyId;

		public void Init(int copyId)
		{
			m_copyId = copyId;

			FubenChapterEnum copyType = FubenCopy.GetCopyType(copyId);

			// Only NORMAL and ELITER chapter types set a source type. For any other type the field
			// keeps its current value, which on a fresh instance is the enum default 0,
			// NormalCopy.
			switch(copyType)
			{
				case FubenChapterEnum.NORMAL:
					m_fromType = FromEnum.NormalCopy;
					break;
				case FubenChapterEnum.ELITER:
					m_fromType = FromEnum.EliterCopy;
					break;
			}
		}

		public int CopyId
		{
			get { return m_copyId; }
		}

		public override bool IsOpen()
		{
			FubenCopy copy = FubenManager.Instance.GetFubenCopy(m_copyId);
			// A copy id that FubenManager cannot resolve counts as not open.
			return (copy != null)? copy.IsUnlock(true):false;
		}

		public override string Desc()
		{
			DictCopy.Model copyModel = FubenCopy.GetModel(m_copyId);
			if (copyModel == null)
			{
				return string.Empty;
			}

			string name = copyModel.name;
			string chapteFormat = LanguageManager.Instance.GetText("fuben","chapterX");
			DictFubenChapter.Model ch = FubenChapter.GetModel(copyModel.chapterId);
			// The chapter label comes from the localized chapterX format filled with the chapter's
			// orderId. Example: a format "Chapter {0}", orderId 3, copy order 5 and name "Pass"
			// give "Chapter 3 (5) Pass".
			string chapter = string.Format(chapteFormat, ch.orderId);
			string order = "(" + copyModel.order.ToString() + ")";

			return chapter + " " + order + " " + name;
		}

		/// <summary>
		/// This and AttackMaxCount read live counters from FubenManager and return 0 when the copy
		/// cannot be resolved.
		/// </summary>
		public int AttackCount()
		{
			FubenCopy copy = FubenManager.Instance.GetFubenCopy(m_copyId);
			if (copy != null)
			{
				return copy.AttackCountDay;
			}

			return 0;
		}

		public int AttackMaxCount()
		{
			FubenCopy copy = FubenManager.Instance.GetFubenCopy(m_copyId);
			if (copy != null)
			{
				return copy.AttackMaxCount;
			}

			return 0;
		}
	}

	public class GoodsFromInfo_Module : GoodsFromInfo
	{
		int m_moduleId;

		public int ModuleId
		{
			get { return m_moduleId; }
		}

		public void Init(int moduleId)
		{
			m_moduleId = moduleId;
			m_fromType = FromEnum.Module;
		}

		public override bool IsOpen()
		{
			// Casts the stored module id straight to DictModuleEnum, so the id must match an enum
			// value for the unlock check to mean anything.
			return ModuleManager.Instance.IsUnlock((DictModuleEnum)m_moduleId);
		}

		public override string Desc()
		{
			DictModule.Model moduleModel = DictDataManager.Instance.dictModule.GetModel(m_moduleId);
			if (moduleModel == null)
			{
				return string.Empty;
			}

			// Desc returns the module's dropDesc text, while ModuleName below returns its name;
			// both return empty when the module id has no row.
			return moduleModel.dropDesc;
		}

		public string ModuleName()
		{
			DictModule.Model moduleModel = DictDataManager.Instance.dictModule.GetModel(m_moduleId);
			if (moduleModel == null)
			{
				return string.Empty;
			}
			
			return moduleModel.name;
		}
	}
}
