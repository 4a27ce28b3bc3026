using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace CysaVel.UI
{
    public class HeroShowCell : MonoBehaviour
    {
        #region new tool
        public UILabel m_heroLv;
        public UISprite m_HeroName;
        public UIWidget m_Star;
        public UITextureWrap m_HeroIcon;
        public UISprite m_HeroFrame;
        public UISprite m_HeroUnder;
        public UISprite m_HeroType;
        public UISprite m_IsBattle;
        public GameObject m_Mask;
        public UIButton m_Btn;
        public GameObject m_Get;
        public UILabel m_GetInfo;
        public UISlider m_StoneSlider;
        public UILabel m_StoneLb;
        public GameObject m_CanSumEffect;
        public UILabel m_allHeroStone;
        #endregion
        StarList m_StarList;
        HeroPageType m_Type;
        public int m_HeroId;
        bool m_Istitle;
        public int HeroId
        {
            get
            {
                return m_HeroId;
            }
        }
        public GameObject m_HeroShowGm;
        public GameObject m_TitleShowGm;

        public Hero m_Hero;
        public UISlider m_Hp;
        public UISlider m_Anger;
        public UILabel m_HeroLv;
        public GameObject m_HeroProp;
        public GameObject m_HPObj;
        public GameObject m_AngerObj;
        public GameObject m_IsHeroBattle;
        public GameObject m_IsDie;

        //战斗力
        public UILabel m_FightLab;

        //保存英雄蒙版状态，蒙版只有一个
        private Dictionary<EHeroShowMashReason, bool> m_heroMashState = new Dictionary<EHeroShowMashReason, bool>();

        private void OpenGetHeroEffect()
        {
            GameObject effect = UITools.CreatEffect("ui_yingxiongbang", 0);
            UITools.AddChild(effect, m_CanSumEffect);
        }
        /// <summary>
        /// 武将是否已经拥有还是没有拥有的界面初始化
        /// </summary>
        /// <param name="heroId"></param>
        public void Init(int heroId, HeroPageType type, bool isTitle = false)
        {
            m_Istitle = isTitle;
            m_IsDie.gameObject.SetActive(false);
            m_IsHeroBattle.gameObject.SetActive(false);
            m_Type = type;
            m_HeroId = heroId;

            OpenGetHeroEffect();
            m_CanSumEffect.gameObject.SetActive(false);

            gameObject.AddComponent<UIDragScrollView>();
            if (m_Istitle)
            {
                m_HeroShowGm.gameObject.SetActive(false);
                m_TitleShowGm.gameObject.SetActive(true);
                this.gameObject.GetComponent<UIButtonScale>().enabled = false;
                m_heroTip.HideTip();
                return;
            }

            CreatHeroShowType();
            m_Hero = HeroManager.Instance.GetHero(m_HeroId);
            m_HeroShowGm.gameObject.SetActive(true);
            m_TitleShowGm.gameObject.SetActive(false);
            this.gameObject.GetComponent<UIButtonScale>().enabled = true;
            Hero hero = HeroManager.Instance.GetHero(m_HeroId);
            InitBaseDate(hero);
            m_heroShowTypeBase.InitRedPointBase();
        }
        HeroShowBaseCell m_heroShowTypeBase;
        private void CreatHeroShowType()
        {
            switch (m_Type)
            {
                case HeroPageType.ZhenRong:
                    m_heroShowTypeBase = new HeroShowZhenRongCell();
                    break;
                case HeroPageType.Battle:
                    m_heroShowTypeBase = new HeroShowFubenCell();
                    break;
                case HeroPageType.MMOLeader:
                    m_heroShowTypeBase = new HeroShowMMOCell();
                    break;
                case HeroPageType.Arena:
                    m_heroShowTypeBase = new HeroShowArenaCell();
                    break;
                case HeroPageType.ArenaFirst:
                    m_heroShowTypeBase = new HeroShowArenaCell();
                    break;
                case HeroPageType.BreakThrough:
                    m_heroShowTypeBase = new HeroShowBreakThroughCell();
                    break;
                case HeroPageType.DragonTreasure:
                    m_heroShowTypeBase = new HeroShowDragonTreasureCell();
                    break;
                case HeroPageType.HelpFight:
                    m_heroShowTypeBase = new HeroShowHelpFightCell();
                    break;
                //This is Template Method
            }
            m_heroShowTypeBase.herocellModel = this.gameObject.GetComponent<HeroShowCell>();
        }
        private void InitBaseDate(Hero hero)
        {
            m_Hero = hero;
            m_heroLv.text = "[" + UICommon.GetColorStringByColor(UICommon.GetHeroColor(hero.Star)) + "]"
                            + UICommon.GetHeroStarStageDesc(UICommon.GetHeroStarStage(hero.Star)) + "[-]";
            m_HeroLv.gameObject.SetActive(true);
            m_HeroLv.text = LanguageManager.Instance.GetText("common", "level") + hero.Level;
            if (m_Hero.FightPower.BaseValue != 0)
            {
                m_FightLab.gameObject.SetActive(true);
                m_FightLab.text = LanguageManager.Instance.GetText("common", "fightCount") + m_Hero.FightPower.BaseValue.ToString();;
            }
            else
            {
                m_FightLab.gameObject.SetActive(false);
            }
            m_HeroName.spriteName = UICommon.GetHeroNameSprByHeroId(hero.Id);
            m_HeroName.MakePixelPerfect();
            m_HeroType.spriteName = UICommon.GetHeroTypeSprite(hero.Model.careerId);
            m_StarList = UICommon.CreatStarShow(StarList.StarType.Hero, hero.Star, m_Star, StarList.ShowType.VERTIACAL, 22f, 1);
            m_HeroIcon.m_isMakePixelPerfect = false;
            m_HeroIcon.ResourcePath = UICommon.GetHeroShowSprByHeroId(hero.Id);
            m_HeroFrame.spriteName = UICommon.GetHeroShowFrameAndUpByStar(hero.Star);
            m_heroShowTypeBase.InitBase();
        }

        /// <summary>
        /// 没有拥有的英雄的展示
        /// </summary>
        /// <param name="hero"></param>
        public void NoneMineHero(Hero hero)
        {
            m_heroLv.text = "[" + UICommon.GetColorStringByColor(UICommon.GetHeroColor(hero.Star)) + "]"
                            + UICommon.GetHeroStarStageDesc(UICommon.GetHeroStarStage(hero.Star)) + "[-]";
            m_HeroLv.gameObject.SetActive(false);
            this.MineHero();
            UITools.GrayObj(this.gameObject, true);
            m_heroShowTypeBase.NoMineHeroBase();
        }

        /// <summary>
        /// 开启可召唤特效
        /// </summary>
        /// <returns></returns>
        public IEnumerator OpenEffect()
        {
            yield return new WaitForSeconds(0.6f);
            m_CanSumEffect.gameObject.SetActive(true);
        }


        public void MineHero()
        {
            m_Get.SetActive(false);

            //设置可以召唤的标记
            m_StoneSlider.gameObject.SetActive(false);

            //设置已上阵的标记
            m_IsHeroBattle.gameObject.SetActive(UICommon.IsHeroBattle(m_HeroId));
            m_allHeroStone.gameObject.SetActive(false);
            m_heroShowTypeBase.MineHeroBase();
        }
        public bool IsInTeam(Dictionary<int, int> team)
        {
            bool isin = false;
            foreach (int temp in team.Values)
            {
                if (temp == m_HeroId)
                {
                    isin = true;
                }
            }
            return isin;
        }
        public void OnClickHero()
        {
            if (!m_Istitle)
                m_heroShowTypeBase.OnClickHeroBase();
        }

        //上阵或下阵
        public void BattleEnter()
        {
            if (HeroManager.Instance.IsOwnHero(m_HeroId))
            {
                HeroEnterBattle();
            }
            else
            {
                if ((float)GoodsManager.Instance.GetGoodsNum(HeroManager.Instance.GetHero(m_HeroId).SummonGoodsId) >= (float)HeroManager.Instance.GetHero(m_HeroId).SummonGoodsNum)
                {
                    OpenCanSumHeroScreen();
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "NoneMineHero"));
                }

            }

        }
        //打开可召唤界面
        public void OpenCanSumHeroScreen()
        {
            string title = LanguageManager.Instance.GetText("zhenRong", "sumTitle");
            string content1 = string.Format(LanguageManager.Instance.GetText("zhenRong", "cansumHeroTitle"),
                                             HeroManager.Instance.GetHero(m_HeroId).Model.name);
            string sumCost = HeroManager.Instance.GetHero(m_HeroId).SummonGoodsCostGold.ToString();
            string content2 = LanguageManager.Instance.GetText("zhenRong", "cansumHeroDecs");
            UINeedEcomTwoBtnBox tempbox = BoxManager.intance.CreatNeedEcomTwoBtnBox(content1, ShowEconomyEnum.Gold,
                                                                                    sumCost, content2, new BoxManager.BoxDel(GoToSum), title, "SumHero", "", "", false);
        }
        private void GoToSum(bool isyes)
        {
            if (isyes)
            {
                if ((float)UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold) >= (float)HeroManager.Instance.GetHero(m_HeroId).SummonGoodsCostGold)
                {
                    HeroManager.Instance.Summon(m_HeroId, SumHeroCallBack);
                }
                else
                {
                    AttentionManager.AttentionNotEnough(EconomyEnum.Gold);
                }
            }
        }
        private void GoToGetGold(bool isyes)
        {
            if (isyes)
            {
                UseGoldFingerBox.OpenUseGoldFingerBox();
            }
        }
        private void SumHeroCallBack(int errorCode, Hero hero, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                if (m_Type == HeroPageType.ZhenRong)
                {
                    GameAudioMgr.Inst.Play("getHero");
                    UIGetHeroPage uigethero = UIPageManager.Instance.OpenPage("ZhenRong/UIGetHeroPage", string.Empty) as UIGetHeroPage;
                    uigethero.Init(hero, true, true);
                }
                else
                {
                    UIGetHeroPage uigethero = UIPageManager.Instance.OpenPage("ZhenRong/UIGetHeroPage", string.Empty) as UIGetHeroPage;
                    uigethero.Init(hero, false, true);
                }

            }
            else
            {
                if (Debug.logger.logEnabled)
                    LogFact.Inst().LogMsg("SUM IS ERROR");

            }
        }
        public void HeroEnterBattle()
        {

            UIBattleShowHero temppage = UIPageManager.Instance.GetPage("Fuben/UIBattleShowHero") as UIBattleShowHero;
            switch (temppage.IsAddPlaceData(m_HeroId))
            {
                case 1:
                    m_IsBattle.gameObject.SetActive(true);
                    m_Mask.gameObject.SetActive(true);
                    break;
                case 2:
                    //队伍已满
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "MaxTeam"));
                    break;
                case 3:
                    // 下阵
                    m_IsBattle.gameObject.SetActive(false);
                    m_Mask.gameObject.SetActive(false);
                    break;
            }


        }

        public void GetHeroCountInfo()
        {
            UICommon.OpenGoodsGetInfoPage(HeroManager.Instance.GetHero(m_HeroId).SummonGoodsId, HeroManager.Instance.GetHero(m_HeroId).SummonGoodsNum);
        }

        /// <summary>
        /// 设置英雄自身蒙版
        /// </summary>
        /// <param name="mashType"></param>
        /// <param name="showMash"></param>
        public void SetHeroMash(EHeroShowMashReason mashType, bool showMash)
        {
            if (m_heroMashState.ContainsKey(mashType))
            {
                m_heroMashState[mashType] = showMash;
            }
            else
            {
                m_heroMashState.Add(mashType, showMash);
            }

            //如果存在true，则为显示蒙版，否则为不显示

            bool isMash = false;
            foreach (KeyValuePair<EHeroShowMashReason, bool> item in m_heroMashState)
            {
                if (item.Value)
                {
                    isMash = true;
                    break;
                }
            }
            m_Mask.gameObject.SetActive(isMash);
        }

        /// <summary>
        /// 协助红点、特效
        /// </summary>
        public void ShowHelpFightTip(bool showMash = true)
        {
            if (m_Hero.HelpFight == null)
            {
                this.m_IsHelp.gameObject.SetActive(false);
                UITools.CleanParentChlid(m_helpHeroAnchor.gameObject);
            }
            else
            {
                if (m_Hero.HelpFight.EquipState == EHeroHelpFightState.HELP_OTHER)
                {
                    this.m_IsHelp.gameObject.SetActive(true);
                    if (showMash)
                        this.SetHeroMash(EHeroShowMashReason.HelpFight, true);
                    UITools.CleanParentChlid(m_helpHeroAnchor.gameObject);
                }
                else if (m_Hero.HelpFight.EquipState == EHeroHelpFightState.BEHELPED)
                {
                    this.m_IsHelp.gameObject.SetActive(false);
                    if (showMash)
                        this.SetHeroMash(EHeroShowMashReason.HelpFight, false);

                    Hero heroBeHelped = HeroManager.Instance.GetHero(m_Hero.HelpFight.EquipHeroId);

                    UITools.CleanParentChlid(m_helpHeroAnchor.gameObject);
                    if (heroBeHelped.IsOwn)
                    {
                        HeroIcon heroIcon = IconFact.CreateHeroIcon(heroBeHelped);
                        UITools.AddChildAutoDepth(heroIcon.gameObject, m_helpHeroAnchor);
                    }

#if UNITY_EDITOR
                    UnityEngine.Debug.Log("btn hero: " + m_HeroId + ";load hero:" + heroBeHelped.Id + "; level:" + heroBeHelped.Model.quality);
#endif
                }
                else
                {
                    this.m_IsHelp.gameObject.SetActive(false);
                    if (showMash)
                        this.SetHeroMash(EHeroShowMashReason.HelpFight, false);
                    UITools.CleanParentChlid(m_helpHeroAnchor.gameObject);
                }
            }
        }
        public UIWidget m_helpHeroAnchor;
        public UISprite m_IsHelp;

        public UIRedTip m_heroTip;
        public UIRedTip m_heroTipSummon;
    }
}
