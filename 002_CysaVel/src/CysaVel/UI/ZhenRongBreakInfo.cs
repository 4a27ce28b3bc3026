/*
 * Drives the hero quality-up (break) panel. Init shows the name, power, attributes and the next
 * quality's requirements, as either a level requirement or a gold cost, plus the red tip, the
 * break effect and, optionally, the ZhenRongChongxueScreen. OnClickBreak checks in order: max
 * quality, hero level, gold, then materials. Only when all pass does it call
 * HeroManager.QualityUp. BreakCallBack runs Init again without the chongxue screen and refreshes
 * an open ZhenRongMainPage. "Next quality" is always Quality + 1.
 */
namespace CysaVel.UI
{
    using UnityEngine;
    using System.Collections.Generic;

    public class ZhenRongBreakInfo : MonoBehaviour
    {

        public UILabel m_BtnLb;
        public UILabel m_heroname;
        public UILabel m_Title;
        public UILabel m_Power;
        public UILabel m_NeedLvLb;
        public GameObject m_NeedMoneyGm;
        public UILabel m_NeedMoneyLb;
        public UIRedTip m_breakTip;
        public ZhenrongAllAtrShow m_Allatr;
        public ZhenrongBreakEffect m_breakEffct;
        public GameObject m_canbreak;
        public UILabel m_maxbreak;
        public GameObject m_breakEffctbtn;
        private Hero m_Hero;
        /// <summary>
        /// Materials needed for the next quality; replaced on every Init.
        /// </summary>
        private Dictionary<int, Goods> m_Goods = new Dictionary<int, Goods>();

        /// <summary>
        /// Set true by IsEnoughGoods when any material is short. Only Init resets it to false.
        /// </summary>
        private bool m_IsCanBreak;
        public ZhenRongChongxueScreen m_chongxue;


        public void Init(Hero hero,bool isneedchongxue = true)
        {
            m_Hero = hero;
            m_heroname.text = UICommon.GetHeroNameByStarAndQua(hero, hero.Star, hero.Quality);
            m_BtnLb.text = LanguageManager.Instance.GetText("zhenRong", "breakBtn");
            m_Title.text = LanguageManager.Instance.GetText("zhenRong", "breaktitle");
            this.RefreshPower();
            m_Allatr.Init(hero);
            // At max quality the break section is hidden, a max message is shown and the break
            // button's collider is disabled so it cannot be pressed.
            if (m_Hero.IsQualityMax())
            {
                m_canbreak.gameObject.SetActive(false);
                m_maxbreak.gameObject.SetActive(true);
                m_maxbreak.text = LanguageManager.Instance.GetText("zhenRong", "maxbreak");
                m_breakEffctbtn.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                m_canbreak.gameObject.SetActive(true);
                m_maxbreak.gameObject.SetActive(false);
                m_breakEffctbtn.GetComponent<BoxCollider>().enabled = true;

            }
            m_IsCanBreak = false;
            // Requirements come from the quality above the current one; for example, quality 3
            // reads the costs for quality 4.
            m_Goods = hero.GetQualityNeedGoods(m_Hero.Quality + 1);
            IsEnoughGoods();
            // If the required level is above the hero's level, the level requirement replaces the
            // gold cost; for example, a limit of 40 with the hero at level 35 shows the text
            // formatted with 40.
            if (m_Hero.GetQualityUpHeroLevelLimit(m_Hero.Quality + 1) > m_Hero.Level)
            {
                m_NeedMoneyGm.gameObject.SetActive(false);
                m_NeedLvLb.gameObject.SetActive(true);
                m_NeedLvLb.color = UICommon.Color_NoEnoughMoney;
                m_NeedLvLb.text = string.Format(LanguageManager.Instance.GetText("zhenRong", "needlvlb"), m_Hero.GetQualityUpHeroLevelLimit(m_Hero.Quality + 1));

            }
            else
            {
                m_NeedLvLb.gameObject.SetActive(false);
                m_NeedMoneyGm.gameObject.SetActive(true);
                m_NeedMoneyLb.text = m_Hero.GetQualityUpCostGold(m_Hero.Quality + 1).ToString();
                if (m_Hero.GetQualityUpCostGold(m_Hero.Quality + 1) > UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold))
                {
                    m_NeedMoneyLb.color = UICommon.Color_EnoughMoney;
                }
                else
                {
                    m_NeedMoneyLb.color = Color.white;
                }
            }

            // At or above max quality the gold row is hidden whichever branch ran above.
            if(m_Hero.Quality >= m_Hero.GetMaxQuality())
            {
                m_NeedMoneyGm.gameObject.SetActive(false);
            }

            m_breakTip.InitHeroTip(m_Hero.Id, TipRedShowType.HeroQualityUp);
            m_breakEffct.Init(hero.Quality);


            // BreakCallBack passes false, so the chongxue screen is not rebuilt after a successful
            // break.
            if (isneedchongxue)
            {
                m_chongxue.Init(hero.Id);

            }
           
        }

        public void RefreshPower()
        {
            // NGUI colour tags: the title in one colour, the base power in white, each closed by
            // "[-]".
            m_Power.text = "[d99b59]"+LanguageManager.Instance.GetText("zhenRong", "heropowertitle")+":  [-][ffffff]" + this.m_Hero.FightPower.BaseValue.ToString()+"[-]";
        }

        /// <summary>
        /// Returns true when at least one material is held in a smaller count than needed. A true
        /// result means materials are missing.
        /// </summary>
        private bool IsEnoughGoods()
        {
            foreach (Goods good in m_Goods.Values)
            {
                if (GoodsManager.Instance.GetGoodsNum(good.Id) < good.Num)
                {
                    m_IsCanBreak = true;
                }
            }
            return m_IsCanBreak;
        }

        public void OnClickBreak()
        {

            // Checks are ordered so the first unmet condition shows its own message, and later
            // conditions are not reported.
            if (m_Hero.GetMaxQuality() > m_Hero.Quality)
            {
                if (m_Hero.GetQualityUpHeroLevelLimit(m_Hero.Quality + 1) > m_Hero.Level)
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "unHeroLv"));
                }
                else if (m_Hero.GetQualityUpCostGold(m_Hero.Quality + 1) > UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold))
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "unMoney"));
                }
                else if (IsEnoughGoods())
                {
                    OpenNeedGoodsPage();//缺少材料
                }
                else
                {
                    // The hero's state and power are saved before the request. The power comes
                    // back to BreakCallBack as customObj and is cast to int for the
                    // before-and-after power box.
                    ZhenRongMainPage.SaveOrignalHeroData(m_Hero);  //方便后面取得升级前的数据
                    int power = m_Hero.FightPower.BaseValue;
                    HeroManager.Instance.QualityUp(m_Hero, BreakCallBack, power);

                }
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "HeroIsMaxQua"));
            }
        }

        public void OpenNeedGoodsPage()
        {
            UIPage page = UIPageManager.Instance.OpenPage("ZhenRong/ZhenRongBreakNeedGoodsPage", "heroid=" + m_Hero.Id);
        }

        private void BreakCallBack(int errorCode, Hero hero, object extraObj, object customObj)
        {
            // A non-zero error code leaves the panel as it was. The main-page refresh, power box,
            // effect and sound run only when that page is open.
            if (errorCode == 0)
            {
                this.Init(hero, false);
                ZhenRongMainPage page = UIPageManager.Instance.GetPage("ZhenRong/ZhenRongMainPage") as ZhenRongMainPage;
                if (page != null)
                {
                    page.RefreshHeroInfo(hero, false, true);
                    BoxManager.intance.CreatPowerShowBox((int)customObj, hero.FightPower.BaseValue);
                    page.OpenEffect(ZhenRongMainPage.ShowInfo.BREAK);
                    GameAudioMgr.Inst.Play("heroBreakOut");
                }
            }
        }

        /// <summary>
        /// Passes the new quality to the screen, which plays the unlock animation on cells that
        /// have newly become unlocked.
        /// </summary>
        public void IsOpenChongxueAni(int qua)
        {
            m_chongxue.IsOpenAni(qua);
        }

    }
}
