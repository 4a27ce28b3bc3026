/*
 * Builds and maintains the current player's hero objects from server records, and answers local
 * questions about a hero's progression (owned, summonable, can level, star or quality up, previews
 * at another level/quality/star/bond). The hero dictionary itself lives on the current player;
 * every read and insert here goes through CurPlayerHeros, so this class holds no hero state of its
 * own. Each network action follows one path: a public method packs the caller's callback into a
 * NetCustom, a SendHttp method builds the request, and an OnSendHttp handler applies the reply to
 * the stored hero. The handler then recomputes attributes and finally invokes the callback with
 * code 0, or reports the failure through HandleNetError. Attribute refresh always runs after all
 * of a reply's sub-data has been written, so sums see the new values.
 */
using System.Collections.Generic;
using UnityEngine;

using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// Singleton reached through Instance; the constructor is public, but only the instance created
    /// by Instance is the one other code sees.
    /// </summary>
    public class HeroManager
    {
        /// <summary>
        /// Backing field for the lazily created singleton; null until the first Instance read and
        /// again after Release.
        /// </summary>
        private static HeroManager m_instance = null;
        public static HeroManager Instance 
        { 
            get 
            { 
                // The first access creates the manager and runs Init before returning it, so Init
                // runs exactly once per created instance.
                if (m_instance == null)
                {
                    m_instance = new HeroManager(); 
                    m_instance.Init(); 
                }
                return m_instance; 
            } 
        }
        /// <summary>
        /// Runs Destory on the live instance and drops it, so the next Instance read builds a new
        /// manager and runs Init again; calling it with no instance only clears the field.
        /// </summary>
        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }

        public HeroManager()
        {
        }

        private void Init()
        {

        }

        private void Destory()
        {
            
        }

        /// <summary>
        /// Fetched from the current player on every read rather than cached, so inserts made by the
        /// update methods go straight into the player's collection and follow whichever player is
        /// current.
        /// </summary>
        private Dictionary<int, Hero> CurPlayerHeros
        {
            get { return UserManager.Instance.CurPlayer.Heros; }
        }

        /// <summary>
        /// Builds a standalone hero map from server instance lists without touching the current
        /// player's collection. Equip and skill lists are filtered per hero by heroId, which means
        /// one scan of each list per hero. Passing null for a list leaves that part uninitialised.
        /// The skill position list is handed over whole rather than filtered. Heroes whose InitData
        /// leaves them invalid are skipped entirely.
        /// </summary>
        public Dictionary<int, Hero> GenerateHeros(List<InstPlayerHero> instPlayerHero, List<InstHeroEquip> instHeroEquip,
            List<InstHeroSkill> instHeroSkill = null, List<InstHeroSkillPos> instHeroSkillPos = null)
        {
            Dictionary<int, Hero> ret = new Dictionary<int, Hero>();
            foreach (InstPlayerHero curInstPlayerHero in instPlayerHero)
            {
                Hero curHero = new Hero();
                curHero.InitData(curInstPlayerHero);
                // An invalid hero is dropped before any equip or skill work, so it never reaches
                // the result map.
                if (curHero.IsVaild() == false) { continue; }

                if (instHeroEquip != null)
                {
                    curHero.InitHeroEquip(GetHeroEquipInfo(curInstPlayerHero, instHeroEquip));
                }
                if (instHeroSkill != null)
                {
                    curHero.InitHeroSkill(GetHeroSkillInfo(curInstPlayerHero, instHeroSkill));
                }
                if (instHeroSkillPos != null)
                {
                    curHero.InitHeroSkillPos(instHeroSkillPos);
                }

                // Duplicate heroIds do not throw: a later record replaces the earlier one, so with
                // two records for hero 5 only the second survives.
                if (ret.ContainsKey(curInstPlayerHero.heroId))
                {
                    ret[curInstPlayerHero.heroId] = curHero;
                }
                else
                {
                    ret.Add(curInstPlayerHero.heroId, curHero);
                }
            }

            return ret;
        }

        /// <summary>
        /// Hands the same full acupoint list to every hero; each hero is expected to pick out its
        /// own entries.
        /// </summary>
        public void InitHerosXues(Dictionary<int, Hero> heros, List<InstXueInfo> xueInfos)
        {
            foreach (Hero hero in heros.Values)
            {
                hero.InitHeroChongXue(xueInfos);
            }
        }

        /// <summary>
        /// Runs in two passes over one map. The first attaches a XinJue built from every dictionary
        /// template to the hero it belongs to. The second applies the player's saved XinJue records
        /// on top.
        /// </summary>
        public void InitHeroXinJues(Dictionary<int, Hero> heros, List<XinJueInfo> xinJues)
        {
            // Templates whose hero is absent from the map are built and then discarded, so only
            // heroes in the map receive entries.
            foreach (DictXinjue.Model xjModel in DictDataManager.Instance.dictXinjue.Dict.Values)
            {
                XinJue curXj = new XinJue();
                curXj.InitData(xjModel);
                int heroId = curXj.HeroId;
                if (heros.ContainsKey(heroId))
                {
                    heros[heroId].AddHeroXinJue(curXj);
                }
            }

            // Runs after the template pass, so each hero already holds its full XinJue set when
            // the player's records are applied to it.
            foreach (XinJueInfo xjInfo in xinJues)
            {
                // Records carry only a XinJue id, so the owning hero is derived from it; records
                // for heroes not in the map are ignored.
                int heroId = XinJue.GetHeroIdByXinJueId(xjInfo.xueJueId);
                if (heros.ContainsKey(heroId))
                {
                    heros[heroId].InitHeroXinjue(xjInfo);
                }
            }
        }

        /// <summary>
        /// Same pattern as InitHerosXues: every hero receives the whole list and selects its own
        /// entries.
        /// </summary>
        public void InitHerosTongXuans(Dictionary<int, Hero> heros, List<InstTongXuanInfo> tongXuanInfos)
        {
            foreach (Hero curHero in heros.Values)
            {
                curHero.InitHeroTongXuan(tongXuanInfos);
            }
        }

        /// <summary>
        /// Linear filter returning a new list of the equip entries whose heroId matches; an empty
        /// list means the hero has none.
        /// </summary>
        private List<InstHeroEquip> GetHeroEquipInfo(InstPlayerHero playerHero, List<InstHeroEquip> heroEquips)
        {
            List<InstHeroEquip> ret = new List<InstHeroEquip>();
            foreach (InstHeroEquip curHeroEquip in heroEquips)
            {
                if (curHeroEquip.heroId == playerHero.heroId)
                {
                    ret.Add(curHeroEquip);
                }
            }

            return ret;
        }

        /// <summary>
        /// Same linear filter as GetHeroEquipInfo, applied to skill entries.
        /// </summary>
        private List<InstHeroSkill> GetHeroSkillInfo(InstPlayerHero playerHero, List<InstHeroSkill> heroSkills)
        {
            List<InstHeroSkill> ret = new List<InstHeroSkill>();
            foreach (InstHeroSkill curHeroSkill in heroSkills)
            {
                if (curHeroSkill.heroId == playerHero.heroId)
                {
                    ret.Add(curHeroSkill);
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the stored hero when owned. Otherwise it returns a freshly built default-state
        /// hero, which is not added to the collection and may be null when the id has no hero or
        /// summon model. Repeated calls for an unowned id therefore return different objects.
        /// </summary>
        public Hero GetHero(int id)
        {
            // With no hero collection on the current player, every id falls back to a default
            // preview hero.
            if (CurPlayerHeros == null) { return GenerateDefalutHero(id); }
            if (CurPlayerHeros.ContainsKey(id)) { return CurPlayerHeros[id]; }

            return GenerateDefalutHero(id);
        }

        /// <summary>
        /// Ownership is simply presence in the current player's collection; a missing collection
        /// counts as owning nothing.
        /// </summary>
        public bool IsOwnHero(int id)
        {
            if (CurPlayerHeros == null) { return false; }
            return CurPlayerHeros.ContainsKey(id) ? true : false;
        }

        /// <summary>
        /// A hero qualifies only if it is not owned, its model allows summoning, and the player
        /// holds at least the summon cost. For example, a cost of 30 goods with 30 held gives true,
        /// and with 29 held gives false.
        /// </summary>
        public bool IsCanSummonHero(int id)
        {
            if (IsOwnHero(id)) { return false; }
            if (Hero.GetModel(id).canSummon == 0) { return false; }

            DictHeroSummon.Model summonModel = Hero.GetSummonModel(id);
            return GoodsManager.Instance.GetGoodsNum(summonModel.summonGoodsId) >= summonModel.summonGoodsNum;
        }

        /// <summary>
        /// Lists ids from the summonable-hero table only, so heroes whose models sit outside that
        /// table never appear in this or the filtered overloads.
        /// </summary>
        public List<int> GetAllHerosId()
        {
            List<int> ret = new List<int>();
            Dictionary<int, DictHero.Model> heros = DictDataManager.Instance.dictHero.CanSummonHeroDict;
            foreach (DictHero.Model curHeroModel in heros.Values)
            {
                ret.Add(curHeroModel.id);
            }
            
            return ret;
        }

        /// <summary>
        /// Filters the summonable table by attack type, comparing the model's int field with the
        /// enum's numeric value.
        /// </summary>
        public List<int> GetAllHerosId(AttackEnum attackType)
        {
            List<int> ret = new List<int>();
            Dictionary<int, DictHero.Model> heros = DictDataManager.Instance.dictHero.CanSummonHeroDict;
            foreach (DictHero.Model curHeroModel in heros.Values)
            {
                if (curHeroModel.attackType == (int)attackType)
                {
                    ret.Add(curHeroModel.id);
                }
            }

            return ret;
        }

        /// <summary>
        /// Filters the summonable table by career id, compared as an int.
        /// </summary>
        public List<int> GetAllHerosId(DictCareerEnum career)
        {
            List<int> ret = new List<int>();
            Dictionary<int, DictHero.Model> heros = DictDataManager.Instance.dictHero.CanSummonHeroDict;

            foreach (DictHero.Model curHeroModel in heros.Values)
            {
                if (curHeroModel.careerId == (int)career)
                {
                    ret.Add(curHeroModel.id);
                }
            }

            return ret;
        }

        /// <summary>
        /// Filters the summonable table by gang id, compared as an int.
        /// </summary>
        public List<int> GetAllHeroId(DictGangEnum gang)
        {
            List<int> ret = new List<int>();
            Dictionary<int, DictHero.Model> heros = DictDataManager.Instance.dictHero.CanSummonHeroDict;

            foreach (DictHero.Model curHeroModel in heros.Values)
            {
                if (curHeroModel.gangId == (int)gang)
                {
                    ret.Add(curHeroModel.id);
                }
            }

            return ret;
        }

        /// <summary>
        /// Copies the owned heroes into a new list, so callers may reorder or trim the list, but
        /// the Hero objects are the same ones held by the player.
        /// </summary>
        public List<Hero> GetHeros()
        {
            List<Hero> ret = new List<Hero>();
            foreach (Hero curHero in CurPlayerHeros.Values)
            {
                ret.Add(curHero);
            }

            return ret;
        }

        public List<Hero> GetHeros(AttackEnum attackType)
        {
            List<Hero> ret = new List<Hero>();
            foreach (Hero curHero in CurPlayerHeros.Values)
            {
                if (curHero.Model.attackType == (int)attackType)
                {
                    ret.Add(curHero);
                }
            }

            return ret;
        }

        public List<Hero> GetHeros(DictCareerEnum career)
        {
            List<Hero> ret = new List<Hero>();
            foreach (Hero curHero in CurPlayerHeros.Values)
            {
                if (curHero.Model.careerId == (int)career)
                {
                    ret.Add(curHero);
                }
            }

            return ret;
        }

        
        /// <summary>
        /// Previews the level and leftover exp a hero would reach after adding addExp, without
        /// changing the hero. Both the player's level and the hero's max level cap the result. A
        /// negative addExp or a null hero gives null. With clone the preview starts as a copy of
        /// the hero and its temporary sum attributes are recomputed; without clone it is a bare
        /// hero holding only the basic fields.
        /// </summary>
        public Hero GenerateHeroForAddExp(Hero hero, int addExp, bool clone = false)
        {
            if (hero == null || addExp < 0) { return null; }

            Hero ret = clone ? hero.Clone() : new Hero();

            // A hero already at max level keeps its current level and exp; the added exp is
            // ignored.
            if (hero.IsLevelMax())
            {
                ret.InitData(hero.Id, hero.Level, hero.LevelExp, hero.Quality, hero.Star, hero.ClosenessLevel);
            }
            else
            {
                int retLevel = hero.Level;
                int retLevelExp = hero.LevelExp;
                int maxLevel = hero.GetMaxLevel();

                // Each pass spends exp on the next level. For example, level 5 with 30 exp, adding
                // 100, where level 6 needs 50: 30+100 > 50, so 80 exp remains and the hero reaches
                // level 6 with 0 exp. If level 7 needs 100, 0+80 is not above it, so the result is
                // level 6 with 80 exp.
                while (true)
                {
                    int startLevelNeedExp = hero.GetLevelUpNeedExp(retLevel + 1);
                    // The comparison is strict. Exp that exactly fills a level stays as stored exp
                    // on the current level: 30+20 against a need of 50 leaves level 5 with 50 exp.
                    if (retLevelExp + addExp > startLevelNeedExp)
                    {
                        // Only the part needed to finish the current level is consumed; the
                        // remainder carries into the next pass.
                        addExp = addExp - (startLevelNeedExp - retLevelExp);
                        ++retLevel;
                        retLevelExp = 0;

                        // 加上人物等级之后不能再加
                        if (retLevel >= UserManager.Instance.CurPlayer.Level) break;
                    }
                    else
                    {
                        retLevelExp = retLevelExp + addExp;
                        break;
                    }
                    // 超过英雄最大等级不能在加
                    if (retLevel >= maxLevel)
                    {
                        // When either cap stops the loop right after a level-up, the hero sits at
                        // 0 exp and any leftover addExp is dropped from the preview.
                        break;
                    }
                }
                
                // The exp preview passes the hero's current bond level.
                ret.InitData(hero.Id, retLevel, retLevelExp, hero.Quality, hero.Star, hero.ClosenessLevel);

                // Only a cloned preview has its temporary totals refreshed; a bare preview carries
                // just the basic fields set by InitData.
                if (clone)
                {
                    ret.UpdateSumAttributeTmp();
                }
            }

            return ret;
        }

        /// <summary>
        /// Preview at an exact level with exp reset to 0. A level above the hero's max gives null;
        /// the guard checks no lower bound.
        /// </summary>
        public Hero GenerateHeroForLevel(Hero hero, int level, bool clone = false)
        {
            if (hero == null || level > hero.GetMaxLevel()) { return null; }
            Hero ret = clone ? hero.Clone() : new Hero();
            ret.InitData(hero.Id, level, 0, hero.Quality, hero.Star, hero.ClosenessLevel);

            if (clone)
            {
                ret.UpdateSumAttributeTmp();
            }

            return ret;
        }

        /// <summary>
        /// Preview at another quality, keeping level, exp, star and bond level; qualities above the
        /// hero's max give null.
        /// </summary>
        public Hero GenerateHeroForQuality(Hero hero, int quality, bool clone = false)
        {
            if (hero == null || quality > hero.GetMaxQuality()) { return null; }
            Hero ret = clone ? hero.Clone() : new Hero();
            ret.InitData(hero.Id, hero.Level, hero.LevelExp, quality, hero.Star, hero.ClosenessLevel);

            if (clone)
            {
                ret.UpdateSumAttributeTmp();
            }

            return ret;
        }

        /// <summary>
        /// Preview at another star, keeping the other fields; stars above the hero's max give null.
        /// </summary>
        public Hero GenerateHeroForStar(Hero hero, int star, bool clone = false)
        {
            if (hero == null || star > hero.GetMaxStar()) { return null; }
            Hero ret = clone ? hero.Clone() : new Hero();
            ret.InitData(hero.Id, hero.Level, hero.LevelExp, hero.Quality, star, hero.ClosenessLevel);

            if (clone)
            {
                ret.UpdateSumAttributeTmp();
            }

            return ret;
        }

        /// <summary>
        /// Bond-level preview; the cap check uses the value as passed.
        /// </summary>
        public Hero GenerateHeroForClosenessLevel(Hero hero, int closenessLevel, bool clone = false)
        {
            if (hero == null || closenessLevel > hero.GetMaxClosenessLevel()) { return null; }

            Hero ret = clone ? hero.Clone() : new Hero();
            // InitData receives one above the argument: passing 2 builds a hero with bond level 3.
            ret.InitData(hero.Id, hero.Level, hero.LevelExp, hero.Quality, hero.Star, closenessLevel + 1);

            if (clone)
            {
                ret.UpdateSumAttributeTmp();
            }

            return ret;
        }

        /// <summary>
        /// Builds an unowned hero in its starting state from the summon table: initial level,
        /// quality and star, 0 exp, bond level 1, plus the default equipment set. It returns null
        /// when the hero model or its summon model is missing.
        /// </summary>
        public Hero GenerateDefalutHero(int id)
        {
            Hero ret = new Hero();

            if (Hero.GetModel(id) == null) { return null; }
            DictHeroSummon.Model summonModel = Hero.GetSummonModel(id);
            if (summonModel == null) { return null; }

            // Equipment is set after InitData; SetHeroEquip is used here rather than the Init path
            // because these equips come from defaults, not server records.
            ret.InitData(id, summonModel.initLevel, 0, summonModel.initQuality, summonModel.initStar, 1);
            ret.SetHeroEquip(EquipManager.Instance.GenerateHeroDefaultEquips(id));
            return ret;
        }

        /// <summary>
        /// Checks whether the hero can gain at least one level with the exp goods the player holds.
        /// The hero must be owned, the level-up module unlocked, the hero below max level, and the
        /// player's level at least one above the hero's.
        /// </summary>
        public bool IsHeroCanLevelUp(int heroId)
        {
            bool ret = false;

            // An id of -1, or one that yields no hero, falls back to the player's star hero; the
            // same fallback appears in the star and quality checks.
            if (heroId == -1 || GetHero(heroId) == null) { heroId = UserManager.Instance.CurPlayer.StarHeroId; }
            Hero hero = GetHero(heroId);

            // IsOwnHero is evaluated first, so the hero is dereferenced only once it is known to
            // come from the collection and not from a possibly null default.
            if (IsOwnHero(heroId) && ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_UP) &&
                hero.Level < hero.GetMaxLevel() && UserManager.Instance.CurPlayer.Level >= (hero.Level+1))
            {
                List<int> items = GoodsManager.Instance.GetHeroExpGoods(true);
                // Uses the requirement for the next level only, so this answers whether one
                // level-up is affordable, not how many.
                int needLevelUpExp = Hero.GetLevelUpModel(hero.Model.aptitude, hero.Level + 1).needLevelExp;
                int levelUpExp = hero.LevelExp;
                for (int i = 0; i < items.Count; i++)
                {
                    // Adds each exp item's supply value times the count held to the stored exp.
                    // For example, 20 stored exp plus 2 items of 30 exp gives 80, which is short
                    // of a need of 100.
                    levelUpExp += GoodsManager.Instance.GetHeroExpGoodsSupplyExp(items[i]) * GoodsManager.Instance.GetGoodsNum(items[i]);
                }

                ret = levelUpExp >= needLevelUpExp ? true : false;
            }

            return ret;
        }

        /// <summary>
        /// Checks the next star's level requirement, gold cost and hero-stone cost. The first check
        /// sets the result, and every later check can only turn it to false.
        /// </summary>
        public bool IsHeroCanStarUp(int heroId)
        {
            bool ret = false;

            if (heroId == -1 || GetHero(heroId) == null) { heroId = UserManager.Instance.CurPlayer.StarHeroId; }
            Hero hero = GetHero(heroId);

            if (IsOwnHero(heroId) && ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_STAR) &&
                hero.Star < hero.GetMaxStar())
            {
                // Star requirements are looked up by the hero's aptitude and the target star, so
                // heroes of equal aptitude share a table row.
                DictHeroStar.Model nextHeroStarModel = Hero.GetStarModel(hero.Model.aptitude, hero.Star + 1);
                // 需要等级
                ret = hero.Level >= nextHeroStarModel.levelLimit;
                // 需要金币
                ret = UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Gold) < nextHeroStarModel.starUpGoldNum ? false : ret;
                // 需要英雄石
                int curHeroStoneGoodsId = GoodsManager.Instance.GetHeroStoneReplaceGoodsId();
                // Wildcard stones may cover part of the hero-stone cost, but only up to the row's
                // replacement limit.
                int curReplaceGoodsNum = GoodsManager.Instance.GetGoodsNum(curHeroStoneGoodsId);
                int canReplaceGoodsNum = nextHeroStarModel.replaceGoodsLimitNum;
                // Caps the usable wildcards. For example, holding 10 with a limit of 5 counts as
                // 5; then 20 hero stones plus 5 wildcards meets a cost of 25.
                curReplaceGoodsNum = curReplaceGoodsNum < canReplaceGoodsNum ? curReplaceGoodsNum : canReplaceGoodsNum;
                ret = (GoodsManager.Instance.GetGoodsNum(hero.SummonGoodsId) + curReplaceGoodsNum) < nextHeroStarModel.starUpGoodsNum ? false : ret;
            }

            return ret;
        }

        /// <summary>
        /// Same accumulate-to-false pattern as IsHeroCanStarUp, applied to the next quality: level
        /// requirement, gold, then every required item must be held in full.
        /// </summary>
        public bool IsHeroCanQualityUp(int heroId)
        {
            bool ret = false;

            if (heroId == -1 || GetHero(heroId) == null) { heroId = UserManager.Instance.CurPlayer.StarHeroId; }
            Hero hero = GetHero(heroId);

            if (IsOwnHero(heroId) && ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_BREAK) &&
                hero.Quality < hero.GetMaxQuality())
            {
                // The quality row is fetched through the hero instance, while the item list below
                // is keyed by aptitude, target quality and career.
                DictHeroQuality.Model nextQualityModel = hero.GetQualityUpModel(hero.Quality + 1);
                // 需要等级
                ret = hero.Level >= nextQualityModel.qualityUpLvlLimit;
                // 需要金币
                ret = UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Gold) < nextQualityModel.qualityUpGold ? false : ret;
                // 需要道具
                Dictionary<int, Goods> needGoods = Hero.GetQualityNeedGoods(hero.Model.aptitude, hero.Quality + 1, hero.Model.careerId);
                // An empty requirement map leaves the level and gold checks as the only
                // conditions; any single short item makes the result false.
                foreach (KeyValuePair<int, Goods> curNeedGoods in needGoods)
                {
                    ret = GoodsManager.Instance.GetGoodsNum(curNeedGoods.Value.Id) < curNeedGoods.Value.Num ? false : ret;
                }
            }

            return ret;
        }

        #region 协议处理

        /// <summary>
        /// Each public action wraps the callback and caller data in a NetCustom, which travels with
        /// the request and comes back on the reply. The callback therefore receives customData
        /// unchanged, whether the result is success or failure.
        /// </summary>
        public void Summon(int heroId, HeroDelegate callBack, object customData = null)
        {
            NetCustom sendCustom = new NetCustom();
            sendCustom.customDelegate = callBack;
            sendCustom.customObj = customData;
            SendHttpSummon(heroId, sendCustom);
        }

        public void LevelUp(Hero hero, List<Item> costItems, HeroDelegate callBack, object customData = null)
        {
            NetCustom sendCustom = new NetCustom();
            sendCustom.customDelegate = callBack;
            sendCustom.customObj = customData;
            SendHttpLevelUp(hero, costItems, sendCustom);
        }

        public void LevelUp(Hero hero, HeroDelegate callBack, object customData = null)
        {
            NetCustom sendCustom = new NetCustom();
            sendCustom.customDelegate = callBack;
            sendCustom.customObj = customData;
            SendHttpLevelUp(hero, sendCustom);
        }

        public void QualityUp(Hero hero, HeroDelegate callBack, object customData = null)
        {
            NetCustom sendCustom = new NetCustom();
            sendCustom.customDelegate = callBack;
            sendCustom.customObj = customData;
            SendHttpQualityUp(hero, sendCustom);
        }

        public void StarUp(Hero hero, int useReplaceStoneNum, HeroDelegate callBack, object customData = null)
        {
            NetCustom sendCustom = new NetCustom();
            sendCustom.customDelegate = callBack;
            sendCustom.customObj = customData;
            SendHttpStarUp(hero, useReplaceStoneNum, sendCustom);
        }

        public void ActiveBranchStar(Hero hero, int branchStarId, HeroDelegate callBack, object customData = null)
        {
            NetCustom sendCutome = new NetCustom();
            sendCutome.customDelegate = callBack;
            sendCutome.customObj = customData;
            SendHttpActiveBranchStar(hero, branchStarId, sendCutome);
        }

        public void QueryResetHeroGet(int heroId, List<HeroResetEnum> heroTypes, HeroDelegate callBack, object customData = null)
        {
            NetCustom sendCustom = new NetCustom();
            sendCustom.customDelegate = callBack;
            sendCustom.customObj = customData;
            SendHttpQueryResetHeroGet(heroId, heroTypes, sendCustom);
        }

        public void ResetHero(int heroId, List<HeroResetEnum> heroTypes, HeroDelegate callBack, object customData = null)
        {
            NetCustom sendCustom = new NetCustom();
            sendCustom.customDelegate = callBack;
            sendCustom.customObj = customData;
            SendHttpResetHero(heroId, heroTypes, sendCustom);
        }

        /// <summary>
        /// Summon requests carry only the hero id; the reply carries the complete new hero object.
        /// </summary>
        private void SendHttpSummon(int heroId, NetCustom customData)
        {
            CSSummonHero sendPacket = new CSSummonHero();
            sendPacket.heroId = heroId;

            // All requests here use the same send flags and the shared retry count; the reply or
            // failure always arrives at the named handler.
            NetManager.Instance.SendHttp(OpDefine.CSSummonHero, sendPacket, OnSendHttpSummon, customData, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// On success the summoned hero is created or updated through UpdateSingleObject, which
        /// stores it and refreshes the other owned heroes. Its own attributes are then recomputed
        /// and the callback gets code 0.
        /// </summary>
        private void OnSendHttpSummon(ReceivedPacket receiveData, bool bSuccess)
        {
            // The NetCustom attached when sending comes back here, which is how the handler finds
            // the caller's callback.
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCSummonHero recievePacket = (SCSummonHero)receiveData.GetPacketBody(OpDefine.SCSummonHero);

                Hero curHero = UpdateSingleObject(recievePacket.heroInfo);

                // RefreshOthers must follow UpdateSingleObject, because the totals depend on the
                // equips and skills that the update has just written.
                RefreshOthers(curHero);

                if (custom.customDelegate != null)
                {
                    ((HeroDelegate)custom.customDelegate)(0, curHero, null, custom.customObj);
                }
            }
            else
            {
                // Failures with no callback are dropped silently, as HandleNetError returns early
                // in that case.
                HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// Item-based level-up: sends each chosen exp item in the selected-item form; the reply
        /// goes to the shared level-up handler.
        /// </summary>
        private void SendHttpLevelUp(Hero hero, List<Item> items, NetCustom customData)
        {
            CSGiveHeroExpGoodses sendPacket = new CSGiveHeroExpGoodses();
            sendPacket.heroId = hero.Id;
            foreach (Item curItem in items)
            {
                sendPacket.items.Add(curItem.ToSelectedItem());
            }

            NetManager.Instance.SendHttp(OpDefine.CSGiveHeroExpGoodses, sendPacket, OnSendHttpLevelUp, customData, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// One-key level-up needs only the hero id; its reply goes to the same handler as the
        /// item-based request.
        /// </summary>
        private void SendHttpLevelUp(Hero hero, NetCustom customData)
        {
            CSHeroLevelUpOnekey sendPacket = new CSHeroLevelUpOnekey();
            sendPacket.heroId = hero.Id;

            NetManager.Instance.SendHttp(OpDefine.CSHeroLevelUpOnekey, sendPacket, OnSendHttpLevelUp, customData, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// Serves both level-up requests. It writes the new hero record, replaces skills or skill
        /// positions only when the reply flags a change, recomputes attributes, and raises the
        /// level-up scene event before the callback.
        /// </summary>
        private void OnSendHttpLevelUp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // Both request forms read their reply under the SCGiveHeroExpGoodses opcode, so
                // the two share one reply body.
                SCGiveHeroExpGoodses recievePacket = (SCGiveHeroExpGoodses)receiveData.GetPacketBody(OpDefine.SCGiveHeroExpGoodses);

                Hero curHero = UpdateInstPlayerHero(recievePacket.instPlayerHero);
                // Skill lists are replaced only when flagged; otherwise the hero keeps its current
                // skills.
                if (recievePacket.skillChange)
                {
                    curHero.UpdateHeroSkill(recievePacket.instHeroSkills);
                }
                if (recievePacket.skillPosChange)
                {
                    curHero.UpdateHeroSkillPos(recievePacket.instHeroSkillPos);
                }
                RefreshOthers(curHero);
                // Sent after RefreshOthers, so listeners see the hero with updated attributes.
                Instance.HeroLevelUpEvent(curHero.Id, curHero.Level);

                if (custom.customDelegate != null)
                {
                    ((HeroDelegate)custom.customDelegate)(0, curHero, null, custom.customObj);
                }
            }
            else
            {
                HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// Quality-up requests carry only the hero id; the server decides the cost.
        /// </summary>
        private void SendHttpQualityUp(Hero hero, NetCustom customData)
        {
            CSUpgradeHeroQuality sendPacket = new CSUpgradeHeroQuality();
            sendPacket.heroId = hero.Id;

            NetManager.Instance.SendHttp(OpDefine.CSUpgradeHeroQuality, sendPacket, OnSendHttpQualityUp, customData, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// After a quality change, this hero's attributes are recomputed, its gather-combination
        /// attributes are refreshed with a set holding only itself, and its acupoint skills are
        /// re-announced.
        /// </summary>
        private void OnSendHttpQualityUp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCUpgradeHeroQuality recievePacket = (SCUpgradeHeroQuality)receiveData.GetPacketBody(OpDefine.SCUpgradeHeroQuality);

                Hero curHero = UpdateInstPlayerHero(recievePacket.instPlayerHero);
                RefreshOthers(curHero);
                // Only this hero's id goes into the set, so no other hero's gather attributes are
                // refreshed by a quality change.
                HashSet<int> refreshHeroIds = new HashSet<int>();
                refreshHeroIds.Add(curHero.Id);
                HeroGatherManager.Instance.RefreshHerosAttrForHeroGatherCombination(curHero.Id, refreshHeroIds);
                ChongXueManager.Instance.SendChongxueSkillChange(curHero.Id);

                if (custom.customDelegate != null)
                {
                    ((HeroDelegate)custom.customDelegate)(0, curHero, null, custom.customObj);
                }
            }
            else
            {
                HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// The wildcard count chosen by the caller is sent as is; IsHeroCanStarUp's cap is not
        /// applied here.
        /// </summary>
        private void SendHttpStarUp(Hero hero, int useReplaceStoneNum, NetCustom customData)
        {
            CSUpgradeHeroStar sendPacket = new CSUpgradeHeroStar();
            sendPacket.heroId = hero.Id;
            sendPacket.useWildcard = useReplaceStoneNum;

            NetManager.Instance.SendHttp(OpDefine.CSUpgradeHeroStar, sendPacket, OnSendHttpStarUp, customData, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// After a star change, every other owned hero is also recomputed by RefreshAttrForOwnHero,
        /// and their ids plus this one drive the gather-combination refresh.
        /// </summary>
        private void OnSendHttpStarUp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCUpgradeHeroStar recievePacket = (SCUpgradeHeroStar)receiveData.GetPacketBody(OpDefine.SCUpgradeHeroStar);

                Hero curHero = UpdateInstPlayerHero(recievePacket.instPlayerHero);
                if (recievePacket.skillChange)
                {
                    curHero.UpdateHeroSkill(recievePacket.instHeroSkills);
                }
                if (recievePacket.skillPosChange)
                {
                    curHero.UpdateHeroSkillPos(recievePacket.instHeroSkillPos);
                }
                RefreshOthers(curHero);
                // Returns the ids of all other owned heroes; this hero's id is added next, so the
                // gather refresh covers the whole roster.
                HashSet<int> refreshHeroIds = RefreshAttrForOwnHero(curHero, false);
                refreshHeroIds.Add(curHero.Id);
                HeroGatherManager.Instance.RefreshHerosAttrForHeroGatherCombination(curHero.Id, refreshHeroIds);

                if (custom.customDelegate != null)
                {
                    ((HeroDelegate)custom.customDelegate)(0, curHero, null, custom.customObj);
                }
            }
            else
            {
                HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// Branch-star activation sends the hero id and the chosen branch star id.
        /// </summary>
        private void SendHttpActiveBranchStar(Hero hero, int branchStarId, NetCustom netCustom)
        {
            CSActiveBranchStar sendPacket = new CSActiveBranchStar();
            sendPacket.heroId = hero.Id;
            sendPacket.branchStarId = branchStarId;

            NetManager.Instance.SendHttp(OpDefine.CSActiveBranchStar, sendPacket, OnSendHttpActiveBranchStar, netCustom, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// Only the activated hero's record is updated and recomputed; no other heroes or gather
        /// combinations are refreshed.
        /// </summary>
        private void OnSendHttpActiveBranchStar(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCActiveBranchStar recievePacket = (SCActiveBranchStar)receiveData.GetPacketBody(OpDefine.SCActiveBranchStar);
                
                Hero curHero = UpdateInstPlayerHero(recievePacket.instPlayerHero);
                RefreshOthers(curHero);

                if (custom.customDelegate != null)
                {
                    ((HeroDelegate)custom.customDelegate)(0, curHero, null, custom.customObj);
                }
            }
            else
            {
                HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// Clears the target list first, then casts each reset type by numeric value, so
        /// HeroResetEnum and ResetHeroType must keep matching numbers; order and duplicates pass
        /// through unchanged.
        /// </summary>
        private static void GeneratePBResetType(List<HeroResetEnum> heroTypes, List<ResetHeroType> pbTypes)
        {
            pbTypes.Clear();
            for (int i = 0; i < heroTypes.Count; ++i)
            {
                pbTypes.Add((ResetHeroType)heroTypes[i]);
            }
        }

        /// <summary>
        /// Asks what a reset would return, without changing anything locally.
        /// </summary>
        private void SendHttpQueryResetHeroGet(int heroId, List<HeroResetEnum> heroTypes, NetCustom netCustom)
        {
            CSQueryResetHeroGet sendPacket = new CSQueryResetHeroGet();
            sendPacket.heroId = heroId;
            GeneratePBResetType(heroTypes, sendPacket.resetItems);

            NetManager.Instance.SendHttp(OpDefine.CSQueryResetHeroGet, sendPacket, OnSendHttpQueryResetHeroGet, netCustom, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// The reply carries only the items, so the hero id is read back from the request that was
        /// sent. The hero is fetched with GetHero, and the previewed rewards go to the callback as
        /// extraObj.
        /// </summary>
        private void OnSendHttpQueryResetHeroGet(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCQueryResetHeroGet recievePacket = (SCQueryResetHeroGet)receiveData.GetPacketBody(OpDefine.SCQueryResetHeroGet);

                // Reading the sent body is the only way to recover the hero id here, as the reply
                // carries no hero.
                CSQueryResetHeroGet sendPacket = (CSQueryResetHeroGet)receiveData.sendPackt.kBody;

                List<Reward> rewrads = Reward.GenrateRewardList(recievePacket.getItems);
                
                if (custom.customDelegate != null)
                {
                    ((HeroDelegate)custom.customDelegate)(0, GetHero(sendPacket.heroId), rewrads, custom.customObj);
                }
            }
            else
            {
                HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// Performs the reset for the chosen parts, using the same type conversion as the query.
        /// </summary>
        private void SendHttpResetHero(int heroId, List<HeroResetEnum> heroTypes, NetCustom netCustom)
        {
            CSResetHero sendPacket = new CSResetHero();
            sendPacket.heroId = heroId;
            GeneratePBResetType(heroTypes, sendPacket.resetItems);

            NetManager.Instance.SendHttp(OpDefine.CSResetHero, sendPacket, OnSendHttpResetHero, netCustom, true, true, NetManager.SEND_TYR_COUNT);
        }

        /// <summary>
        /// Applies every part of the reset reply in order: base record, skills, skill positions,
        /// acupoints, default XinJue, TongXuan, and skill points when present. Attributes are
        /// recomputed only after all of these are written.
        /// </summary>
        private void OnSendHttpResetHero(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCResetHero recievePacket = (SCResetHero)receiveData.GetPacketBody(OpDefine.SCResetHero);

                List<Reward> rewrads = Reward.GenrateRewardList(recievePacket.getItems);
                // The reset hero is updated through UpdateInstPlayerHero, which creates and stores
                // it if it is somehow not yet owned.
                Hero hero = UpdateInstPlayerHero(recievePacket.hero);
                hero.UpdateHeroSkill(recievePacket.instHeroSkills);
                hero.UpdateHeroSkillPos(recievePacket.instHeroSkillPos);

                // Acupoint data is replaced from the reply before the acupoint skill change is
                // announced, so listeners read the new state.
                hero.InitHeroChongXue(recievePacket.xueInfo);
                ChongXueManager.Instance.SendChongxueSkillChange(hero.Id);

                // XinJue entries go back to their defaults locally; the battle side is then
                // notified of the reset skill info.
                hero.ResetHeroDefaultXinJue();
                XinJueManager.SendBattleResetXinjueSkillInfo(hero.Id);

                hero.InitHeroTongXuan(recievePacket.tongXuanInfos);

                // Skill points are replaced only when the reply includes them; otherwise the
                // player's current points stay.
                if (recievePacket.skillPoint != null)
                {
                    SkillPointManager.Instance.CurPlayerSkillPoint.UpdateData(recievePacket.skillPoint);
                }

                RefreshOthers(hero);
                // Only other heroes whose relations required a higher star from this hero are
                // refreshed, not the whole roster as after a star-up.
                HashSet<int> needRefreshIds = RefreshAttrForResetHero(hero);
                needRefreshIds.Add(hero.Id);
                HeroGatherManager.Instance.RefreshHerosAttrForHeroGatherCombination(hero.Id, needRefreshIds);

                // A reset can change the level, so the level-up scene event is raised here too,
                // with the hero's new level.
                Instance.HeroLevelUpEvent(hero.Id, hero.Level);
                if (custom.customDelegate != null)
                {
                    ((HeroDelegate)custom.customDelegate)(0, hero, rewrads, custom.customObj);
                }
            }
            else
            {
                HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// Sends the failure to the callback with the server's error code, or -1 when the reply has
        /// no error body; hero and extra data are always null on failure.
        /// </summary>
        private void HandleNetError(ReceivedPacket receiveData, NetCustom netCustom)
        {
            // No callback means nothing is reported and the error body is not even read.
            if (netCustom.customDelegate == null) { return; }

            ErrorMessage errorPacket = (ErrorMessage)receiveData.GetPacketBody(OpDefine.ErrorMessage);
            if (errorPacket != null)
            {
                ((HeroDelegate)netCustom.customDelegate)(errorPacket.code, null, null, netCustom.customObj);
            }
            else
            {
                ((HeroDelegate)netCustom.customDelegate)(-1, null, null, netCustom.customObj);
            }
        }

        #endregion

        #region 返回信息解析为本地数据
        /// <summary>
        /// Applies a batch of server objects and returns only the heroes produced; entries of other
        /// classes yield null and are left out.
        /// </summary>
        public List<Hero> UpdateSingleObjects(List<SingleObject> singleObjs)
        {
            List<Hero> ret = new List<Hero>();
            for (int i = 0; i < singleObjs.Count; ++i)
            {
                Hero curHero = UpdateSingleObject(singleObjs[i]);
                if (curHero != null)
                {
                    ret.Add(curHero);
                }
            }

            return ret;
        }

        /// <summary>
        /// Applies one server object to the collection. An owned hero is updated in place;
        /// otherwise a new hero is built and stored when valid, and given its equips, skills,
        /// default acupoints and XinJue. Other owned heroes are then recomputed, and the hero
        /// red-dot indicators are refreshed.
        /// </summary>
        public Hero UpdateSingleObject(SingleObject singleObj)
        {
            // Objects of any other class, or hero objects with no hero record, give null and
            // change nothing.
            if (singleObj.classId == (int)DictClassEnum.Hero && singleObj.hero != null)
            {
                Hero ret = null;
                // Update path: each sub-list is replaced only when present in the object, so an
                // absent list leaves the hero's current data as it is.
                if (IsOwnHero(singleObj.hero.heroId))
                {
                    ret = GetHero(singleObj.hero.heroId);
                    ret.UpdateData(singleObj.hero);
                    if (singleObj.heroEquip != null)
                    {
                        ret.UpdateHeroEquip(singleObj.heroEquip);
                    }
                    if (singleObj.heroSkill != null)
                    {
                        ret.UpdateHeroSkill(singleObj.heroSkill);
                    }
                    if (singleObj.instHeroSkillPos != null)
                    {
                        ret.UpdateHeroSkillPos(singleObj.instHeroSkillPos);
                    }
                }
                else
                {
                    // Create path: a hero that fails IsVaild is not stored but still gets its
                    // sub-data and is still returned.
                    ret = new Hero();
                    ret.InitData(singleObj.hero);
                    if (ret.IsVaild())
                    {
                        CurPlayerHeros.Add(ret.Id, ret);
                    }
                    if (singleObj.heroEquip != null)
                    {
                        ret.InitHeroEquip(singleObj.heroEquip);
                    }
                    if (singleObj.heroSkill != null)
                    {
                        ret.InitHeroSkill(singleObj.heroSkill);
                    }
                    if (singleObj.instHeroSkillPos != null)
                    {
                        ret.InitHeroSkillPos(singleObj.instHeroSkillPos);
                    }
                    ret.InitDefaultChongXue();
                    ret.InitHeroDefaultXinJue();
                    // Recomputes every other owned hero, since they may depend on the new arrival;
                    // the new hero itself is recomputed by the caller, for example through
                    // RefreshOthers in OnSendHttpSummon.
                    RefreshAttrForOwnHero(ret, true);
                }

                if (ret != null)
                {
                    TipRedManager.Instance.DoUpdateHeroTipRed();
                    TipRedManager.Instance.DoUpdateHeroSkillTipRed();
                }

                return ret;
            }

            return null;
        }

        /// <summary>
        /// Applies one hero record. It updates in place when owned; otherwise it creates the hero,
        /// stores it when valid, and gives it default acupoints and XinJue. No attributes are
        /// recomputed here, so callers must follow with RefreshOthers.
        /// </summary>
        public Hero UpdateInstPlayerHero(InstPlayerHero instPlayerHero)
        {
            Hero ret = null;
            if (IsOwnHero(instPlayerHero.heroId))
            {
                ret = GetHero(instPlayerHero.heroId);
                ret.UpdateData(instPlayerHero);
            }
            else
            {
                ret = new Hero();
                ret.InitData(instPlayerHero);
                if (ret.IsVaild())
                {
                    CurPlayerHeros.Add(ret.Id, ret);
                }
                ret.InitDefaultChongXue();
                ret.InitHeroDefaultXinJue();
            }

            return ret;
        }

        /// <summary>
        /// Bulk update for heroes with skills; each entry is expected to name an owned hero, since
        /// GetHero returns a throwaway default for unowned ids. Attributes are recomputed per hero
        /// right after its data is written.
        /// </summary>
        public void UpdateHerosAndSkills(List<HeroAndSkills> heroAndSkills)
        {
            foreach (HeroAndSkills curHeroInfo in heroAndSkills)
            {
                // Reads the hero id before the instPlayerHeros null check below, so every entry
                // must carry a hero record.
                int curHeroId = curHeroInfo.instPlayerHeros.heroId;
                Hero curHero = GetHero(curHeroId);
                curHero.UpdateData(curHeroInfo.instPlayerHeros);
                if (curHeroInfo.heroSkills != null)
                {
                    curHero.UpdateHeroSkill(curHeroInfo.heroSkills);
                }
                if (curHeroInfo.instPlayerHeros != null)
                {
                    curHero.UpdateHeroSkillPos(curHeroInfo.heroSkillPos);
                }
                curHero.UpdateHeroAttribute();
                curHero.UpdateSumAttribute(true);
            }
        }

        /// <summary>
        /// Recomputes base attributes first and then the summed totals, since the sum draws on the
        /// base values; a null hero is ignored.
        /// </summary>
        public void RefreshOthers(Hero hero)
        {
            if (hero == null) { return; }
            hero.UpdateHeroAttribute();
            hero.UpdateSumAttribute(true);
        }

        /// <summary>
        /// Recomputes every owned hero one by one, iterating over a copy of the roster.
        /// </summary>
        public void RefreshOthersAll()
        {
            foreach (Hero curHero in GetHeros())
            {
                RefreshOthers(curHero);
            }
        }
        #endregion
        #region 行为树任务消息处理
        /// <summary>
        /// Announces a hero's new level to scene logic as a HeroUp event carrying the id and level.
        /// </summary>
        public void HeroLevelUpEvent(int heroid,int herolv) 
        {
            SceneEvent_GrowToLogic_HeroUp cse = new SceneEvent_GrowToLogic_HeroUp();
            cse.heroId = heroid;
            cse.heroLv = herolv;
            SceneEventManager.SendEvent(cse);
        }

        /// <summary>
        /// 英雄属性值变更
        /// </summary>
        /// <param name="heroid"></param>
        public void HeroAtrChangeEvent(int heroid)
        {
            // Announces an attribute change for one hero as a scene event carrying only its id.
            SceneEvent_GrowToLogic_HeroAttribute cse = new SceneEvent_GrowToLogic_HeroAttribute();
            cse.heroid = heroid;
            SceneEventManager.SendEvent(cse);
        }
        #endregion

        #region 卡牌信息变更时刷新卡牌的属性相关
        /// <summary>
        /// 刷新所有的绘制的卡牌属性
        /// </summary>
        public HashSet<int> RefreshAttrForOwnHero(Hero hero, bool newHero)
        {
            // Recomputes every owned hero except the given one and returns their ids, which
            // callers use as the refresh set for gather combinations.
            HashSet<int> ret = new HashSet<int>();
            List<Hero> ownHeros = GetHeros();
            foreach (Hero curHero in ownHeros)
            {
                // The passed hero is skipped because callers recompute it themselves, before or
                // after this call.
                if (hero.Id == curHero.Id) { continue; }
                ret.Add(curHero.Id);
                RefreshOthers(curHero);
            }
            return ret;
        }

        /// <summary>
        /// 刷新所有的绘制的卡牌属性
        /// </summary>
        public HashSet<int> RefreshAttrForResetHero(Hero hero)
        {
            // Refreshes only the owned heroes holding a relation that requires the reset hero at a
            // star above its current one, and returns their ids.
            HashSet<int> ret = new HashSet<int>();
            List<Hero> ownHeros = GetHeros();
            foreach (Hero curHero in ownHeros)
            {
                bool needRefreshHero = false;
                if (hero.Id == curHero.Id) { continue; }
                // Each relation model holds parallel lists: otherHeroIds[j] is paired with the
                // star required in otherHeroStars[j].
                List<DictHeroRelation.Model> hrModels = Hero.GetRelationModelList(curHero.Id);
                foreach (DictHeroRelation.Model curHrModel in hrModels)
                {
                    for (int j = 0; j < curHrModel.otherHeroIds.Count; ++j)
                    {
                        if (curHrModel.otherHeroIds[j] != hero.Id) { continue; }
                        // For example, a relation needing hero 7 at star 3, after hero 7 is reset
                        // to star 1, gives 3 > 1, so the owner is refreshed. If hero 7 is still at
                        // star 3 after the reset, that owner is left alone.
                        if (curHrModel.otherHeroStars[j] > hero.Star) { needRefreshHero = true; }
                        if (needRefreshHero) { break; }
                    }
                    if (needRefreshHero) { break; }
                }

                if (needRefreshHero)
                {
                    ret.Add(curHero.Id);
                    RefreshOthers(curHero);
                }
            }
            return ret;
        }

        public void DoAllHeroMax()
        {
        }
        #endregion
        /// <summary>
        /// Callback used by every hero action: errorCode is 0 on success, or the server code or -1
        /// on failure. extraObj holds the reward list for reset and reset-query replies and null
        /// otherwise, and customObj returns the caller's data unchanged.
        /// </summary>
        public delegate void HeroDelegate(int errorCode, Hero hero, object extraObj, object customObj);
        public delegate void HerosDelegate(int errorCode, List<Hero> heros, object extraObj, object customObj);
    }
}
