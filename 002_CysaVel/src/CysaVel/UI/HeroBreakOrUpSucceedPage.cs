/*
 * Shows the result screen after a hero's breakthrough, star-up, branch star or heart-book upgrade,
 * comparing the hero before and after. Init rebuilds a "before" hero from the upgraded one, fills
 * both icons and names, builds a fight-power row plus one row per displayed attribute, fills the
 * type-specific reward area, then hides every animated element and raises an input lock. Calling
 * AfterLinesShowed starts InnerContentAnim, which reveals the title effect, attribute lines, grid
 * rows, reward area and continue prompt on a fixed timeline. The timeline ends in AllEnd, which
 * drops the lock and sets PageIsDone. m_Type and m_aftHero must be set before ResetBottomLine and
 * the fill methods run, because all of them read these two fields.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;


namespace CysaVel.UI
{
    public class HeroBreakOrUpSucceedPage : UIPage
    {
        //突破成功上线贴图需要
        public GameObject m_TitleEffect;
        //需要属性显示
        public UIGrid m_AttGrid;
        public UILabel m_ClickToContinueLb;
        public GameObject m_HeroEffect;
        //需要属性显示
        public UILabel m_beHeroName;
        public UILabel m_NowHeroName;
        public UIWidget m_BeforeHeroIcon;
        public UIWidget m_AfterHeroIcon;
        public GameObject m_UpEffect;
       
        /// <summary>
        /// Hidden in Init and all switched on together in InnerContentAnim, 0.55s after the
        /// animation starts.
        /// </summary>
        public UISprite[] m_AttLines;
        //突破需要显示A区域，升星需要显示B区域
        public GameObject m_BreakActive;
        public GameObject m_StarUpActive;

        #region 突破
        public UILabel m_BreakLb;
      
        #endregion

        #region 升星
       
        public UILabel m_StarUpLb;
        public UILabel m_AngerStrengLb;
        public UILabel m_AngerPointLb;
        public UIWidget m_GiftWg;
        #endregion


        /// <summary>
        /// Slots filled by InitBreakActiveInfo: list entry i goes to m_XueWg[i] and m_XueNameLb[i],
        /// and entries past m_XueWg.Length are dropped. m_XueNameLb must be at least as long as
        /// m_XueWg, because only m_XueWg's length bounds the index.
        /// </summary>
        public UIWidget[] m_XueWg;
        public UILabel[] m_XueNameLb;

        /// <summary>
        /// Active from the end of Init until AllEnd, covering the whole reveal animation.
        /// </summary>
        public UIWidget m_Lock;

        /// <summary>
        /// Its TweenPosition is retargeted by ResetBottomLine when the upgrade unlocks no extra
        /// content.
        /// </summary>
        public UISprite m_BottomLine;
        public GameObject m_ClickObj;

        /// <summary>
        /// Unkown falls into every default branch: the before hero is the same object as the after
        /// hero, no title effect is created and no reward area is filled.
        /// </summary>
        public enum ShowType
        {
            Unkown = -1,
            Break = 0,
            UpStar = 1,
            BranchStar = 2,
            heartBook = 3,
        }

        private ShowType m_Type;
        /// <summary>
        /// m_befHero is a generated copy of the hero at the previous quality or star, used only for
        /// the left-hand icon and name.
        /// </summary>
        Hero m_befHero;
        Hero m_aftHero;
        /// <summary>
        /// Used only for the heartBook type, to look up the XinJue whose new level is shown.
        /// </summary>
        int m_heartbookId;
        public UILabel m_heartbooklb;
        /// <summary>
        /// PageIsDone stays false until AllEnd runs at the end of InnerContentAnim.
        /// </summary>
        protected override void DoOpen()
        {
            base.DoOpen();
            PageIsDone = false;

        }

        /// <summary>
        /// atts must hold an entry for every attribute that UICommon.GetHeroBreakAndStarShowAtr
        /// returns for this hero's attack type, otherwise the dictionary indexer in InitAttList
        /// throws. basePower is the fight power before the upgrade and becomes the "before" value
        /// of the first row.
        /// </summary>
        public void Init(Dictionary<AttributeEnum, Attribute> atts, int basePower, Hero hero, ShowType type, int heartbookid=0)
        {
            m_aftHero = hero;
            m_Type = type;
            m_heartbookId = heartbookid;
            // Runs right after m_Type and m_aftHero are assigned, because it reads both.
            ResetBottomLine();
            // Example: a Break on a hero now at Quality 5 builds the before hero at Quality 4, and
            // an UpStar at Star 3 builds it at Star 2. BranchStar and heartBook keep the same
            // star, so both sides show the same star and quality.
            switch (m_Type)
            {
                case ShowType.Break:
                    m_befHero = HeroManager.Instance.GenerateHeroForQuality(hero, hero.Quality - 1,true);
                    break;
                case ShowType.UpStar:
                    m_befHero = HeroManager.Instance.GenerateHeroForStar(hero, hero.Star - 1, true);
                    break;
                case ShowType.BranchStar:
                    m_befHero = HeroManager.Instance.GenerateHeroForStar(hero, hero.Star, true);
                    break;
                case ShowType.heartBook:
                    m_befHero = HeroManager.Instance.GenerateHeroForStar(hero, hero.Star, true);
                    break;
                default:
                    m_befHero = hero;
                    break;
            }

            m_ClickToContinueLb.text = LanguageManager.Instance.GetText("common", "clickToContinue");

            // The effect is created under m_TitleEffect, which is then hidden a few lines below
            // until InnerContentAnim turns it on.
            InitTitleEffect();

            HeroIcon beHero = IconFact.CreateHeroIcon(m_befHero);
            UITools.AddChildAutoDepth(beHero.gameObject, m_BeforeHeroIcon);
            beHero.ShowInnerStar = true;
            // For heartBook these two names are overwritten later by InitHeartBook, which
            // InitActiveGameObject calls.
            m_beHeroName.text = UICommon.GetHeroNameByStarAndQua(m_befHero);
            HeroIcon nowHero = IconFact.CreateHeroIcon(m_aftHero);
            UITools.AddChildAutoDepth(nowHero.gameObject, m_AfterHeroIcon);
            nowHero.ShowInnerStar = true;
            m_NowHeroName.text = UICommon.GetHeroNameByStarAndQua(m_aftHero);

            InitAttList(atts, basePower);

            // Hides everything that InnerContentAnim reveals later, so the page opens showing only
            // the two heroes.
            m_HeroEffect.gameObject.SetActive(false);

            m_ClickObj.gameObject.SetActive(false);
            m_BreakActive.SetActive(false);
            m_StarUpActive.SetActive(false);

            m_TitleEffect.SetActive(false);

            for (int i = 0; i < m_AttLines.Length; i++)
            {
                m_AttLines[i].gameObject.SetActive(false);
            }

          
            // Input stays locked from here until the animation ends. AllEnd sets PageIsDone
            // and turns the lock off.
            m_Lock.gameObject.SetActive(true);      //动画期间锁操作

            // Fills the reward area while m_BreakActive and m_StarUpActive are inactive.
            // ShowActiveGameObject makes the filled area visible later.
            InitActiveGameObject();
        }

        /// <summary>
        /// Builds the comparison rows. The first row is fight power, going from fightPower to
        /// m_aftHero.FightPower.BaseValue, and then comes one row per displayed attribute. Every
        /// row starts inactive, and OnAttCellShow activates them in child order, so the power row
        /// appears first.
        /// </summary>
        void InitAttList(Dictionary<AttributeEnum, Attribute> atts, int fightPower)
        {
            string power = fightPower.ToString();
            string powerafter = m_aftHero.FightPower.BaseValue.ToString();
            string text = LanguageManager.Instance.GetText("zhenRong", "fight");
            GameObject fighting = UITools.CreatObj("UI/Pages/ZhenRong/HeroAttCompItem");
            HeroAttCompItem powObj = fighting.GetComponent<HeroAttCompItem>();
            powObj.Init(text, power, powerafter);
            // Row effects are attached only if this page is registered with UIPageManager under
            // that name.
            UIPage page = UIPageManager.Instance.GetPage("ZhenRong/HeroBreakOrUpSucceedPage");
            if (page)
            {
                powObj.AddEffect(page);
            }
            fighting.SetActive(false);
            UITools.AddChild(fighting, m_AttGrid.gameObject);
            List<AttributeEnum> attrList = UICommon.GetHeroBreakAndStarShowAtr((int)m_aftHero.AttackType);
            foreach (var item in attrList)
            {
                string before = atts[item].ValueString;
                // The after value is the summed attribute cast to int, so a value of 1234.7 shows
                // as "1234", while the before text comes from the caller's ValueString.
                string after = ((int)m_aftHero.GetSumAttribute(item).Value).ToString();
                string name = m_aftHero.GetSumAttribute(item).Text;
                GameObject obj = UITools.CreatObj("UI/Pages/ZhenRong/HeroAttCompItem");
                HeroAttCompItem comp = obj.GetComponent<HeroAttCompItem>();
                comp.Init(name, before, after);
              
                if (page)
                {
                    comp.AddEffect(page);
                }
                UITools.AddChild(obj, m_AttGrid.gameObject);
                obj.SetActive(false);

                // Each pass adds a TweenAlpha to every child currently in the grid, including rows
                // from earlier passes. The tween fades from 0 to 1 over 0.2s after a 0.3s delay.
                for (int i = 0; i < m_AttGrid.GetChildList().Count; i++)
                {
                    Transform tran = m_AttGrid.GetChild(i);
                    TweenAlpha alpha = tran.gameObject.AddComponent<TweenAlpha>();
                    alpha.delay = 0.3f;
                    alpha.from = 0f;
                    alpha.to = 1f;
                    alpha.duration = 0.2f;
                    alpha.ResetToBeginning();
                }
            }

            // Depth is updated before Reposition, and the grid is enabled so that Reposition lays
            // the rows out.
            UITools.UpdateDepeth(m_AttGrid.gameObject);
            m_AttGrid.enabled = true;
            m_AttGrid.Reposition();
        }

        //初始化标题内的特效
        public void InitTitleEffect()
        {
            // UpStar and BranchStar share one effect prefab. Unkown creates none, so nothing is
            // parented.
            GameObject obj = null;
            switch (m_Type)
            {
                case ShowType.Break:
                    obj = UITools.CreatObj("Effect/UI/mf_tupochenggong");
                    break;
                case ShowType.UpStar:
                    obj = UITools.CreatObj("Effect/UI/mf_shengxingchenggong");
                    break;
                case ShowType.BranchStar:
                    obj = UITools.CreatObj("Effect/UI/mf_shengxingchenggong");
                    break;
                case ShowType.heartBook:
                    obj = UITools.CreatObj("Effect/UI/ui_xinjue_tupochenggong");
                    break;
                default:
                    break;
            }

            if (obj != null)
            {
                UITools.AddChildSafe(obj, m_TitleEffect.gameObject);
                // Depth 10 keeps the title effect above the title widgets.
                UITools.SetDepth(obj, 10);
            }
            
        }

        void InitActiveGameObject()
        {
            // At most one fill method runs. Unkown fills nothing.
            if (m_Type == ShowType.Break)
            {
                InitBreakActiveInfo();
            }
            else if (m_Type == ShowType.UpStar)
            {
                InitStarUpActiveInfo();
            }
            else if (m_Type == ShowType.BranchStar)
            {
                InitBranchStar();
            }
            else if (m_Type == ShowType.heartBook)
            {
                InitHeartBook();
            }
        }
        /// <summary>
        /// Blanks the three star-up labels, because ShowActiveGameObject still shows the star-up
        /// area for BranchStar.
        /// </summary>
        void InitBranchStar()
        {
            m_StarUpLb.text = string.Empty;
            m_AngerStrengLb.text = string.Empty;
            m_AngerPointLb.text = string.Empty;
        }
        /// <summary>
        /// Names show the previous and the new XinJue level. An extra attribute at the new level
        /// takes priority over an extra skill; otherwise a non-zero skill id shows the skill's
        /// icon, name and level-1 description, and with neither present the labels are blanked.
        /// </summary>
        void InitHeartBook()
        {
            XinJue xinjue = XinJueManager.Instance.GetXinJue(m_heartbookId);
            // Example: StarLv 3 gives a before level of "2" followed by the level word, while
            // StarLv 1 gives an empty level, so the before name is only the XinJue name.
            string lv = xinjue.StarLv-1 <= 0 ? string.Empty : (xinjue.StarLv - 1).ToString() + LanguageManager.Instance.GetText("zhenRong", "chong");
            // Both names take their colour from the upgraded hero's Star rather than from the
            // XinJue.
            m_beHeroName.text = "[" + UICommon.GetHeroColorString(m_aftHero.Star) + "]" + xinjue.Model.name + " " + lv + "[-]";
            m_NowHeroName.text = "[" + UICommon.GetHeroColorString(m_aftHero.Star) + "]" + xinjue.Model.name + " " + xinjue.StarLv + LanguageManager.Instance.GetText("zhenRong", "chong") + "[-]";
            int skillId = xinjue.GetExtraSkillId(xinjue.StarLv);
            Attribute attr = xinjue.GetExtraAttribute(xinjue.StarLv);
            if (xinjue != null && attr!=null)
            {

                m_StarUpLb.text = LanguageManager.Instance.GetText("zhenRong", "xinjueActive");
                string text = string.Format(LanguageManager.Instance.GetText("xinJue", "otheratr"), attr.Text, attr.ValueString);
                m_heartbooklb.text = text;
              
                m_AngerStrengLb.text = string.Empty;
                m_AngerPointLb.text = string.Empty;
              
            }
            else
            {
                if (skillId != 0)
                {
                    DictHeroSkill.Model skillModel = Skill.GetModel(skillId);
                    m_StarUpLb.text = LanguageManager.Instance.GetText("zhenRong", "xinjuetitle");
                    SkillIcon icon = IconFact.CreateSkillIcon(skillId);
                    UITools.AddChildAutoDepth(icon.gameObject, m_GiftWg);
                    m_AngerStrengLb.text = skillModel.skillName;
                    int skillLevel = 1;
                    m_AngerPointLb.text = Skill.GetSkillDesc(skillId, skillLevel);
                    GameObject effect = UITools.CreatObj("Effect/UI/mf_xueweijihuo_texiao");
                    if (effect)
                    {
                        UITools.AddChildSafe(effect, m_GiftWg.gameObject);
                    }
                }
                else
                {
                    m_StarUpLb.text = string.Empty;
                    m_AngerStrengLb.text = string.Empty;
                    m_AngerPointLb.text = string.Empty;
                }
            }
        }

        void InitBreakActiveInfo()
        {
            // These are the entries unlocked at the hero's new quality. ResetBottomLine runs the
            // same query to decide the layout.
            List<DictChongXue.Model> xues = Hero.GetXuesForHeroQualityUp(m_aftHero.Id, m_aftHero.Quality);
            if (xues.Count > 0)
            {
                m_BreakLb.text = LanguageManager.Instance.GetText("zhenRong", "chongxueActive");
                for (int i = 0; i < xues.Count; i++)
                {
                    if (i < m_XueWg.Length)
                    {
                        GameObject icon = UITools.CreatObj("UI/Part/UIIcon/XueIcon");
                        // An icon is placed only if its prefab carries a XueIcon component;
                        // otherwise the slot and its name stay as they were.
                        if (icon)
                        {
                            XueIcon xue = icon.GetComponent<XueIcon>();
                            if (xue)
                            {
                                UITools.AddChildAutoDepth(icon, m_XueWg[i]);
                                GameObject effect = UITools.CreatObj("Effect/UI/mf_xueweijihuo_texiao");
                                if (effect)
                                {
                                    UITools.AddChildSafe(effect, m_XueWg[i].gameObject);
                                }
                                xue.InitData(xues[i].id);
                                m_XueNameLb[i].text = xues[i].name;
                            }
                            
                        }
                    }
                }
            }
            else
            {
                m_BreakLb.text = string.Empty;
                for (int i = 0; i < m_XueNameLb.Length; i++)
                {
                    m_BreakLb.text = string.Empty;
                    m_XueNameLb[i].text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Only the first unlocked passive skill is shown, always with its level-1 description.
        /// </summary>
        void InitStarUpActiveInfo()
        {
            List<DictHeroSkill.Model> skills = Hero.GetPassiveSkillsForHeroStarUp(m_aftHero.Id, m_aftHero.Star);
            if (skills.Count > 0)
            {
                m_StarUpLb.text = LanguageManager.Instance.GetText("zhenRong", "aptitudeActive");
                SkillIcon icon = IconFact.CreateSkillIcon(skills[0].id);
                UITools.AddChildAutoDepth(icon.gameObject, m_GiftWg);
                m_AngerStrengLb.text = skills[0].skillName;
                int skillLevel = 1;
                m_AngerPointLb.text = Skill.GetSkillDesc(skills[0].id, skillLevel);
                GameObject effect = UITools.CreatObj("Effect/UI/mf_xueweijihuo_texiao");
                if (effect)
                {
                    UITools.AddChildSafe(effect, m_GiftWg.gameObject);
                }
            }
            else
            {
                m_StarUpLb.text = string.Empty;
                m_AngerStrengLb.text = string.Empty;
                m_AngerPointLb.text = string.Empty;
            }
        }

    

        //属性刷新后
        //1.缓冲0.3s之后开始出现红色属性并且出现特效
        //2.台词与属性基本同时出现。0.3s
        //3.再过一段时间因为箭头在y方向上位移 出现点击继续
        public void AfterLinesShowed()
        {
            StartCoroutine(InnerContentAnim());
        }

        /// <summary>
        /// When the upgrade shows no reward content, the bottom line's tween is retargeted to slide
        /// from 0 to y −150 and the continue prompt is moved to y −213. Break with unlocked
        /// entries, UpStar with a passive skill, and heartBook with an extra attribute or skill
        /// keep the default layout. BranchStar and Unkown are always moved.
        /// </summary>
        public void ResetBottomLine()
        {
            bool needResetBottomLIne = true;

            switch (m_Type)
            {
                case ShowType.Break:
                    List<DictChongXue.Model> xues = Hero.GetXuesForHeroQualityUp(m_aftHero.Id, m_aftHero.Quality);
                    if (xues.Count > 0)
                    {
                        needResetBottomLIne = false;
                    }
                    break;

                case ShowType.UpStar:
                    List<DictHeroSkill.Model> skills = Hero.GetPassiveSkillsForHeroStarUp(m_aftHero.Id, m_aftHero.Star);
                    if (skills.Count > 0)
                    {
                        needResetBottomLIne = false;
                    }
                    break;
                case ShowType.heartBook:
                    XinJue xinjue = XinJueManager.Instance.GetXinJue(m_heartbookId);
                    int skillId = xinjue.GetExtraSkillId(xinjue.StarLv);
                    Attribute attr = xinjue.GetExtraAttribute(xinjue.StarLv);
                    if ((xinjue != null && attr != null) || skillId!=0)
                    {
                        needResetBottomLIne = false;
                    }                  
                    break;
                default:
                    break;
            }
            if (needResetBottomLIne)
            {
               TweenPosition tweenPos = m_BottomLine.GetComponent<TweenPosition>();
                tweenPos.from = Vector3.zero;
                tweenPos.to = new Vector3(0, -150, 0);
                m_ClickObj.transform.localPosition = new Vector3(0, -213, 0);
            }
        }

        /// <summary>
        /// Timeline from start: the title and hero effects appear at 0s, the roll effect at 0.25s,
        /// the attribute lines at 0.55s, row reveals start at 0.85s, the reward area appears at
        /// 1.35s, the continue prompt at 1.55s, and AllEnd runs at 1.75s.
        /// </summary>
        public IEnumerator InnerContentAnim()
        {

      
            m_TitleEffect.SetActive(true);
            m_HeroEffect.gameObject.SetActive(true);
            yield return new WaitForSeconds(0.25f);

            GameObject effect = UITools.CreatEffect("100x100roll_tj", 0);
            UITools.AddChildSafe(effect, m_UpEffect);
            effect.gameObject.SetActive(true);
            yield return new WaitForSeconds(0.3f);

            for (int i = 0; i < m_AttLines.Length; i++)
            {
                m_AttLines[i].gameObject.SetActive(true);
            }
            yield return new WaitForSeconds(0.3f);
            // Resets the shared cursor so that the reveals start from the first grid child.
            index = 0;
            StartCoroutine(OnAttCellShow());
            yield return new WaitForSeconds(0.5f);
            ShowActiveGameObject();
            yield return new WaitForSeconds(0.2f);
            m_ClickObj.gameObject.SetActive(true);
            yield return new WaitForSeconds(0.2f);
            AllEnd();         
        }
        /// <summary>
        /// Cursor shared between InnerContentAnim and the chain of OnAttCellShow coroutines.
        /// </summary>
        int index;
        /// <summary>
        /// Each link waits 0.05s, activates the child at index, and starts the next link if more
        /// children remain, so the grid must hold at least one child; the power row always provides
        /// one. With N rows the last appears at about 0.85 + 0.05N seconds, and this chain runs
        /// apart from InnerContentAnim's own waits.
        /// </summary>
        public IEnumerator OnAttCellShow()
        {
            yield return new WaitForSeconds(0.05f);
            m_AttGrid.GetChild(index).gameObject.SetActive(true);
            if (m_AttGrid.GetChildList().Count - 1 > index)
            {
                index++;
                StartCoroutine(OnAttCellShow());
            }
        }

        //动作完成之后执行的方法，显示图标
        public void ShowActiveGameObject()
        {
            // Only Break shows the break area. Every other type, including heartBook and Unkown,
            // shows the star-up area.
            switch (m_Type)
            {
                case ShowType.Break:
                    m_BreakActive.SetActive(true);
                    m_StarUpActive.SetActive(false);
                    break;
                case ShowType.UpStar:
                    m_BreakActive.SetActive(false);
                    m_StarUpActive.SetActive(true);
                    break;
                default:
                    m_BreakActive.SetActive(false);
                    m_StarUpActive.SetActive(true);
                    break;
            }
        }

        //所有状态执行完毕后调用
        void AllEnd()
        {
            // Unlocks input at the same moment the page is marked done.
            m_Lock.gameObject.SetActive(false);
            PageIsDone = true;

        }

        /// <summary>
        /// Closes the page without writing any state.
        /// </summary>
        public void OnClickContinue()
        {
            Close();
        }
    }
}
