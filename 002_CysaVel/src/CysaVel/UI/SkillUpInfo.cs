/*
 * Shows an active skill's upgrade panel and handles its level-up button. InitText fills the
 * description, level, MP or anger cost, cooldown, hero level and next-level gold, and InitAtt
 * rebuilds rows of current and next-level attribute values. Each accepted tap predicts one level
 * locally: IsCanUp adds that level's gold to m_CurNeedMoney, and RefeshUpData takes a point from
 * the page, regenerates the skill one base level higher and redraws. AddTimer then restarts a 500
 * ms timer. When the timer fires, or a later tap is refused, SendServerup sends the counted levels
 * in one LevelUp request. UpCallBack then reconciles the prediction with the skill the manager
 * holds.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;

namespace CysaVel.UI
{
    public class SkillUpInfo : MonoBehaviour
    {
        // ui加载
        public UILabel m_skillDecs;
        public UILabel m_skillLvTitle;
        public UILabel m_skillLv;
        public UILabel m_skillCostMpTitle;
        public UILabel m_skillCostMp;
        public UILabel m_herolvTitle;
        public UILabel m_heroLv;
        public UILabel m_costGoldNum;
        public UILabel m_levelUp;
        public UIGrid m_curAtt;
        public UIGrid m_nextAtt;
        public UIScrollView m_curScroll;
        public UIScrollView m_nextScroll;
        public UILabel m_cdTitle;
        public UILabel m_cd;

        // 私有成员
        private Skill m_skill;
        private int m_heroId;
        /// <summary>
        /// -1 means no send is pending; OnClickUp tests it and UpCallBack resets it.
        /// </summary>
        private int timeid = -1;   //计时器id
        /// <summary>
        /// Gold for every level predicted but not yet granted, so the gold check in IsCanUp covers
        /// the whole batch.
        /// </summary>
        private int m_CurNeedMoney;
        private SkillPage page;
        /// <summary>
        /// Levels tapped since the last send; SendServerup sends this count and clears it.
        /// </summary>
        private int m_LevelCount = 0;
        /// <summary>
        /// Fight power captured at send time and compared with the hero's current value in
        /// UpCallBack.
        /// </summary>
        private int m_oldFightPower;

        //------------------------------------------------------------------------//
        public void Init(int heroId, Skill skill)
        {
            m_skill = skill;
            // The gold total restarts at zero each time a skill is bound.
            m_CurNeedMoney = 0;
            // The page is looked up once here. If it is not found, IsCanUp refuses any tap that
            // reaches the skill-point check, and RefeshUpData does nothing.
            page = UIPageManager.Instance.GetPage("Skill/SkillPage") as SkillPage;

            InitText();
            InitAtt();
        }

        //------------------------------------------------------------------------//
        private void InitText()
        {
            m_levelUp.text = LanguageManager.Instance.GetText("zhenRong", "upLevel"); // 升级
            m_skillDecs.text = m_skill.GetDesc();
            m_skillLvTitle.text = LanguageManager.Instance.GetText("skill", "curSkillLv"); // 当前等级
            // With no extra level the plain Level is shown; otherwise base and extra appear apart,
            // so base 5 with extra 2 reads 5+2.
            if (m_skill.ExtraLevel <= 0)
            {
                m_skillLv.text = m_skill.Level.ToString();
            }
            else
            {
                var strBuilder = new StringBuilder(m_skill.BaseLevel.ToString());
                strBuilder.Append("+");
                strBuilder.Append(m_skill.ExtraLevel.ToString());
                m_skillLv.text = strBuilder.ToString();
            }
            m_skillCostMpTitle.text = LanguageManager.Instance.GetText("skill", "skillCost"); // 消耗怒气
            var cost = 0.0d;
            m_cdTitle.text = LanguageManager.Instance.GetText("skill", "cdTime"); // 冷却时间
            // The cooldown comes from the model looked up statically by Id, while the cost below
            // reads m_skill.Model.
            DictHeroSkill.Model hsModel = Skill.GetModel(m_skill.Id);
            m_cd.text = hsModel.cdTime.ToString() + LanguageManager.Instance.GetText("time", "second");

            // Terminate skills show angerChange and all other kinds show mpChange; a negative
            // value is shown as positive, so -30 reads 30.
            if (m_skill.GetKind() != SkillKindEnum.TerminateSkill)
            {
                cost = m_skill.Model.mpChange;
            }
            else
            {
                cost = m_skill.Model.angerChange;
            }
            if (cost < 0)
            {
                cost = -cost;
            }
            m_skillCostMp.text = cost.ToString();
            m_herolvTitle.text = LanguageManager.Instance.GetText("skill", "heroLv"); // 英雄等级
            var heroData = HeroManager.Instance.GetHero(m_skill.HeroId);
            // With no hero found the label keeps its previous text.
            if (heroData != null)
            {
                m_heroLv.text = heroData.Level.ToString();
            }
            var GoldNum = 0;
            // At max level the cost shows 0; otherwise it is only the next level's gold, not the
            // batch total held in m_CurNeedMoney.
            if (m_skill.Level < m_skill.GetMaxLevel())
            {
                GoldNum = m_skill.GetLevelUpCostGold(m_skill.Level + 1);
            }
            m_costGoldNum.text = GoldNum.ToString();
        }

        //------------------------------------------------------------------------//
        private void InitAtt()
        {
            DictHeroSkill.Model hsModel = m_skill.Model;
            List<string> attList = hsModel.attrId;
            // Both grids are emptied first, because RefreshData calls this after every accepted
            // tap and rows would otherwise pile up.
            UITools.CleanParentChlid(m_curAtt.gameObject);
            UITools.CleanParentChlid(m_nextAtt.gameObject);
            for (int i = 0; i < attList.Count; ++i)
            {
                // Each attribute gets one parent row holding its current-value cell and, below max
                // level, a next-value cell placed 350 to the right.
                GameObject go = UITools.CreatObj("UI/UICom/ComAttCellParent");
                UITools.AddChild(go, m_curAtt.gameObject);
                GameObject att = UITools.CreatObj("UI/UICom/ComAttCell");
                if (att != null)
                {
                    var attCom = att.GetComponent<ComAttCell>();
                    int t1level = i;
                    int t2level = i;
                    // When the description value lists are shorter than the attribute list, index
                    // 0 is used instead and an error is logged.
                    if (hsModel.skillDescBaseValue.Count <= i)
                    {
                        t1level = 0;
                        LogFact.Inst().LogError("策划注意，hero_skill表中，技能描述个数有问题! skillId=" + hsModel.id);
                    }
                    if (hsModel.skillDescGrowValue.Count <= i)
                    {
                        t2level = 0;
                        LogFact.Inst().LogError("策划注意，hero_skill表中，技能描述个数有问题! skillId=" + hsModel.id);
                    }
                    // The current value is base plus growth times (Level - 1). Base 100 and growth
                    // 10 at level 3 give 120, and the next-level cell below, which uses Level,
                    // gives 130.
                    var attValue = (float)(hsModel.skillDescBaseValue[t1level] + hsModel.skillDescGrowValue[t2level] * (m_skill.Level - 1));
                    // UIDragScrollView lets a drag that starts on the cell scroll the enclosing
                    // scroll view.
                    att.gameObject.AddComponent<UIDragScrollView>();
                    attCom.Init(attList[i], attValue.ToString());
                    attCom.SetWidth(120);
                    attCom.SetFontSize(20);
                    attCom.SetAttValueColor(Color.white);
                    attCom.SetDistance(120F);
                    attCom.gameObject.AddComponent<UIDragScrollView>();
                }
                UITools.AddChild(att, go);
                // At max level the row holds only the current value.
                if (m_skill.Level >= m_skill.GetMaxLevel())
                {
                    continue;
                }
                GameObject nextAtt = UITools.CreatObj("UI/UICom/ComAttCell");
                if (nextAtt != null)
                {
                    var nextAttCom = nextAtt.GetComponent<ComAttCell>();
                    int t1level = i;
                    int t2level = i;
                    if (hsModel.skillDescBaseValue.Count <= i)
                    {
                        t1level = 0;
                        LogFact.Inst().LogError("策划注意，hero_skill表中，技能描述个数有问题! skillId=" + hsModel.id);
                    }
                    if (hsModel.skillDescGrowValue.Count <= i)
                    {
                        t2level = 0;
                        LogFact.Inst().LogError("策划注意，hero_skill表中，技能描述个数有问题! skillId=" + hsModel.id);
                    }
                    var attValue = (float)(hsModel.skillDescBaseValue[t1level] + hsModel.skillDescGrowValue[t2level] * m_skill.Level);
                    nextAtt.gameObject.AddComponent<UIDragScrollView>();
                    nextAttCom.Init(attList[i], attValue.ToString());
                    nextAttCom.SetAttValueColor(new Color(100 / 255f, 225 / 255f, 129 / 255f));
                    nextAttCom.SetWidth(120);
                    nextAttCom.SetFontSize(20);
                    nextAttCom.SetDistance(120f);
                    nextAttCom.gameObject.AddComponent<UIDragScrollView>();
                }
                UITools.AddChild(nextAtt, go);
                nextAtt.transform.localPosition = new Vector3(350, 0, 0);
            }
            // The grids are enabled and repositioned after all rows are added, so the layout
            // includes them.
            m_curAtt.enabled = true;
            m_curAtt.Reposition();
            m_nextAtt.enabled = true;
            m_nextAtt.Reposition();
            // Without a UIPanel on the scroll view, the scroll switches are left unchanged.
            if (m_curScroll.GetComponent<UIPanel>() == null)
            {
                return;
            }
            // Scrolling is turned on only when the rows are taller than the panel view, and both
            // views switch together. For example, 5 rows of 40 make 200, which scrolls in a view
            // 180 high.
            if (attList.Count * m_curAtt.cellHeight > m_curScroll.GetComponent<UIPanel>().GetViewSize().y)
            {
                m_curScroll.enabled = true;
                m_nextScroll.enabled = true;
            }
            else
            {
                m_curScroll.enabled = false;
                m_nextScroll.enabled = false;
            }
        }

        //------------------------------------------------------------------------//
        public void RefreshData()
        {
            // Both rebuild from m_skill, so after RefeshUpData swaps in the predicted skill, the
            // panel shows the new level before the server replies.
            InitAtt();
            InitText();
        }

        //------------------------------------------------------------------------//
        // 判断武将是否可升级
        //------------------------------------------------------------------------//
        private bool IsCanLevelUpHero()
        {
            bool isCanLevelUp = false;
            Hero hero = HeroManager.Instance.GetHero(m_skill.HeroId);
            // Experience needed for the next hero level, compared with all the experience the
            // owned exp goods could supply.
            int expNeed = hero.GetLevelUpNeedExp(hero.Level + 1);
            int expTotal = 0;
            List<int> goodsList = GoodsManager.Instance.GetHeroExpGoods(false);
            for (int i = 0; i != goodsList.Count; ++i)
            {
                // Supply per item times owned count: 6 items of 100 plus 1 of 500 give 1100,
                // enough for a need of 1000.
                expTotal += GoodsManager.Instance.GetHeroExpGoodsSupplyExp(goodsList[i]) * GoodsManager.Instance.GetGoodsNum(goodsList[i]);
            }
            if (expTotal >= expNeed)
            {
                isCanLevelUp = true;
            }
            // Even with enough experience, the hero must also be below the player's level.
            isCanLevelUp = isCanLevelUp && (hero.Level < UserManager.Instance.CurPlayer.Level);
            return isCanLevelUp;
        }

        //------------------------------------------------------------------------//
        // 打开武将升级
        //------------------------------------------------------------------------//
        private void OpenLevelUpHeroTip()
        {
            string sureStr = LanguageManager.Instance.GetText("common","OKSpace");
            string cancelStr = LanguageManager.Instance.GetText("common", "cancelSpace");
            string titleStr = LanguageManager.Instance.GetText("common", "notice");
            string str = LanguageManager.Instance.GetText("skill", "currentHeroCanLevelUp");
            BoxManager.intance.CreateTextTipWithTitle(sureStr, cancelStr, titleStr, str,
                (isDone) =>
                {
                    if (isDone)
                    {
                        int heroId = m_skill.HeroId;
                        List<int> list = new List<int>();
                        list.Add(heroId);

                        // On confirm, the hero id is recorded as an UPHERO target and the pages
                        // above the bottom one are closed; cancel does nothing.
                        UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.UPHERO, list,false);
                        UIPageManager.Instance.ClosePagesRetainBottom();
                    }
                }, false);
        }

        //------------------------------------------------------------------------//
        // 判断是否可以升级
        private bool IsCanUp()
        {
            bool isCanClick = false;
            // At max level the tap is refused with no message.
            if (m_skill.Level >= m_skill.GetMaxLevel())
            {
                return isCanClick;
            }

            // The skill's base level cannot pass the hero level, so base 10 on a level-10 hero is
            // blocked. The player is offered the hero upgrade when it is possible and that module
            // is unlocked, and is otherwise told the hero level is too low.
            if (m_skill.BaseLevel >= HeroManager.Instance.GetHero(m_skill.HeroId).Level)
            {
                if (this.IsCanLevelUpHero() && ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_UP))
                {
                    this.OpenLevelUpHeroTip();
                }
                else
                {
                    // 提示玩家角色等级不足。
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("skill", "noHeroLvToUp"));
                }
            }
            else if (m_skill.Level >= m_skill.GetMaxLevel()) // 技能到顶级
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("skill", "skillIsMax"));
            }
            else if (m_CurNeedMoney + m_skill.GetLevelUpCostGold(m_skill.Level + 1) > UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold)) // 金币不足
            {
                AttentionManager.AttentionNotEnough(EconomyEnum.Gold);
            }
            else
            {
                // Without the page there is no point count to check, so the tap is refused with no
                // message.
                if (page == null)
                {
                    return false;
                }

                // Skill points are checked against the next level's cost, using the page's locally
                // kept count.
                if (page.curPoint >= m_skill.GetLevelUpCostSkillPoint(m_skill.Level + 1))
                {
                    // The batch's gold grows by the next level's only once the click is taken.
                    m_CurNeedMoney += m_skill.GetLevelUpCostGold(m_skill.Level + 1);
                    isCanClick = true;
                }
                    // 潜能值不足购买菜单
                else
                {
                    // Out of points, a ruby purchase dialog is shown instead, its text formatted
                    // with MaxPoint; the tap itself still returns false.
                    string str = LanguageManager.Instance.GetText("skill", "buySkillPointCostRuby") + LanguageManager.Instance.GetText("symbol", ":");
                    SkillPoint skillPoint = SkillPointManager.Instance.CurPlayerSkillPoint;
                    str = string.Format(str, skillPoint.MaxPoint);
                    string titleStr = LanguageManager.Instance.GetText("skill", "buySkillPoint");
                    string isBuyStr = LanguageManager.Instance.GetText("skill", "isBuy");
                    BoxManager.intance.CreatNeedEcomTwoBtnBox(
                        str,
                        ShowEconomyEnum.Ruby,
                        skillPoint.BuyCostRuby.ToString(),
                        isBuyStr,
                        (isDone) =>
                        {
                            if (isDone)
                            {
                                // A purchase runs only with a daily buy left and enough rubies,
                                // and RefreshPoint updates the page when it returns.
                                if (skillPoint.LeftBuyDayCount > 0)
                                {
                                    if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby) >= skillPoint.BuyCostRuby)
                                    {
                                        SkillPointManager.Instance.BuySkillPoint(RefreshPoint, null);
                                    }
                                    else // 红宝石不足
                                    {
                                        AttentionManager.AttentionNotEnough(EconomyEnum.Ruby);
                                    }
                                }
                                else
                                {
                                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("skill", "noBuyTime"));
                                }
                            }
                        },
                        titleStr);
                }
            }

            return isCanClick;
        }

        //------------------------------------------------------------------------//
        private void RefreshPoint(int errorCode, object extraObj, object customObj)
        {
            // On success the page's count is replaced by the manager's current points, overwriting
            // the locally decremented value.
            if (errorCode == 0)
            {
                if (page != null)
                    page.curPoint = SkillPointManager.Instance.CurPlayerSkillPoint.CurPoint;
            }
        }

        //------------------------------------------------------------------------//
        // 升级点击 (协议设计是批量请求一次性连升的级数)
        public void OnClickUp()
        {
            // 判断该技能是否可学习，或是否是已学习的状态
            SkillManager.Instance.IsCanSkillLevelUp(m_skill.HeroId, m_skill.Id);

            // 判断该技能是否已解锁
            if (!m_skill.IsUnlock())
            {
                // A locked skill only shows a message; a pending timer is left running.
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("skill", "isUnLock"));
                return;
            }
            if (IsCanUp() == true)
            {
                // Accepted tap: count it, apply it locally, then restart the send timer.
                m_LevelCount++;
                RefeshUpData();
                AddTimer();
            }
            else
            {
                // A refused tap while a send is pending stops the timer and sends the batch at
                // once, so levels already shown are not held back.
                if(timeid != -1)
                {
                    TimerFactory.GetInstance().Remove(timeid);
                    timeid = -1;
                    SendServerup();
                }
            }
       	}

        //--------------------------
        // 点击连续升级时间间隔控制
        //--------------------------
        void AddTimer()
        {
            // Every accepted tap restarts the timer, so the request goes out only after a 500 ms
            // pause in tapping and carries every tap made before it.
            if (timeid == -1)
                timeid = TimerFactory.GetInstance().CreateAndStart(500, SendServerup);
            else
            {
                TimerFactory.GetInstance().Remove(timeid);
                timeid = TimerFactory.GetInstance().CreateAndStart(500, SendServerup);//计时器500ms间隔
            }
        }

        /// <summary>
        /// The string parameter is not read; its default lets OnClickUp call this with no argument
        /// while the same method is also handed to the timer.
        /// </summary>
        private void SendServerup(string a = "")
        {
            // With no predicted levels nothing is sent. Fight power is saved before the request so
            // the change can be shown when the reply arrives. The count sent is cleared, so a
            // later send before the reply does not ask for the same levels again.
            if (m_LevelCount != 0)
            {
                var heroTmp = HeroManager.Instance.GetHero(m_skill.HeroId);
                if (heroTmp != null)
                {
                    m_oldFightPower = heroTmp.FightPower.BaseValue;
                }
                SkillManager.Instance.LevelUp(m_skill.HeroId, m_skill.Id, m_LevelCount, UpCallBack, null);
                m_LevelCount = 0;
            }
        }

        //------------------------------------------------------------------------//
        // 刷新升级数据
        private void RefeshUpData()
        {
            if (page != null)
            {
                // One point is taken locally per level, and isClick stays set until UpCallBack
                // sees that the server has caught up.
                page.curPoint--;
                page.isClick = true;
                page.RefreshSkillPoint(string.Empty);
                // The regenerated skill keeps ExtraLevel and raises BaseLevel by one, so the next
                // IsCanUp checks the level after it.
                m_skill = SkillManager.Instance.GenerateHeroSkillForLevel(m_skill, m_skill.BaseLevel + 1, m_skill.ExtraLevel);
                page.ShowUpEffect();
                RefreshData();
                GameAudioMgr.Inst.Play("skillLvUp");
            }
        }

        //------------------------------------------------------------------------//
        private void UpCallBack(int errorCode, object extraObj, object customObj)
        {
            // On failure nothing here changes: the predicted skill, the count and the gold total
            // stay as they are.
            if (errorCode == 0)
            {
                // On success the gold total keeps only the levels shown but not yet granted. With
                // none, the locally predicted skill is replaced with the manager's copy, and the
                // batch and timer are cleared; levels tapped after the send keep their own.
                Skill done = SkillManager.Instance.GetSkillsByHeroId(m_skill.HeroId)[m_skill.Id];
                m_CurNeedMoney = 0;
                // Example: predicted level 8 with level 7 granted leaves only level 8's gold
                // counted, and the prediction is kept.
                for (int lv = done.Level + 1; lv <= m_skill.Level; lv++)
                {
                    m_CurNeedMoney += m_skill.GetLevelUpCostGold(lv);
                }
                if (done.Level >= m_skill.Level)
                {
                    m_skill = done;
                    TimerFactory.GetInstance().Remove(timeid);
                    timeid = -1;
                    m_LevelCount = 0;
                    if (page != null)
                    {
                        page.isClick = false;
                        page.RefreshSkillPoint(string.Empty);
                    }
                }
                var heroTmp = HeroManager.Instance.GetHero(m_skill.HeroId);
                // The power box appears only when a positive fight power was captured at send
                // time.
                if (heroTmp != null && m_oldFightPower > 0)
                {
                    BoxManager.intance.CreatPowerShowBox(m_oldFightPower, heroTmp.FightPower.BaseValue);
                }
            }
        }
    }
}
