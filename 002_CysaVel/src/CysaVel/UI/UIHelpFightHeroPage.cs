/*
 * Shows the help-fight screen for one hero: a model and stars on the left, and on the right the
 * help-fight level, attribute pairs, perfection stars with per-star bonus cells, a reset cooldown
 * countdown and a red tip. DoOpen looks the hero up from the "heroid" option, and Init builds
 * everything once. InitRight rebuilds the right side again whenever a page covering this one is
 * removed, so changes made on the pages the click handlers open show up on return. A repeating
 * timer started in InitRight updates the cooldown label. It is removed on close, on destroy, when
 * the time runs out, and before a new one is started.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI {
    public class UIHelpFightHeroPage : UIPage {

        public GameObject m_HeroModelRoot;

        public GameObject m_HeroModelBtn;

        public UISprite m_HeroType;

        public UIWidget m_HeroStars;

        public UISprite m_HeroNameSp;

        public GameObject m_TopBarRoot;

        public GameObject m_heroEmptyIcon;

        public GameObject m_heroIconRoot;

        public List<UILabel> m_fixedLabels;

        public UILabel m_helpFightLevelLab;

        public UIGrid m_attributeGrid;

        public UIGrid m_starBonusGrid;

        public UILabel m_resetCDLab;

        public PerfectionStars m_perfectionStars;

        public UIAtlas m_titleAtlas;

        public UIRedTip m_reaTip;

        /// <summary>
        /// Id of the cooldown timer, 0 until one is created; it is kept so several paths can remove
        /// the same timer.
        /// </summary>
        private int m_timerId = 0;

        private Hero m_hero;

        private List<AttributeEnum> m_OneAtr = new List<AttributeEnum>();


        protected override void DoOpen()
        {
            base.DoOpen();
            if (m_options.Count != 0)
            {
                // The option value must be an integer string, since int.Parse throws otherwise;
                // with no options at all m_hero is not set here.
                int heroId = int.Parse(m_options["heroid"]);
                m_hero = HeroManager.Instance.GetHero(heroId);
            }
            Init();
        }

        public override void OnCoverPageRemove(UIPage coverPage)
        {
            base.OnCoverPageRemove(coverPage);
            // Only the right side is rebuilt; the model, top bar and name sprite stay as Init
            // built them.
            InitRight();
        }

        public override void DoClose()
        {
            base.DoClose();
            // Stops the countdown so it no longer writes to the label after the page closes;
            // OnDestroy does the same when the object is destroyed.
            TimerFactory.GetInstance().Remove(m_timerId);
        }

        void OnDestroy()
        {
            TimerFactory.GetInstance().Remove(m_timerId);
        }

        private void Init()
        {
            InitLabels();
            // =======================================顶部切换条
            CreatTop();

            UICommon.CreatStarShow(StarList.StarType.Hero, m_hero.Star, m_HeroStars, StarList.ShowType.VERTIACAL, 44 / 2, 1f, 5);
            // heroModel
            RefreshHeroModel();
            // hero_type
            m_HeroType.spriteName = UICommon.GetHeroTypeSprite(m_hero.Model.careerId);

            // =======================================右侧
            InitRight();
        }

        private void CreatTop()
        {
            // Two bars are built: PageTopBar carries the title and the close actions, and TopBar,
            // showing money and ruby, is nested inside PageTopBar's m_topbarRoot.
            GameObject objTopBar = UITools.CreatObj(@"UI/Part/UITopBar/PageTopBar");
            PageTopBar pageTopBar = objTopBar.GetComponent<PageTopBar>();
            pageTopBar.Init("zhuzhen_txt_zhuzhen", this, Close, ClosePagesRetainBottom, m_titleAtlas);
            UITools.AddChild(objTopBar, m_TopBarRoot);
            pageTopBar.SetAnchorByParent();

            GameObject objTopBar2 = UITools.CreatObj(@"UI/Part/UITopBar/TopBar");
            List<TopBar.TopType> topTypes = new List<TopBar.TopType>() { TopBar.TopType.MONEY, TopBar.TopType.RUBY };
            objTopBar2.GetComponent<TopBar>().Init(topTypes, 20, TopBar.ShowType.NORMAL);
            UITools.AddChildAutoDepth(objTopBar2, pageTopBar.m_topbarRoot);
        }

        private void InitLabels()
        {
            // Keys are paired with m_fixedLabels by index, so the list order set on the component
            // decides which text each label gets.
            string[] fixedLabelStr = new string[] { "clickchange", "helpfightAttri", "perfectionStar", "upgrade", "reset" };
            for (int i = 0; i < m_fixedLabels.Count; i++)
            {
                m_fixedLabels[i].text = LanguageManager.Instance.GetText("HelpFight", fixedLabelStr[i]);
            }
        }

        private void RefreshHeroModel()
        {
            // ========================================= model
            GameObject obj = UITools.CreatHeroModelByHero(m_hero, this.m_HeroModelRoot, m_HeroModelBtn, true, true, Hero.HeroModelUseType.ZhenRong, true);
            // The idle animation is played only when a model object was returned.
            if (obj != null)
            {
                UITools.PlayModelAni(m_hero.Model.resoureName, obj, WrapMode.Loop, "idle");
            }

            // ========================================= hero
            if (m_hero.HelpFight == null || m_hero.HelpFight.EquipHeroId <= 0)
            {
                // No help-fight data, or an equip id of 0 or below, means no hero is equipped, so
                // the empty placeholder is shown instead.
                m_heroIconRoot.SetActive(false);
                m_heroEmptyIcon.SetActive(true);
            }
            else
            {
                m_heroEmptyIcon.SetActive(false);
                m_heroIconRoot.SetActive(true);
                // Old icon children are removed first so that repeated refreshes do not stack
                // icons.
                UITools.CleanParentChlid(m_heroIconRoot);
                var equipHero = HeroManager.Instance.GetHero(m_hero.HelpFight.EquipHeroId);
                HeroIcon hero_icon = IconFact.CreateHeroIcon(equipHero, null);
                UITools.AddChildAutoDepth(hero_icon.gameObject, m_heroIconRoot.GetComponent<UIWidget>());
            }
            m_HeroNameSp.spriteName = UICommon.GetHeroNameSprByHeroId(m_hero.Id);
            m_HeroNameSp.MakePixelPerfect();
        }

        private void InitRight()
        {
            // The localized format takes the current help-fight level as its first argument.
            m_helpFightLevelLab.text = string.Format(LanguageManager.Instance.GetText("HelpFight", "helpFightLevelji"), m_hero.HelpFight.Level.Level);

            // 助战属性
            AddAtrCell();

            // 完美度星级
            m_perfectionStars.Init(m_hero.HelpFight.Star.AvgStar);

            AddPerfectionCell();

            // Called once directly so the label shows the remaining time at once instead of
            // waiting for the first timer tick.
            ResetCDTimer(string.Empty);
            long nowMs = ServerTimerTool.ServerUtcNow;
            // The cooldown end is read from HelpFight, not from m_hero, and is compared with the
            // server time in milliseconds.
            if (HelpFight.ResetCDTime > nowMs)
            {
                // Any timer left from an earlier InitRight is removed before a new one is made, so
                // returning from a covering page does not leave two countdowns running.
                TimerFactory.GetInstance().Remove(m_timerId);
                m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, ResetCDTimer, true, false, true);
            }

            InitRedTips();
        }

        private void ResetCDTimer(string str)
        {
            long nowMs = ServerTimerTool.ServerUtcNow;
            // Integer division truncates: 90,500 ms left gives 90 seconds, and 900 ms left gives
            // 0, which ends the countdown.
            int seconds = (int)((HelpFight.ResetCDTime - nowMs) / 1000);
            if (seconds > 0)
            {
                string timerStr = UICommon.DivisionTimeDescFormat(seconds, @":");
                m_resetCDLab.text = LanguageManager.Instance.GetText("activity", "TimeActivityCount") + ": " + timerStr;
            }
            else
            {
                // Only the timer is stopped; the label keeps its last text.
                TimerFactory.GetInstance().Remove(m_timerId);
            }
        }

        private void AddAtrCell()
        {
            // Attributes are paired two per HeroAtrCell. count rises for every attribute in the
            // order, a comma follows the first of each pair, and on the second the text is split
            // at that comma into the cell's two halves.
            int count = 0;
            string text = string.Empty;
            UITools.CleanParentChlid(m_attributeGrid.gameObject);
            var order = UICommon.GetAtrOdrderByType(m_hero.Model.attackType);
            foreach (var atrType in order)
            {
                // Only attributes whose value type is Absolute add text; the others still count
                // toward the pairing and the limit.
                if (m_hero.GetSumAttribute(atrType).ValueType == AttributeValueEnum.Absolute)
                {
                    text += "[baac83]" + m_hero.GetSumAttribute(atrType).Text + "：     [-][ffffff]" + m_hero.HelpFight.GetAttribute(atrType).ValueString+ "[-]";
                }
                count++;
                if (count % 2 == 1)
                {
                    text += ",";
                }
                // Example: with Hp then Attack, text is "Hp…," after the first and "Hp…,Attack…"
                // after the second, so text1 is the Hp part and text2 the Attack part.
                if (count % 2 == 0)
                {
                    var obj = UITools.CreatObj("UI/Pages/ZhenRong/HeroAtrCell");
                    int index = text.IndexOf(",");
                    string text1 = text.Substring(0, index);
                    string text2 = text.Substring(index + 1, text.Length - (index + 1));
                    obj.GetComponent<HeroAtrCell>().m_ContentLb1.effectStyle = UILabel.Effect.None;
                    obj.GetComponent<HeroAtrCell>().m_ContentLb2.effectStyle = UILabel.Effect.None;
                    obj.GetComponent<HeroAtrCell>().Init(text1, text2);
                    UITools.AddChildAutoDepth(obj, m_attributeGrid.GetComponent<UIWidget>());
                    text = string.Empty;
                }
                // At most four attributes are taken, which gives at most two cells.
                if (count >= 4) break;
            }
            m_attributeGrid.Reposition();
        }

        private void AddPerfectionCell()
        {
            UITools.CleanParentChlid(m_starBonusGrid.gameObject);
            // One cell is made per entry in Star.Stars, and each cell is also given TotalStar.
            for (int i = 0; i < m_hero.HelpFight.Star.Stars.Count; i++)
            {
                var obj = UITools.CreatObj("UI/Pages/HelpFight/StarPerfectionCell");
                obj.GetComponent<StarPerfectionCell>().Init(m_hero.HelpFight.Star.Stars[i], m_hero.HelpFight.Star.TotalStar);
                UITools.AddChildAutoDepth(obj, m_starBonusGrid.GetComponent<UIWidget>());
            }
            m_starBonusGrid.Reposition();
        }

        private void InitRedTips()
        {
            // Unity's object test skips the tip when the reference is unassigned or destroyed.
            if (m_reaTip)
            {
                m_reaTip.InitHelpFightLevelUp(m_hero.Id, TipRedShowType.HelpFightLevelUp);
            }
        }

        //============================================================OnClick


        public void OnClickPerfectionBtn()
        {
            UIPageManager.Instance.OpenPage("HelpFight/UIHelpFightSoulPage", "heroid=" + m_hero.Id, true);
        }

        public void OnClickHeroIcon()
        {
            // This page and the level-up page receive the hero id as a bare string, while the soul
            // and reset pages receive heroid=<id>.
            UIPageManager.Instance.OpenPage("HelpFight/UIHelpFightEquipHeroPage", "" + m_hero.Id, true);
        }

        public void OnClickUpgrade()
        {
            UIPageManager.Instance.OpenPage("HelpFight/UIHelpFightLevelUpPage", "" + m_hero.Id, true);
        }

        public void OnClickReset()
        {
            UIPageManager.Instance.OpenPage("HelpFight/UIHelpFightResetPage", "heroid=" + m_hero.Id, true);
        }

        public void OnClickRule()
        {
            UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=HelpFightRule", true);
        }

    }
}
