/*
 * Turns game data (heroes, equipment, goods, economies, skills, chapters and durations) into the
 * sprite names, hex colour strings, localized text and widgets that the UI shows. Most methods are
 * lookups from an id or enum to a resource name, often by reading a model from a dictionary
 * manager and adding a prefix; most unmatched cases return an empty string or null. A hero's total
 * star level is split into stages of oneStageMaxStar stars, and that stage drives name colours,
 * frames, backgrounds and star icons. SortHero ranks hero ids by numeric scores built from
 * HeroManager, GoodsManager and the player's two team dictionaries. Most Creat* methods
 * instantiate a prefab through UITools, initialise its component and attach it under a parent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    /// <summary>
    /// Every member is static and the class keeps no instance fields, so callers use it without
    /// constructing it.
    /// </summary>
    public class UICommon
    {
        /// <summary>
        /// Stars per stage. GetHeroStarStage and GetHeroCurStar split a total star level into
        /// blocks of this size, so 12 stars is stage 3 with 2 stars shown. It is also the default
        /// allStar for CreatStarShow.
        /// </summary>
        public const int oneStageMaxStar = 5;

        /// <summary>
        /// Unlike the colour and time fields below, this field is not readonly, so any code can
        /// reassign it.
        /// </summary>
        public static string ui_victory = "idle_victory";
        public static readonly Color Color_DisableGray = Color.gray;
        /// <summary>
        /// Unity Color takes channels from 0 to 1, so each 0–255 value is divided by 255.
        /// Color_EnoughMoney and Color_UnEnoughStar hold the same RGB values.
        /// </summary>
        public static readonly Color Color_EnoughMoney = new Color(171.0f / 255.0f, 151.0f / 255.0f, 108.0f / 255.0f);
        public static readonly Color Color_NoEnoughMoney = new Color(235.0f / 255.0f, 79.0f / 255.0f, 58.0f / 255.0f);
        public static readonly Color Color_UnEnoughStar = new Color(171.0f / 255.0f, 151.0f / 255.0f, 108.0f / 255.0f);
        /// <summary>
        /// Chooses which scoring function SortHero uses to order hero ids.
        /// </summary>
        public enum SortType
        {
            ZHENRONG = 0,
            BATTLE = 1,
            HERO_GATHER = 2,
        }

        /// <summary>
        /// Six-digit hex RGB strings with no leading '#'. GetHeroNameByStarAndQua inserts them into
        /// "[rrggbb]text[-]" tags, and GetColorStringByColor and GetEquipNameColor return them.
        /// Color_Title_NotActive has the same value as Color_OuterNotActive, and Color_Title_Active
        /// has the same value as Color_Active.
        /// </summary>
        public static readonly string Color_White = "e6e6e6";
        public static readonly string Color_Green = "64e181";
        public static readonly string Color_Blue = "57a6ff";
        public static readonly string Color_Purple = "ae73fe";
        public static readonly string Color_Gold = "f1a73d";
        public static readonly string Color_Red = "d24141";
        public static readonly string Color_OuterNotActive = "a4a4a4";
        public static readonly string Color_NotActive = "baac83";
        public static readonly string Color_Active = "ffffff";
        public static readonly string Color_EquipActive = "57abff";
        public static readonly string Color_Title_NotActive = "a4a4a4";
        public static readonly string Color_Title_Active = "ffffff";
        public static readonly string Color_Gray = "888888";

        /// <summary>
        /// Seconds per unit for the time formatters. MONTH_SECOND counts a month as 30 days and is
        /// used only by TimeBeforeDescFormat.
        /// </summary>
        public static readonly int MINUTE_SECOND = 60;
        public static readonly int HOUR_SECOND = 60 * 60;
        public static readonly int DAY_SECOND = 24 * 60 * 60;
        public static readonly int MONTH_SECOND = 30 * 24 * 60 * 60;



        /// <summary>
        /// Returns a new twelve-entry list on each call, so callers may modify it. attactType 0
        /// puts PhysicsAttack second, and any other value puts MagicAttack there. The other eleven
        /// entries are the same and in the same order in both lists.
        /// </summary>
        public static List<AttributeEnum> GetAtrOdrderByType(int attactType)
        {
            List<AttributeEnum> ans = new List<AttributeEnum>();
            
            if (attactType==0)
            {
                ans = new List<AttributeEnum>()
                {
                    AttributeEnum.Hp,
                    AttributeEnum.PhysicsAttack,
                    AttributeEnum.PhysicsDefence,
                    AttributeEnum.MagicDefence,
                    AttributeEnum.CriteRate,
                    AttributeEnum.AntiCriteRate,
                    AttributeEnum.BlockRate,
                    AttributeEnum.AntiBlockRate,
                    AttributeEnum.AccuRate,
                    AttributeEnum.DodgeRate,
                    AttributeEnum.DamageRate,
                    AttributeEnum.Mitigate
                };
            }
            else
            {
                ans = new List<AttributeEnum>()
                {
                    AttributeEnum.Hp,
                    AttributeEnum.MagicAttack,
                    AttributeEnum.PhysicsDefence,
                    AttributeEnum.MagicDefence,
                    AttributeEnum.CriteRate,
                    AttributeEnum.AntiCriteRate,
                    AttributeEnum.BlockRate,
                    AttributeEnum.AntiBlockRate,
                    AttributeEnum.AccuRate,
                    AttributeEnum.DodgeRate,
                    AttributeEnum.DamageRate,
                    AttributeEnum.Mitigate
                };
            }
            return ans;
            
        }
        /// <summary>
        /// Returns four attributes. The first entry is chosen by attack type in the same way as
        /// GetAtrOdrderByType (0 for physics, any other value for magic), followed by both defences
        /// and Hp.
        /// </summary>
        public static List<AttributeEnum> GetHeroBreakAndStarShowAtr(int attactType)
        {
            List<AttributeEnum> ans = new List<AttributeEnum>();

            if (attactType == 0)
            {
                ans = new List<AttributeEnum>()
                {
                    AttributeEnum.PhysicsAttack,
                    AttributeEnum.PhysicsDefence,
                    AttributeEnum.MagicDefence,
                    AttributeEnum.Hp
                };
            }
            else
            {
                ans = new List<AttributeEnum>()
                {
                    AttributeEnum.MagicAttack,
                    AttributeEnum.PhysicsDefence,
                    AttributeEnum.MagicDefence,
                    AttributeEnum.Hp
                };
            }
            return ans;
        }


        //每隔5星变换一个颜色
        public static string GetHeroNameByStarAndQua(Hero hero,int star=-1,int qua=-1)
        {
            // A star or qua of -1 means "use the hero's own Star or Quality". Any other value
            // overrides it, so the same hero's name can be built for a different star or quality
            // level.
            star = star != -1 ? star : hero.Star;
            qua = qua != -1 ? qua : hero.Quality;
            // The colour follows the star stage, so it changes every five stars: 1–5 green, 6–10
            // blue, 11–15 purple, 16–20 gold, 21–25 red. A stage outside 1–5 matches no case,
            // leaves color empty and produces a "[]" tag.
            int stage = GetHeroStarStage(star);
            string color = string.Empty;
            switch (stage)
            {
                case 1:
                    color = Color_Green;
                    break;
                case 2:
                    color = Color_Blue;
                    break;
                case 3:
                    color = Color_Purple;
                    break;
                case 4:
                    color = Color_Gold;
                    break;
                case 5:
                    color = Color_Red;
                    break;
            }
            string heroname = string.Empty;
            // Quality 1 gets no suffix, and higher qualities show the amount above 1. Example:
            // star 7 and quality 3 give stage 2, so the result is "[57a6ff]" + the model name + "
            // +2[-]".
            if (qua - 1 == 0)
            {
                heroname = "[" + color + "]" + hero.Model.name + "[-]";
            }
            else
            {
                heroname = "[" + color + "]" + hero.Model.name + " +" + (qua - 1) + "[-]";
            }

            return heroname;
        }
        public static string GetHeroNameSprByHeroId(int heroid)
        {
            string ans = string.Empty;
            // Only the id is appended and no lookup is made, so an unknown id still yields a
            // sprite name.
            ans = "pu_txt_mingzi_" + heroid;
            return ans;
        }
        //HeroPicture/hero_pic_
        public static string GetHeroShowSprByHeroId(int heroId)
        {
            string ans = string.Empty;
            // Falls back to "1" when the hero id has no model, so the path always ends in some
            // picture name. A found iconName is converted to an int and back to a string before it
            // is appended.
            string iconName = "1";
            DictHero.Model hm = Hero.GetModel(heroId);
            if (hm != null)
            {
                iconName = Convert.ToInt(hm.iconName).ToString();
            }
            ans = "HeroPicture/hero_pic_" + iconName;

            return ans;

        }

        public static string GetHeroShowFrameAndUpByStar(int starLv)
        {
            string ans = string.Empty;
            // Uses the same stage formula as GetHeroStarStage, with a literal 5: starLv 1–5 gives
            // 1 and 6–10 gives 2. A stage past 5 matches no case and the method returns empty.
            int stage = (starLv - 1) / 5 + 1;
            switch (stage)
            {
                case 1:
                    ans = "xinbanfengyunzhi_img_lv(1)";
                    break;
                case 2:
                    ans = "xinbanfengyunzhi_img_lan(1)";
                    break;
                case 3:
                    ans = "xinbanfengyunzhi_img_zi(1)";
                    break;
                case 4:
                    ans = "xinbanfengyunzhi_img_cheng(1)";
                    break;
                case 5:
                    ans = "xinbanfengyunzhi_img_hong(1)";
                    break;
            }
            return ans;
        }

        //是否出阵
        public static bool IsHeroBattle(int heroId,int battletype =(int)DictClassEnum.Fuben )
        {
            bool ans = false;
            Dictionary<int,int> teamHeros = null;
            // -1 checks both the main team and the arena team. A match in either sets ans, and the
            // loops keep scanning after a hit.
            if (battletype == -1)
            {

                teamHeros = UserManager.Instance.CurPlayerTeam;
                foreach (var temp in teamHeros.Values)
                {
                    if (temp == heroId)
                    {
                        ans = true;
                    }
                }
                teamHeros = UserManager.Instance.CurPlayer.ArenaTeam;
                foreach (var temp in teamHeros.Values)
                {
                    if (temp == heroId)
                    {
                        ans = true;
                    }
                }

                return ans;
            }

            // Only Fuben and PVP select a team. For any other battletype teamHeros stays null and
            // the foreach below dereferences it, so callers must pass -1, Fuben or PVP.
            switch ((DictClassEnum) battletype)
            {
                case DictClassEnum.Fuben:
                    teamHeros = UserManager.Instance.CurPlayerTeam;
                    break;
                case DictClassEnum.PVP:
                    teamHeros = UserManager.Instance.CurPlayer.ArenaTeam;
                    break;
            }

            // Only the dictionary values, which are hero ids, are compared; the keys are ignored.
            foreach (var temp in teamHeros.Values)
            {
                if (temp == heroId)
                {
                    ans = true;
                }
            }
            return ans;
        }
        /// <summary>
        /// Sorts the given list in place and returns that same list object, with the highest score
        /// first. List.Sort is not stable, so heroes with equal scores may change their relative
        /// order.
        /// </summary>
        public static List<int> SortHero(List<int> heros,SortType type=SortType.ZHENRONG,DictClassEnum battletype = DictClassEnum.Fuben)
        {
            switch (type)
            {
                case SortType.ZHENRONG:
                    heros.Sort((int id1, int id2) =>
                       {
                           long value1 = SortHeroByZhenRong(id1);
                           long value2 = SortHeroByZhenRong(id2);
                           // Subtracting value1 from value2 gives a descending order: the id with
                           // the larger score comes first.
                           return (int)(value2 - value1);

                       });
                    break;
                case SortType.BATTLE:
                    heros.Sort((int id1, int id2) =>
                    {
                        long value1 = SortHeroByBattle(id1,battletype);
                        long value2 = SortHeroByBattle(id2,battletype);
                        return (int) (value2 - value1);
                    });
                    break;
                case SortType.HERO_GATHER:
                    heros.Sort((int id1, int id2) =>
                    {
                        long value1 = SortHeroByHeroGather(id1);
                        long value2 = SortHeroByHeroGather(id2);
                        // This mode returns only the sign of the score difference (1, 0 or -1),
                        // not the difference itself.
                        long cpt = value2 - value1;
                        if (cpt>0)
                        {
                            return 1;
                        }
                        else if(cpt == 0)
                        {
                            return 0;
                        }
                        else
                        {
                            return -1;
                        }
                    });
                    break;
                default:
                    break;
            }


            return heros;
        }

        /// <summary>
        /// Builds one ranking number from layered weights. An owned hero starts at 1,000,000 and
        /// adds FightPower.BaseValue*100, Star*10, and 100 if it is on the main or arena team. An
        /// unowned hero gets 1,000,000,000 when the player holds at least SummonGoodsNum of its
        /// summon goods, then loses Star*10 and aptitude*100. Among unowned heroes, lower star and
        /// aptitude therefore rank higher. A career bonus is added to every hero last.
        /// </summary>
        private static long SortHeroByZhenRong(int heroId)
        {
            long ans = 0;

            // Example: an owned hero with BaseValue 500, 3 stars, on a team, career 2 scores
            // 1,000,000 + 50,000 + 30 + 100 + 10 = 1,050,140. An unowned, non-summonable hero with
            // 1 star, aptitude 10, career 4 scores -10 - 1,000 + 4 = -1,006.
            if (HeroManager.Instance.IsOwnHero(heroId))
            {
                ans += 1000000;
                ans += HeroManager.Instance.GetHero(heroId).FightPower.BaseValue * 100;
                ans += HeroManager.Instance.GetHero(heroId).Star * 10;
                if (IsHeroBattle(heroId,-1))
                {
                    ans += 100;
                }
            }
            else
            {
                // A summonable unowned hero outranks owned heroes unless an owned hero's
                // BaseValue*100 closes the gap of about 999,000,000.
                if (HeroManager.Instance.GetHero(heroId).SummonGoodsNum <= GoodsManager.Instance.GetGoodsNum(HeroManager.Instance.GetHero(heroId).SummonGoodsId))
                {
                    ans += 1000000000;
                }
                ans -= HeroManager.Instance.GetHero(heroId).Star * 10;
                ans -= HeroManager.Instance.GetHero(heroId).Model.aptitude * 100;
            }

            // Career tie-breaker: 2 adds 10, 1 adds 8, 3 adds 6, 4 adds 4, and any other id adds
            // 0. A bonus of 10 equals one Star*10 step, so career can tie a one-star difference.
            switch (HeroManager.Instance.GetHero(heroId).Model.careerId)
            {
                case 2:
                    ans += 10;
                    break;
                case 1:
                    ans += 8;
                    break;
                case 3:
                    ans += 6;
                    break;
                case 4:
                    ans += 4;
                    break;
                default:
                    break;
            }
            return ans;
        }
        /// <summary>
        /// Uses the same weights as SortHeroByZhenRong, except that unowned heroes get no summon
        /// bonus. They are ranked only by the negative star and aptitude terms plus the career
        /// bonus.
        /// </summary>
        private static long SortHeroByHeroGather(int heroId)
        {
            long ans = 0;

            if (HeroManager.Instance.IsOwnHero(heroId))
            {
                ans += 1000000;
                ans += HeroManager.Instance.GetHero(heroId).FightPower.BaseValue * 100;
                ans += HeroManager.Instance.GetHero(heroId).Star * 10;
                if (IsHeroBattle(heroId, -1))
                {
                    ans += 100;
                }
            }
            else
            {
                ans -= HeroManager.Instance.GetHero(heroId).Star * 10;
                ans -= HeroManager.Instance.GetHero(heroId).Model.aptitude * 100;
            }

            switch (HeroManager.Instance.GetHero(heroId).Model.careerId)
            {
                case 2:
                    ans += 10;
                    break;
                case 1:
                    ans += 8;
                    break;
                case 3:
                    ans += 6;
                    break;
                case 4:
                    ans += 4;
                    break;
                default:
                    break;
            }
            return ans;
        }
        /// <summary>
        /// Follows the SortHeroByZhenRong layout, with two differences. An owned hero's power is
        /// the mode-specific FubenValue or ArenaValue weighted by 10 instead of BaseValue*100. The
        /// on-team bonus of 100 is added for owned and unowned heroes alike.
        /// </summary>
        private static long SortHeroByBattle(int heroId,DictClassEnum battletype)
        {
            long ans = 0;

            if (HeroManager.Instance.IsOwnHero(heroId))
            {
                ans += 1000000;
                int fight = 0;
                // For a battletype other than Fuben or PVP, fight stays 0 and only the star and
                // bonus terms count.
                switch (battletype)
                {
                    case DictClassEnum.Fuben:
                        fight = HeroManager.Instance.GetHero(heroId).FightPower.FubenValue;
                        break;
                    case DictClassEnum.PVP:
                        fight = HeroManager.Instance.GetHero(heroId).FightPower.ArenaValue;
                        break;
                }
                ans += fight * 10;
                ans += HeroManager.Instance.GetHero(heroId).Star * 10;
            }
            else
            {
                if (HeroManager.Instance.GetHero(heroId).SummonGoodsNum <= GoodsManager.Instance.GetGoodsNum(HeroManager.Instance.GetHero(heroId).SummonGoodsId))
                {
                    ans += 1000000000;
                }
                ans -= HeroManager.Instance.GetHero(heroId).Model.aptitude * 100;
                ans -= HeroManager.Instance.GetHero(heroId).Star * 10;
            }
            // Passes -1, so both teams are checked whatever battletype is being sorted for.
            if (IsHeroBattle(heroId, -1))
            {
                ans += 100;
            }
            switch (HeroManager.Instance.GetHero(heroId).Model.careerId)
            {
                case 2:
                    ans += 10;
                    break;
                case 1:
                    ans += 8;
                    break;
                case 3:
                    ans += 6;
                    break;
                case 4:
                    ans += 4;
                    break;
                default:
                    break;
            }
            return ans;
        }

        /// <summary>
        /// 职业，职业ICON
        /// </summary>
        public static string GetHeroTypeSprite(int careerId)
        {
            // Career ids 1–4 map to sprites whose suffixes do not follow the id (1 → _3, 2 → _4, 3
            // → _2, 4 → _1). Any other id returns empty.
            string ans = string.Empty;
            switch (careerId)
            {
                //战士
                case 1:
                    ans = "zhenrong_img_dingwei_3";
                    break;
                //刺客
                case 2:
                    ans = "zhenrong_img_dingwei_4";
                    break;
                //辅助
                case 3:
                    ans = "zhenrong_img_dingwei_2";
                    break;
                //法师
                case 4:
                    ans = "zhenrong_img_dingwei_1";
                    break;
                default:
                    break;
            }
            return ans;
        }
        /// <summary>
        /// 职业，职业描述
        /// </summary>
        public static string GetHeroTypeDecs(int careerId)
        {
            // Career ids 1–4 read the Tanker, Attacker, Supporter and Controller keys from the
            // "career" text section. Other ids return empty without a lookup.
            string ans = string.Empty;
            switch (careerId)
            {
                case 1:
                    ans = LanguageManager.Instance.GetText("career", "Tanker");
                    break;
                case 2:
                    ans = LanguageManager.Instance.GetText("career", "Attacker");
                    break;
                case 3:
                    ans = LanguageManager.Instance.GetText("career", "Supporter");
                    break;
                case 4:
                    ans = LanguageManager.Instance.GetText("career", "Controller");
                    break;
                default:
                    break;
            }
            return ans;
        }
        /// <summary>
        /// 通用创建星的控件
        /// </summary>
        public static StarList CreatStarShow(StarList.StarType type,int starLv,UIWidget parent,StarList.ShowType Gridtype,float gridValue = 24f, float scale = 1f,int allStar = UICommon.oneStageMaxStar)
        {
            // Clears the parent first, so repeated calls replace the star list instead of stacking
            // new ones. Indexing by childCount works because Unity's Object.Destroy delays removal
            // until after the current update, so the children stay in place while the loop runs.
            for (int i = 0; i < parent.transform.childCount; ++i)
            {
                UnityEngine.Object.Destroy(parent.transform.GetChild(i).gameObject);
            }
            // Init runs before the object is parented. AddChildAutoDepth then attaches it under
            // parent.
            GameObject go = UITools.CreatObj("UI/UICom/StarList");
            StarList starlist = go.GetComponent<StarList>();
            starlist.Init(type, starLv, Gridtype, gridValue, scale, allStar);
            UITools.AddChildAutoDepth(starlist.gameObject, parent);
            return starlist;
        }
        //获取当前阶段（设计里的第一阶段，第二阶段）
        public static int GetHeroStarStage(int starLv)
        {
            // Integer division of (starLv - 1) makes each stage cover five levels: 1–5 give 1,
            // 6–10 give 2, 21–25 give 5. C# division truncates toward zero, so starLv 0 also gives
            // stage 1.
            int ans = (starLv - 1) / UICommon.oneStageMaxStar + 1;
            return ans;
        }
        //获取当前阶段星数
        public static int GetHeroCurStar(int starLv)
        {
            // Returns the position within the stage, from 1 to 5. A remainder of 0 means the stage
            // is full, so 10 gives 5 and 7 gives 2.
            int ans = starLv % UICommon.oneStageMaxStar;
            if (ans == 0)
            {
                ans = UICommon.oneStageMaxStar;
            }
            return ans;
        }
        /// <summary>
        /// 五个星星图标
        /// </summary>
        public static string GetHeroStarSpritName(int starLv)
        {
            // Stages 1–4 use the sprite numbered like the stage, stage 5 uses pu_img_xx_7, and any
            // other stage gives empty.
            int stage = GetHeroStarStage(starLv);
            string ans = string.Empty;
            switch ((stage))
            {
                case 1:
                    ans = "pu_img_xx_1";
                    break;
                case 2:
                    ans = "pu_img_xx_2";
                    break;
                case 3:
                    ans = "pu_img_xx_3";
                    break;
                case 4:
                    ans = "pu_img_xx_4";
                    break;
                case 5:
                    ans = "pu_img_xx_7";
                    break;
                default:
                    break;
            }
            return ans;
        }
        /// <summary>
        /// 几星 及 几阶
        /// </summary>
        public static string GetHeroStarLvDesc(int starLv)
        {
            // Trace for starLv 7: stage 2 and curStar 2. GetHeroStarStageDesc turns stage 2 into
            // the "bigStar" key, so the result is that text, a space, "2" and the localized "star"
            // word.
            int stage = GetHeroStarStage(starLv);
            int curStar = GetHeroCurStar(starLv);
            string ans = GetHeroStarStageDesc(stage)+" "+curStar.ToString() + LanguageManager.Instance.GetText_Common("star");
            return ans;
        }
        /// <summary>
        /// 小，中，大，阶
        /// </summary>
        public static string GetHeroStarStageDesc(int stage)
        {
            // Stage keys run from 0 to 5, so the stages 1–5 returned by GetHeroStarStage select
            // mediumStar through bigTianWei. A stage outside 0–5 passes an empty key to
            // GetText_TianWei.
            string ans = string.Empty;
            switch(stage)
            {
               case 0:
                    ans = "smallStar";
                    break;
               case 1:
                    ans = "mediumStar";
                    break;
               case 2:
                    ans = "bigStar";
                    break;
               case 3:
                    ans = "smallTianWei";
                    break;
               case 4:
                    ans = "mediumTianWei";
                    break;
               case 5:
                    ans = "bigTianWei";
                    break;
               default:
                    break;
            }
            return LanguageManager.Instance.GetText_TianWei(ans);  
        }

        public static string GetHeroIcon(int heroId)
        {
            // Reads the model directly from dictHero, and an unknown id yields empty rather than a
            // default icon. A numeric iconName is converted to an int and back; any other name is
            // used as it is.
            var data = DictDataManager.Instance.dictHero.GetModel(heroId);
            if (data == null)
                return string.Empty;
            string iconName = data.iconName;

            if (Convert.IsNumber(data.iconName))
            {
                iconName = Convert.ToInt(data.iconName).ToString();
            }
            return "hero_icon_" + iconName;
        }
        public static string GetHeroBg(int starLv)
        {
            // The background and frame share the colour key from GetHeroColor and differ only by
            // the "di" suffix. GetEquipBg/GetEquipFrame and GetQualityBg/GetQualityFrame build
            // names the same way.
            return "pu_img_pz_" + GetHeroColor(starLv) + "di";
        }
        public static string GetHeroFrame(int starLv)
        {
            return "pu_img_pz_" + GetHeroColor(starLv);
        }
        public static string GetHeroColor(int starLv)
        {
            int stage = GetHeroStarStage(starLv);
            // The array is indexed directly by stage, so stage 1 (stars 1–5) gives "lv" and stage
            // 5 (21–25) gives "hong". "bai" at index 0 needs a stage of 0. The stage must stay
            // within 0–5 for the index to be valid.
            string[] colors = { "bai", "lv", "lan", "zi", "jin", "hong" };
            return colors[stage];
        }
        public static string GetHeroColorString(int starLv)
        {
            // Maps the stage's colour key to its hex string. Example: starLv 12 gives stage 3,
            // then "zi", then Color_Purple.
            string color = GetHeroColor(starLv);
            return GetColorStringByColor(color);

        }

        public static void SetHeroModelScaleAndPos(GameObject heroModel,int heroid,Hero.HeroModelUseType useType)
        {
            // Each transform setting is applied only when the config supplies it. A scaleRate of 0
            // counts as unset and keeps the current scale, and null or empty offset lists keep the
            // current position or rotation. Non-empty offset lists are read at indexes 0–2, so
            // they need at least three entries. Without a model the transform is left untouched.
            DictHeroModelscale.Model model = Hero.GetHeroModelScale(heroid, useType);
            if (model!=null)
            {
                if (model.scaleRate != 0)
                {
                    heroModel.transform.localScale = new Vector3((float)model.scaleRate, (float)model.scaleRate, (float)model.scaleRate);
                }
                if (model.offsetPos != null && model.offsetPos.Count != 0)
                {
                    heroModel.transform.localPosition = new Vector3((float)model.offsetPos[0], (float)model.offsetPos[1], (float)model.offsetPos[2]);
                    
                }
                if (model.offsetRotation != null && model.offsetRotation.Count != 0)
                {
                    heroModel.transform.localEulerAngles = new Vector3((float)model.offsetRotation[0], (float)model.offsetRotation[1], (float)model.offsetRotation[2]);
                }
            }
            
        }
        public static string GetColorStringByColor(string color)
        {
            // Converts a colour key to its hex string. The six keys match the entries of
            // GetHeroColor's array, and unknown keys give empty.
            string ans = string.Empty;
            switch (color)
            {
                case "bai":
                    ans = Color_White;
                    break;
                case "lv":
                    ans = Color_Green;
                    break;
                case "lan":
                    ans = Color_Blue;
                    break;
                case "zi":
                    ans = Color_Purple;
                    break;
                case "jin":
                    ans = Color_Gold;
                    break;
                case "hong":
                    ans = Color_Red;
                    break;
                default:
                    break;
            }
            return ans;
        }

        public static List<AttributeEnum> RideShowAtrs()
        {
            // Returns a fixed five-attribute list, newly allocated on each call.
            List<AttributeEnum> ads = new List<AttributeEnum>();
            ads.Add(AttributeEnum.Hp);
            ads.Add(AttributeEnum.MagicAttack);
            ads.Add(AttributeEnum.PhysicsAttack);
            ads.Add(AttributeEnum.PhysicsDefence);
            ads.Add(AttributeEnum.MagicDefence);
            return ads;
        }


        public static int GetEquipQualityLevel(int qualityId)
        {
            // The quality model is dereferenced directly, so qualityId must resolve to an entry.
            // The same holds for GetEquipQualityColor and for the Bg, Frame and name-colour
            // helpers built on it.
            DictPartUnitQuality.Model qs = Equip.GetQualityInfo(qualityId);
            return qs.level;
        }

        public static string GetEquipQualityColor(int qualityId)
        {
            DictPartUnitQuality.Model qs = Equip.GetQualityInfo(qualityId);
            return qs.color;
        }
        /// <summary>
        /// 装备颜色-背景
        /// </summary>
        public static string GetEquipBg(int qualityId)
        {
            string color = GetEquipQualityColor(qualityId);
            return "pu_img_pz_" + color + "di";
        }
        /// <summary>
        /// 装备颜色-边框
        /// </summary>
        public static string GetEquipFrame(int qualityId)
        {
            string color = GetEquipQualityColor(qualityId);
            return "pu_img_pz_" + color;
        }
        public static string GetEquipNameColor(int qualityId)
        {
            // Returns the same values as GetColorStringByColor(GetEquipQualityColor(qualityId)),
            // with empty for an unmatched key.
            string quality = GetEquipQualityColor(qualityId);
            if (quality == "bai")
            {
                return Color_White;
            }
            else if (quality == "lv")
            {
                return Color_Green;
            }
            else if (quality == "lan")
            {
                return Color_Blue;
            }
            else if (quality == "zi")
            {
                return Color_Purple;
            }
            else if (quality == "jin")
            {
                return Color_Gold;
            }
            else if (quality == "hong")
            {
                return Color_Red;
            }
            else
            {
                return string.Empty;
            }

        }
        /// <summary>
        /// 装备头像
        /// </summary>
        public static string GetEquipIconName(string equipIconName)
        {
            // A numeric icon name is converted to an int and back before the prefix is added; any
            // other name is prefixed as it is.
            string iconName = equipIconName;

            if (Convert.IsNumber(equipIconName))
            {
                iconName = Convert.ToInt(equipIconName).ToString();
            }
            string icon = "equip_icon_" + iconName;
            return icon;
        }
        public static string GetEquipIconName(int equipId)
        {
            // An unknown equip id gives empty instead of a prefixed name.
            DictPartUnit.Model dpu = Equip.GetModel(equipId);
            if (dpu != null)
            {
                return GetEquipIconName(dpu.icon);
            }
            else
            {
                return string.Empty;
            }
        }

        public static UIJoyStick CreatUIBar(GameObject parent)
        {
            // These joystick helpers follow one order: instantiate the prefab, Init the component,
            // then attach it with AddChild. CreatStarShow and CreatTopBar use AddChildAutoDepth
            // instead.
            UIJoyStick uijs = UITools.CreatObj("UI/Part/UIJoyStick/Bar").GetComponent<UIJoyStick>();
            uijs.Init();
            UITools.AddChild(uijs.gameObject, parent);
            return uijs;
        }
        public static UIHandler CreatHandle(GameObject parent)
        {
            UIHandler handle = UITools.CreatObj("UI/Part/UIJoyStick/Handler").GetComponent<UIHandler>();
            handle.Init();
            UITools.AddChild(handle.gameObject, parent);
            return handle;
        }
        public static UILinkSkillsShow CreatLinkSkill(GameObject parent)
        {
            UILinkSkillsShow linkSkill = UITools.CreatObj("UI/Part/UIJoyStick/UILinkSkillsShow").GetComponent<UILinkSkillsShow>();
            // This helper calls InitBase rather than Init before parenting.
            linkSkill.InitBase();
            UITools.AddChild(linkSkill.gameObject, parent);
            return linkSkill;
        }



        //##########通用道具
        /// <summary>
        /// 道具头像-
        /// </summary>
        public static string GetGoodsIconName(string goodsResourceName)
        {
            // Uses the same numeric icon-name rule as the equip and skill icon helpers.
            string iconName = goodsResourceName;

            if (Convert.IsNumber(goodsResourceName))
            {
                iconName = Convert.ToInt(goodsResourceName).ToString();
            }
            return "goods_icon_" + iconName;
        }
        public static string GetGoodsIconName(int goodsId)
        {
            
            // A missing goods model gives empty; otherwise resourceName goes through the string
            // overload.
            var data = Goods.GetGoodsModel(goodsId);
            if (data == null)
                return string.Empty;
            return GetGoodsIconName(data.resourceName);
        }
        public static void OpenGoodsGetInfoPage(int goodsId, int needCount = 0)
        {
            // type is a 0/1 flag derived from needCount: any non-zero count sets it to 1. Example:
            // goodsId 3001 and needCount 5 give "goodId=3001&type=1&num=5". The page reference
            // returned by OpenPage is not used further.
            int count = 0;
            if (needCount != 0)
            {
                count = 1;
            }
            string getPageParam = "goodId=" + goodsId.ToString() + "&type=" + count.ToString() + "&num=" + needCount.ToString();
            var getPage = UIPageManager.Instance.OpenPage("UIBox/GoodsGetInfoPage", getPageParam, true) as GoodsGetInfoPage;

        }
        /// <summary>
        /// 道具颜色
        /// </summary>
        public static string GetGoodsColor(int goodsId)
        {
            // Unlike GetGoodsIconName(int), this method dereferences the model directly, so
            // goodsId must exist. It returns the quality's colorString, not the color key used in
            // sprite names.
            var model = Goods.GetGoodsModel(goodsId);
            return GetGoodsQuaColor(model.goodsQualityId);
        }
        /// <summary>
        /// 经济道具
        /// </summary>
        public static string GetPlayerEconomyPathByShowType(ShowEconomyEnum type)
        {
            // Maps the display-side enum. PVPPoint here uses a different sprite from the
            // EconomyEnum mappers below, so the helpers for the two enums are not interchangeable.
            string ans = string.Empty;
            switch (type)
            {
                case ShowEconomyEnum.Ruby:
                    ans = "pu_img_yuanbao";
                    break;
                case ShowEconomyEnum.Gold:
                    ans = "pu_img_tongqian";
                    break;
                case ShowEconomyEnum.PVPPoint:
                    ans = "pub_img_pvp";
                    break;
                case ShowEconomyEnum.ArenaRoll:
                    ans = "pu_img_saodangka";
                    break;
                default:
                    break;
            }
            return ans;
        }

        public static string GetPlayerEconomyPathByEconomy(EconomyEnum type)
        {
            // EquipShopFragment and GuildMoney have cases but leave ans empty, just like unlisted
            // values.
            string ans = string.Empty;
            switch (type)
            {
                case EconomyEnum.Ruby:
                    ans = "pu_img_yuanbao";
                    break;
                case EconomyEnum.Gold:
                    ans = "pu_img_tongqian";
                    break;
                case EconomyEnum.PVPPoint:
                    ans = "shangdain_img_riuyushi_1";
                    break;
                case EconomyEnum.Exp:
                    ans = "shuhui_img_jinyan";
                    break;
                case EconomyEnum.Power:
                    ans = "pu_img_tili";
                    break;
                case EconomyEnum.TiantiCoin:
                	ans = "icon_jiaozi02" ;
                    break;
                case EconomyEnum.EquipShopFragment:
                    break;
                case EconomyEnum.GuildMoney:
                    break;
                default:
                    break;
            }
            return ans;
        }

        //返回类型图片
        public static string GetItemPath(int classId,int ObjId)
        {
            // Only player-class items get a path. A prop id backed by an economy
            // (PropIdToEconomyId not -1) goes through GetPlayerEconomyPathByEconomy; otherwise
            // only the Exp and Power prop ids are recognised. Any other classId returns empty.
            string ans = string.Empty;
            if (classId==(int)DictClassEnum.Player)
            {
                int economyid = PlayerEconomy.PropIdToEconomyId(ObjId);
                if (economyid != -1)
                {
                   return UICommon.GetPlayerEconomyPathByEconomy((EconomyEnum)economyid);
                }
                switch (ObjId)
                {
                    case (int)DictPropEnum.Exp:
                        ans = "shuhui_img_jinyan";
                        break;
                    case (int)DictPropEnum.Power:
                        ans = "pu_img_tili";
                        break;
                }
            }

            return ans;
        }
        //################通用顶部体力信息
        public static TopBar CreatTopBar(List<TopBar.TopType> types, UIWidget parent, float dis = 20f, TopBar.ShowType s = TopBar.ShowType.NORMAL)
        {
            // Init receives the types, spacing and show type before the bar is attached with auto
            // depth.
            GameObject topBar = UITools.CreatObj("UI/Part/UITopBar/TopBar");
            TopBar b = topBar.GetComponent<TopBar>();
            b.Init(types, dis, s);
            UITools.AddChildAutoDepth(topBar, parent);
            return b;
        }


        //################通用资源条
        /// <summary>
        /// 经济道具
        /// </summary>
        public static string GetEcomPath(Item it)
        {
            // This is a separate economy-to-sprite table. Exp and Power map to different sprites
            // here than in GetPlayerEconomyPathByEconomy, and GuildMoney has a sprite here but
            // none there.
            string ans = string.Empty;

            switch (PlayerEconomy.PropIdToEconomyId(it.ObjId))
            {
                case (int)EconomyEnum.Exp:
                    ans = "jingyan";
                    break;
                case (int)EconomyEnum.Gold:
                    ans = "pu_img_tongqian";
                    break;
                case (int)EconomyEnum.Ruby:
                    ans = "pu_img_yuanbao";
                    break;
                case (int)EconomyEnum.PVPPoint:
                    ans = "shangdain_img_riuyushi_1";
                    break;
                case (int)EconomyEnum.Power:
                    ans = "zhenfa_img_zhenfadian_1";
                    break;
                case (int)EconomyEnum.GuildMoney:
                    ans = "banghui_img_xinzeng_32";
                    break;
                case (int)EconomyEnum.TiantiCoin:
                	ans = "icon_jiaozi02" ;
                    break;
                default:
                    break;
            }

            return ans;
        }

        public static string GetEconomySprName(int objId)
        {
            string ans = string.Empty;
            // The prop id is converted and cast straight to EconomyEnum. Ids without a matching
            // case in the overload below return empty.
            EconomyEnum economyType = (EconomyEnum)PlayerEconomy.PropIdToEconomyId(objId);
            ans = GetEconomySprName(economyType);

            return ans;
        }

        public static string GetEconomySprName(EconomyEnum economyType)
        {
            string ans = string.Empty;
            // Of the three economy tables this one covers the most economies, adding
            // BreakThroughMoney, EquipShopFragment and Vote. JunGong is mapped to empty.
            switch (economyType)
            {
                case EconomyEnum.Ruby:
                    ans = "pu_img_yuanbao";
                    break;
                case EconomyEnum.Gold:
                    ans = "pu_img_tongqian";
                    break;
                case EconomyEnum.PVPPoint:
                    ans = "shangdain_img_riuyushi_1";
                    break;
                case EconomyEnum.BreakThroughMoney:
                    ans = "shangdain_img_ruyi_1";
                    break;
                case EconomyEnum.JunGong:
                    ans = string.Empty;
                    break;
                case EconomyEnum.Exp:
                    ans = "shuhui_img_jinyan";
                    break;
                case EconomyEnum.EquipShopFragment:
                    ans = "shangdain_img_lingshisuipian_1";
                    break;
                case EconomyEnum.GuildMoney:
                    ans = "shangdain_img_bangpai_1";
                    break;
                case EconomyEnum.Vote:
                    ans = "pu_img_xuanpiao_1";
                    break;
                case EconomyEnum.TiantiCoin:
                ans = "icon_jiaozi02" ;
                    break;
                default:
                    break;
            }

            return ans;
        }


        public static NorGetEcomCell CreatEcomCell(Item it)
        {
            // Unlike the other Creat* helpers, the cell is not parented here, so the caller must
            // attach it. The icon comes from GetEcomPath and the text is the item's Num.
            NorGetEcomCell ans = UITools.CreatObj("UI/UICom/NorGetEcomCell").GetComponent<NorGetEcomCell>();
            string icon = UICommon.GetEcomPath(it);
            string value = it.Num.ToString();
            ans.Init(icon, value);
            return ans;
        }
        public static string GetLineStageSpByStage(ServerLine.LineState linestage)
        {
            string ans = string.Empty;
            // Switches on the int values of the LineState members, and unlisted states give empty.
            switch ((int)linestage)
            {
                case (int)ServerLine.LineState.FREE:
                    ans = "ditu_img_xishao_02";
                    break;
                case (int)ServerLine.LineState.BUSY:
                    ans = "ditu_img_changtong_02";
                    break;
                case (int)ServerLine.LineState.FULL:
                    ans = "ditu_img_fanmang_02";
                    break;
                case (int)ServerLine.LineState.OVERFLOW:
                    ans = "ditu_img_baoman_02";
                    break;
                default:
                    break;
            }

            return ans;
        }


        public static UIDoubleRewardsTip CreatDoubleRewardTip(ShowDoubleRewardsType type,UIWidget parent)
        {
            GameObject o = UITools.CreatObj("UI/UICom/UIDoubleRewardsTip");
            UIDoubleRewardsTip uitip = o.GetComponent<UIDoubleRewardsTip>();
            // The tip is attached and set up only when the prefab carries the component. Otherwise
            // an error is logged and null is returned, so callers must check the result.
            if (uitip!=null)
            {
                UITools.AddChildAutoDepth(o, parent);
                uitip.SetTipInfo(type);
            }
            else
            {
                LogFact.Inst().LogError(string.Format("UIDoubleRewardsTip is null"));
            }
            return uitip;
        }



        //技能图标
        public static string GetSkillIcon(string skillIconName)
        {
            string iconName = skillIconName;

            // A numeric skill icon name is converted to an int and back before the prefix is
            // added.
            if (Convert.IsNumber(skillIconName))
            {
                iconName = Convert.ToInt(skillIconName).ToString();
            }
            return "skill_icon_" + iconName;
        }
        public static string GetSkillIcon(int skillId)
        {
            // An unknown skill id gives empty.
            var data = Skill.GetModel(skillId);
            if (data == null)
                return string.Empty;
            return GetSkillIcon(data.iconName);
        }
        public static string GetSkillKindDecs(SkillKindEnum kind)
        {
            string ans = string.Empty;
            switch (kind)
            {
                // Unkown, and any kind without a case, returns empty. Each other kind reads its
                // own key from the "skill" text section.
                case SkillKindEnum.Unkown:
                    ans = string.Empty;
                    break;
                case SkillKindEnum.Attack:
                    ans = LanguageManager.Instance.GetText("skill", "attact");
                    break;
                case SkillKindEnum.ActiveSkill:
                    ans = LanguageManager.Instance.GetText("skill", "activeSkill");
                    break;
                case SkillKindEnum.TerminateSkill:
                    ans = LanguageManager.Instance.GetText("skill", "terminateSkill");
                    break;
                case SkillKindEnum.PassiveSkill:
                    ans = LanguageManager.Instance.GetText("skill", "passiveSkill");
                    break;

            }
            return ans;
        }
        public static string GetXueIcon(int xueId)
        {
            return "xue_icon_" + xueId;
        }

        public static string GetQualityBg(int quality)
        {
            string color = GetQualityColor(quality);
            return "pu_img_pz_" + color + "di";
        }
        public static string GetQualityFrame(int quality)
        {
            string color = GetQualityColor(quality);
            return "pu_img_pz_" + color;
        }
        public static string GetQualityColor(int quality)
        {
            // A missing quality logs an error and falls back to "bai", so the Bg and Frame names
            // built from it still have a colour key.
            var data = DictDataManager.Instance.dictQuality.GetModel(quality);
            if (data == null)
            {
                LogFact.Inst().LogError("No This Quality:" + quality);
                return "bai";
            }
            return data.color;
        }
        public static string GetGoodsQuaColor(int goodsQua)
        {
            // Returns colorString, the hex used in text tags, rather than the color key. Unlike
            // GetQualityColor, the model is used without a null check, so goodsQua must exist.
            var data = DictDataManager.Instance.dictQuality.GetModel(goodsQua);

            return data.colorString;
        }

        public static string GetFubenChapterName(int nameId)
        {
            string tex = "FubenName/fuben_txt_zhuxianzhangjieming_" + nameId;
            return tex;
        }
        public static string GetFubenChapterReel(int reelId)
        {
            string tex = "fuben1_img_juanzhou_" + reelId;
            return tex;
        }
        public static string GetFubenChapterReelEffect(int reelId)
        {
            string ans = string.Empty;
            // Reel ids 1–5 select an effect name, and any other id gives empty.
            switch (reelId)
            {
                case 1:
                    ans = "juanzhou_blue_tj";
                    break;
                case 2:
                    ans = "juanzhou_green_tj";
                    break;
                case 3:
                    ans = "juanzhou_zi_tj";
                    break;
                case 4:
                    ans = "juanzhou_sand_tj";
                    break;
                case 5:
                    ans = "juanzhou_pink_tj";
                    break;
                default:
                    break;
            }
            return ans;
        }
        public static string GetFubenChapterBg(int backgroundId)
        {
            return "FubenCover/fuben_img_peitu_" + backgroundId;
        }

        public static string GetFubenType(FubenChapterEnum type)
        {
            string ans = string.Empty;
            // Only NORMAL, ELITER and TEAM have text; other chapter types give empty.
            switch (type)
            {
                case FubenChapterEnum.NORMAL:
                    ans = LanguageManager.Instance.GetText("fuben", "norfuben");
                    break;
                case FubenChapterEnum.ELITER:
                    ans = LanguageManager.Instance.GetText("fuben", "elitfuben");
                    break;
                case FubenChapterEnum.TEAM:
                    ans = LanguageManager.Instance.GetText("fuben", "teamfuben");
                    break;

            }
            return ans;
        }
        public static string TimeDescFormat(int second)
        {
            string descStr = string.Empty;
            int secondTemp = second;
            // Peels off days, hours, minutes and seconds in turn and appends only the non-zero
            // units. Example: 90,061 s is 1 day (86,400) + 1 hour (3,600) + 1 minute (60) + 1
            // second. Zero or negative input gives an empty string because no unit is positive.
            int dayTemp = secondTemp / UICommon.DAY_SECOND;
            secondTemp = secondTemp - dayTemp * UICommon.DAY_SECOND;
            if (dayTemp > 0)
            {
                descStr += dayTemp.ToString();
                descStr += LanguageManager.Instance.GetText_Time("day");
            }
            int hourTemp = secondTemp / UICommon.HOUR_SECOND;
            secondTemp = secondTemp - hourTemp * UICommon.HOUR_SECOND;
            if (hourTemp > 0)
            {
                descStr += hourTemp.ToString();
                descStr += LanguageManager.Instance.GetText_Time("hour1");
            }
            int minuteTemp = secondTemp / UICommon.MINUTE_SECOND;
            secondTemp = secondTemp - minuteTemp * UICommon.MINUTE_SECOND;
            if (minuteTemp > 0)
            {
                descStr += minuteTemp.ToString();
                // The minute label depends on what follows it: "minute1" when no seconds remain,
                // "minute" when seconds are appended after it. So 120 s uses minute1 and 125 s
                // uses minute.
                string textTemp = secondTemp <= 0 ? "minute1" : "minute";
                descStr += LanguageManager.Instance.GetText_Time(textTemp);
            }
            if (secondTemp > 0)
            {
                descStr += secondTemp.ToString();
                descStr += LanguageManager.Instance.GetText_Time("second");
            }
            return descStr;
        }
        /// <summary>
        /// 第一单位
        /// </summary>
        public static string ShortTimeFormat(int second)
        {
            string descStr = string.Empty;
            int secondTemp = second;
            // Returns only the largest non-zero unit, truncated: 7,199 s gives 1 hour and 86,399 s
            // gives 23 hours. Minutes always use "minute1" because nothing follows them. Zero or
            // negative input returns empty.
            int dayTemp = secondTemp / UICommon.DAY_SECOND;
            secondTemp = secondTemp - dayTemp * UICommon.DAY_SECOND;
            if (dayTemp > 0)
            {
                descStr += dayTemp.ToString();
                descStr += LanguageManager.Instance.GetText_Time("day");
                return descStr;
            }
            int hourTemp = secondTemp / UICommon.HOUR_SECOND;
            secondTemp = secondTemp - hourTemp * UICommon.HOUR_SECOND;
            if (hourTemp > 0)
            {
                descStr += hourTemp.ToString();
                descStr += LanguageManager.Instance.GetText_Time("hour1");
                return descStr;
            }
            int minuteTemp = secondTemp / UICommon.MINUTE_SECOND;
            secondTemp = secondTemp - minuteTemp * UICommon.MINUTE_SECOND;
            if (minuteTemp > 0)
            {
                descStr += minuteTemp.ToString();
                descStr += LanguageManager.Instance.GetText_Time("minute1");
                return descStr;
            }
            if (secondTemp > 0)
            {
                descStr += secondTemp.ToString();
                descStr += LanguageManager.Instance.GetText_Time("second");
                return descStr;
            }
            return descStr;
        }
        public static string DivisionTimeDescFormat(int second,string division =":")
        {
            string descStr = string.Empty;
            int secondTemp = second;
            // Hours are not wrapped into days, so 90,061 s gives "25:01:01". D2 pads each field to
            // at least two digits, so 100 hours prints as "100".
            int hourTemp = secondTemp / UICommon.HOUR_SECOND;
            secondTemp = secondTemp - hourTemp * UICommon.HOUR_SECOND;
            int minuteTemp = secondTemp / UICommon.MINUTE_SECOND;
            secondTemp = secondTemp - minuteTemp * UICommon.MINUTE_SECOND;

            descStr = string.Format("{0:D2}{1}{2:D2}{3}{4:D2}", hourTemp, division, minuteTemp, division, secondTemp);

            return descStr;
        }
        public static string DivisionTimeDescFormat_Minute(int second, string division = ":")
        {
            string descStr = string.Empty;
            int secondTemp = second;
            // Minutes are neither padded nor capped: 3,725 s gives "62:05". Seconds always have
            // two digits.
            int minuteTemp = secondTemp / UICommon.MINUTE_SECOND;
            secondTemp = secondTemp - minuteTemp * UICommon.MINUTE_SECOND;
            descStr = string.Format("{0}{1}{2:D2}", minuteTemp, division, secondTemp);

            return descStr;
        }
        public static string DivisionTimeDescFormat_Minute1(int second, string division = ":")
        {
            string descStr = string.Empty;
            int secondTemp = second;
            // Uses the same split as DivisionTimeDescFormat_Minute, but pads minutes to two
            // digits: 65 s gives "01:05".
            int minuteTemp = secondTemp / UICommon.MINUTE_SECOND;
            secondTemp = secondTemp - minuteTemp * UICommon.MINUTE_SECOND;
            descStr = string.Format("{0:D2}{1}{2:D2}", minuteTemp, division, secondTemp);

            return descStr;
        }

        public static string TimeBeforeDescFormat(long second)
        {
            string descStr = string.Empty;
            long secondTemp = second;
            // Reports elapsed time by its largest non-zero unit with an "Ago" label, counting a
            // month as 30 days. Example: 277,200 s (3 days 5 hours) gives "3" plus the dayAgo
            // text. Anything under a minute that is not negative gives justNow; a negative input
            // returns empty.
            int monthTemp = (int)(secondTemp / UICommon.MONTH_SECOND);
            secondTemp = secondTemp - monthTemp * UICommon.MONTH_SECOND;
            if (monthTemp > 0)
            {
                descStr += monthTemp.ToString();
                descStr += LanguageManager.Instance.GetText_Time("monthAgo");
                return descStr;
            }
            int dayTemp = (int)(secondTemp / UICommon.DAY_SECOND);
            secondTemp = secondTemp - dayTemp * UICommon.DAY_SECOND;
            if (dayTemp > 0)
            {
                descStr += dayTemp.ToString();
                descStr += LanguageManager.Instance.GetText_Time("dayAgo");
                return descStr;
            }
            int hourTemp = (int)(secondTemp / UICommon.HOUR_SECOND);
            secondTemp = secondTemp - hourTemp * UICommon.HOUR_SECOND;
            if (hourTemp > 0)
            {
                descStr += hourTemp.ToString();
                descStr += LanguageManager.Instance.GetText_Time("hourAgo");
                return descStr;
            }
            int minuteTemp = (int)(secondTemp / UICommon.MINUTE_SECOND);
            secondTemp = secondTemp - minuteTemp * UICommon.MINUTE_SECOND;
            if (minuteTemp > 0)
            {
                descStr += minuteTemp.ToString();
                descStr += LanguageManager.Instance.GetText_Time("minuteAgo");
                return descStr;
            }
            if (secondTemp >= 0)
            {
                descStr = LanguageManager.Instance.GetText_Time("justNow");
                return descStr;
            }
            return descStr;
        }

        public static string GetItemName(Reward reward)
        {
            string ans = string.Empty;
            // A player-class reward is an economy, named through its prop entry. A goods reward
            // uses goodsName, read without a null check. Any other class gives empty.
            if (reward.ClassId == (int)DictClassEnum.Player)
            {
                ans = UICommon.GetEconomyName((EconomyEnum)PlayerEconomy.PropIdToEconomyId(reward.ObjId));
            }
            else if (reward.ClassId == (int)DictClassEnum.Goods)
            {
                ans = Goods.GetGoodsModel(reward.ObjId).goodsName;
            }
            return ans;
        }
        public static string GetEconomyName(EconomyEnum economyType)
        {
            string ans = string.Empty;
            // Goes from economy to prop id to prop model; a missing prop gives empty.
            int propId = PlayerEconomy.EconomyidToPropid(economyType);
            DictProp.Model prop = DictDataManager.Instance.dictProp.GetModel(propId);
            if (prop != null)
            {
                ans = prop.name;
            }
            return ans;
        }

        public static string GetItemNameAndColor(Reward reward)
        {
            string ans = string.Empty;
            if (reward.ClassId == (int)DictClassEnum.Player)
            {
                // Only Gold, Ruby and Exp get text for player rewards, with no colour tag; other
                // economies give empty. Goods are wrapped in a tag built from the quality's
                // colorString, e.g. "[" + colorString + "]" + name + "[-]".
                switch ((EconomyEnum)PlayerEconomy.PropIdToEconomyId(reward.ObjId))
                {
                    case EconomyEnum.Gold:
                        ans = LanguageManager.Instance.GetText("common", "gold");
                        break;
                    case EconomyEnum.Ruby:
                        ans = LanguageManager.Instance.GetText("common", "ruby");
                        break;
                    case EconomyEnum.Exp:
                        ans = LanguageManager.Instance.GetText("common", "exp");
                        break;
                    default:
                        break;
                }
            }
            else if (reward.ClassId == (int)DictClassEnum.Goods)
            {
                string qua = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(reward.ObjId).goodsQualityId);

                ans = "[" + qua + "]" + Goods.GetGoodsModel(reward.ObjId).goodsName + "[-]";
            }
            return ans;
        }

        public static string GetRankThreeSprite(int rank)
        {
            // Only ranks 1–3 have sprites. Ranks above 3 return early, and 0 or negative ranks
            // fall through to empty.
            string ans = string.Empty;
            if (rank > 3)
                return ans;
            switch (rank)
            {
                case 1:
                    ans = "Bjiesuan_img_1";
                    break;
                case 2:
                    ans = "Bjiesuan_img_2";
                    break;
                case 3:
                    ans = "Bjiesuan_img_3";
                    break;
                default:
                    break;
            }
            return ans;

        }

        /// <summary>
        /// Merges rewards that IsSame treats as equal, keeping the order of first occurrence.
        /// Assigning rw.Num on a foreach variable compiles only for a class, so the merge adds into
        /// the caller's first object of each kind, and the result holds the input objects, not
        /// copies. Example: [gold 10, sword 1, gold 5] gives [gold 15, sword 1], and the first gold
        /// object in its now has Num 15. Each item is compared with every entry merged so far.
        /// </summary>
        public static List<Reward> GetTotleRewards(List<Reward> its)
        {
            List<Reward> rewards = new List<Reward>();
            foreach (var item in its)
            {
                bool isAlereadyAdd = false;
                foreach (var rw in rewards)
                {
                    if (rw.IsSame(item))
                    {
                        rw.Num += item.Num;
                        isAlereadyAdd = true;
                        break;
                    }
                }
                if (!isAlereadyAdd)
                {
                    rewards.Add(item);
                }
            }

            return rewards;
        }
        /// <summary>
        /// Performs the same merge as GetTotleRewards, but drops player-class items (economies)
        /// before merging.
        /// </summary>
        public static List<Item> GetTotleItems(List<Item> its)
        {
            List<Item> rewards = new List<Item>();
            foreach (var item in its)
            {
                if (item.ClassId == (int)DictClassEnum.Player)
                    continue;
                bool isAlereadyAdd = false;
                foreach (var rw in rewards)
                {
                    if (rw.IsSame(item))
                    {
                        rw.Num += item.Num;
                        isAlereadyAdd = true;
                        break;
                    }
                }
                if (!isAlereadyAdd)
                {
                    rewards.Add(item);
                }
            }

            return rewards;
        }

        public static string GetTitleSpriteName(int id)
        {
            // Ids 1–97 all give the same sprite across the two ranges. 0, negative ids and ids
            // above 97 give null rather than empty.
            if (id<= 50 && id >0)
            {
                return "junjie_img_junjie_1";
            }
            else if (id > 50 && id <= 97)
            {
                return "junjie_img_junjie_1";
            }
            else
            {
                return null;
            }

        }
        public static string GetCountryTitleSpriteName(DictCountryTitleEnum countryTitle)
        {
            // The six listed titles share one sprite. Any other title, including NONE, gives null.
            switch(countryTitle)
            {
                case DictCountryTitleEnum.JINWANG:
                    return "junjie_img_junjie_2";
                case DictCountryTitleEnum.QIWANG:
                    return "junjie_img_junjie_2";
                case DictCountryTitleEnum.TAIBAO:
                    return "junjie_img_junjie_2";
                case DictCountryTitleEnum.TAIFU:
                    return "junjie_img_junjie_2";
                case DictCountryTitleEnum.TAISHI:
                    return "junjie_img_junjie_2";
                case DictCountryTitleEnum.TAIWEI:
                    return "junjie_img_junjie_2";
                default:
                    return null;
            }
        }
        public static string GetSceneTitleSpriteName(int titleId, bool isShowTitle, DictCountryTitleEnum countryTitle)
        {
            // A country title takes precedence over the ordinary title; isShowTitle matters only
            // when countryTitle is NONE.
            if(countryTitle != DictCountryTitleEnum.NONE)
            {
                return GetCountryTitleSpriteName(countryTitle);
            }
            else if(isShowTitle)
            {
                return GetTitleSpriteName(titleId);
            }
            else
            {
                return null;
            }
        }
        public static string GetCapitalCountSp(int count)
        {
            // Builds a digit string in which a count of 10 or more is written as the tens value
            // followed by "0", then the units digit if it is not 0. Examples: 7 gives "7", 10
            // gives "0", 15 gives "05", 20 gives "20", 25 gives "205", 123 gives "1203". Counts of
            // -10 or below match no branch and return empty.
            string ans = string.Empty;
            int tenCount = count / 10;
            if (tenCount == 0)
            {
                ans = string.Empty + count;
                return ans;
            }
            if (tenCount == 1)
            {
                string c= count%10 != 0 ? (string.Empty + (count %10)) : string.Empty;
                ans = "0" + c;
                return ans;
            }
            if (tenCount > 1)
            {
                string c = count % 10 != 0 ? (string.Empty + (count % 10 )) : string.Empty;
                ans = tenCount + "0" + c;
                return ans;
            }

            return ans;
        }

        public static string GetCaptialCountString(int count)
        {
            // The _HG language type gets plain digits; other languages get localized numerals from
            // GetCaptialTenToOne. Examples: 7 gives word 7; 15 gives word 10 + word 5; 20 gives
            // word 2 + word 10 (a units digit of 0 adds nothing); 35 gives word 3 + word 10 + word
            // 5. From 110 up the tens value exceeds 10, and GetCaptialTenToOne returns empty for
            // that part.
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
            {
                return count.ToString();
            }
            string ans = string.Empty;
            int tenCount = count / 10;
            if (tenCount == 0)
            {
                ans = GetCaptialTenToOne(count);
                return ans;
            }
            if (tenCount == 1)
            {
                ans = GetCaptialTenToOne(10) + GetCaptialTenToOne(count % 10);
                return ans;
            }
            if (tenCount > 1)
            {
                ans = GetCaptialTenToOne(tenCount) + GetCaptialTenToOne(10) + GetCaptialTenToOne(count % 10);
                return ans;
            }

            return ans;
        }

        public static string GetCaptialTenToOne(int count)
        {
            string ans = string.Empty;
            // Only 0–10 are mapped. 1–10 read the same-named key from "CommonCaptialTen"; 0 and
            // every other value give empty.
            switch (count)
            {
                case 0:
                    ans = string.Empty;
                    break;
                case 1:
                    ans = LanguageManager.Instance.GetText("CommonCaptialTen", "1");
                    break;
                case 2:
                    ans = LanguageManager.Instance.GetText("CommonCaptialTen", "2");
                    break;
                case 3:
                    ans = LanguageManager.Instance.GetText("CommonCaptialTen", "3");
                    break;
                case 4:
                    ans = LanguageManager.Instance.GetText("CommonCaptialTen", "4");
                    break;
                case 5:
                    ans = LanguageManager.Instance.GetText("CommonCaptialTen", "5");
                    break;
                case 6:
                    ans = LanguageManager.Instance.GetText("CommonCaptialTen", "6");
                    break;
                case 7:
                    ans = LanguageManager.Instance.GetText("CommonCaptialTen", "7");
                    break;
                case 8:
                    ans = LanguageManager.Instance.GetText("CommonCaptialTen", "8");
                    break;
                case 9:
                    ans = LanguageManager.Instance.GetText("CommonCaptialTen", "9");
                    break;
                case 10:
                    ans = LanguageManager.Instance.GetText("CommonCaptialTen", "10");
                    break;

                default:
                    break;
            }
            return ans;
        }
        public static string GetGangIconName(DictGangEnum gang)
        {
            // Both gang helpers look up the model by the enum's int value and build their names
            // from resKey. An unknown gang gives empty.
            var gangModel = DictDataManager.Instance.dictGang.GetModel((int)gang);
            if (gangModel != null)
            {
                return "gang_icon_" + gangModel.resKey;
            }
            return string.Empty;
        }
        public static string GetGangTextName(DictGangEnum gang)
        {
            var gangModel = DictDataManager.Instance.dictGang.GetModel((int)gang);
            if (gangModel != null)
            {
                return "gang_text_" + gangModel.resKey;
            }
            return string.Empty;

        }

        /// <summary>
        /// 随机Tips
        /// </summary>
        public static string GetRandLoadingTips()
        {
            // Draws an int in [0, count), since Random.Range excludes the maximum for ints. That
            // int is used as a dictionary key, not a position, so it finds a tip only when the ids
            // include that number. On a miss the method returns the first value the dictionary
            // enumerates. An empty table gives empty: Range(0, 0) returns 0, and the fallback loop
            // has nothing to return.
            int count = DictDataManager.Instance.dictLoadingTips.Dict.Count;
            int queue = UnityEngine.Random.Range(0, count);
            DictLoadingTips.Model model = DictDataManager.Instance.dictLoadingTips.GetModel(queue);
            if(model!= null)
            {
                return model.content;
            }

            foreach (var temp in DictDataManager.Instance.dictLoadingTips.Dict.Values)
            {
                return temp.content;
            }
            return string.Empty;
        }


        /// <summary>
        /// 心诀图标
        /// </summary>
        public static string GetXinJueIcon(int xinJueId)
        {
            // An unknown id gives empty. iconName is filled only when icon is numeric; a
            // non-numeric icon leaves it empty, and the result is the bare prefix.
            DictXinjue.Model xm = XinJue.GetModel(xinJueId);
            string iconName = string.Empty;
            if (xm == null)
            {
                return string.Empty;
            }

            if (Convert.IsNumber(xm.icon))
            {
                iconName = Convert.ToInt(xm.icon).ToString();
            }
            string icon = "skill_icon_xinjue_" + iconName;

            return icon;
        }

        public static string ClampNumToFour(long power)
        {
            // Three bands. Below 100,000 the number is shown as is, negatives included. From
            // 100,000 to 9,999,999,999 it is divided by 10,000 and truncated, with the tenThousand
            // word (123,456 gives "12"). From 10,000,000,000 up it is divided by 100,000,000, with
            // the billion word (25,000,000,000 gives "250").
            long bigNum = 0;
            if (power >= 100000 && power <= 9999999999)
            {
                bigNum = power / 10000;
                return bigNum.ToString() + LanguageManager.Instance.GetText("common", "tenThousand");
            }
            else if (power < 100000)
            {
                bigNum = power;
                return bigNum.ToString();
            }
            else if (power >= 10000000000)
            {
                bigNum = power / 100000000;
                return bigNum.ToString() + LanguageManager.Instance.GetText("common", "billion");
            }
            return string.Empty;
        }

    }
}
