/*
 * Star-up confirmation dialog for one hero. DoOpen reads the hero id and Init places the icon,
 * then calls RefreshHeroInfo, which caches the piece, stone and gold figures for the next star and
 * lays out the labels. OnPromoteStarBtn checks the requirements through IsCanUpStar, decides how
 * many replacement stones to spend, and sends HeroManager.StarUp with the fight power from before
 * the upgrade. On success PromoteCallBack closes the dialog, triggers the main page's star effect
 * and shows the change from that saved power.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class HeroPromoteStarBox:UIPage
    {
        public delegate void UpDateStar(int star);
        //需求：当满足战士2星进阶到3星  界面添加等级需求 等级读取表战士_基础
        public UILabel m_lvlimt;
        public GameObject m_money;
        public UILabel m_PromoteBtnLb;
		public UILabel m_PieceNumLb;//碎片
		public UILabel m_MaxStoneNumLb;
        public UILabel m_OwnStoneNumLb;
		public UIToggle m_FirstUseStone;//优先使用基因石
		public UILabel m_CoinNumLb;//消耗银币
		public UILabel m_MaxStone;
		public UILabel m_PieceNum;//拥有碎片数量
		public UILabel m_OwnStoneNum;
		public UIWidget m_HeroIcon;
        public UILabel m_FirstUseStoneLb;

        public GameObject m_FirstStoneOjb;

        Hero m_Hero;
        int m_HeroId;

        /// <summary>
        /// Set only in RefreshHeroInfo, and only while the hero is below max star. Otherwise they
        /// keep their earlier values, which are 0 on a fresh page.
        /// </summary>
        int m_NeedCoin;
        int m_NeedPiece;
        int m_OwnPiece;
        int m_MaxLimitStone;
        int m_OwnStone;

        public UpDateStar m_updateStar;

        protected override void DoOpen()
        {
            base.DoOpen();

            // A missing heroid option leaves the id at 0. Init is skipped if no hero is found, and
            // int.Parse throws on a non-numeric value.
            m_HeroId = 0;
            if (m_options.ContainsKey("heroid"))
            {
                m_HeroId = int.Parse(m_options["heroid"]);
            }
            Hero hero = HeroManager.Instance.GetHero(m_HeroId);
            if(hero!=null)
                Init(hero);
        }

        /// <summary>
        /// PageIsDone is false while the icon and labels are built, and the stone toggle is checked
        /// again on every Init.
        /// </summary>
        public void Init(Hero hero)
        {
            PageIsDone = false;
            m_Hero = hero;
			HeroIcon icon = IconFact.CreateHeroIcon(m_Hero);
			icon.ShowInnerStar = true;
            UITools.AddChildAutoDepth(icon.gameObject, m_HeroIcon);
			RefreshHeroInfo();
			PageIsDone = true;
            m_FirstUseStone.value = true;
        }
        //刷新数据
        public void RefreshHeroInfo()
        {
            m_PromoteBtnLb.text = LanguageManager.Instance.GetText("zhenRong", "star");

            // Replaces the button text for the _YN language version.
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._YN))
            {
                m_PromoteBtnLb.text = LanguageManager.Instance.GetText("zhenRong", "upLevel");
            }


            m_FirstUseStoneLb.text = LanguageManager.Instance.GetText("zhenRong", "firstUseStone");
            if (!m_Hero.IsStarMax())
            {
                m_OwnPiece = GoodsManager.Instance.GetGoodsNum(m_Hero.SummonGoodsId);
                m_NeedPiece = m_Hero.GetStarUpNeedStone(m_Hero.Star + 1);
                m_MaxLimitStone = m_Hero.GetStarUpMaxReplaceStone(m_Hero.Star + 1);
                int gooodsId = GoodsManager.Instance.GetHeroStoneReplaceGoodsId();
                m_OwnStone = GoodsManager.Instance.GetGoodsNum(gooodsId);
                m_NeedCoin = m_Hero.GetStarUpNeedGold(m_Hero.Star + 1);
                m_FirstStoneOjb.SetActive(true);
            }
            //碎片
            m_PieceNumLb.text = HeroManager.Instance.GetHero(m_Hero.Id).Model.name + LanguageManager.Instance.GetText("zhenRong", "heroPiece") + LanguageManager.Instance.GetText("symbol", ":");
            m_PieceNum.text = "[64e181ff]" + m_OwnPiece.ToString() + "/" + m_NeedPiece.ToString()+"[-]";
            // Places the value 10 units past the caption's x plus its width. For example, a
            // caption at x −100 with width 80 puts the value at x −10. The same pattern is used
            // for the next two value labels.
            m_PieceNum.transform.localPosition = new Vector3(m_PieceNumLb.transform.localPosition.x+m_PieceNumLb.width + 10, m_PieceNum.transform.localPosition.y, 0);


            //最多仅所用
            m_MaxStoneNumLb.text = LanguageManager.Instance.GetText("zhenRong", "maxLimiteStone") + LanguageManager.Instance.GetText("symbol", ":");
            m_MaxStone.text = "[64e181ff]"+m_Hero.GetStarUpMaxReplaceStone(m_Hero.Star+1).ToString()+"[-]";
            m_MaxStone.transform.localPosition = new Vector3(m_MaxStoneNumLb.transform.localPosition.x + m_MaxStoneNumLb.width + 10, m_MaxStone.transform.localPosition.y, 0);

            //拥有基因石数
            m_OwnStoneNumLb.text = LanguageManager.Instance.GetText("zhenRong", "uni") + LanguageManager.Instance.GetText("symbol", ":");
            m_OwnStoneNum.text = m_OwnStone.ToString();
            m_OwnStoneNum.transform.localPosition = new Vector3(m_OwnStoneNumLb.transform.localPosition.x + m_OwnStoneNumLb.width + 10, m_OwnStoneNumLb.transform.localPosition.y, 0);
            //消耗银币
            if (m_Hero.Level < m_Hero.GetStarUpNeedLevel(m_Hero.Star + 1))
            {
                m_money.gameObject.SetActive(false);
                m_lvlimt.gameObject.SetActive(true);
                m_lvlimt.color = UICommon.Color_NoEnoughMoney;
                m_lvlimt.text = string.Format(LanguageManager.Instance.GetText("zhenRong", "needlvlb"), m_Hero.GetStarUpNeedLevel(m_Hero.Star + 1));
            }
            else
            {
                m_money.gameObject.SetActive(true);
                m_lvlimt.gameObject.SetActive(false);
                m_CoinNumLb.text = m_Hero.GetStarUpNeedGold(m_Hero.Star + 1).ToString();
            }
        }

        /// <summary>
        /// Stones spent equal the smallest of owned stones, the cap, and the stone requirement held
        /// in needGold, or 0 when the toggle is off. Example: need 50, 30 pieces, 40 stones and a
        /// cap of 20 gives startHeroIds 20, and 30 + 20 covers 50. With the toggle off, 30 is less
        /// than 50, so the shortage message is shown.
        /// </summary>
        public void OnPromoteStarBtn()
        {
            if (IsCanUpStar())
            {
                int startHeroIds = 0;
                int needGold= m_Hero.GetStarUpNeedStone(m_Hero.Star + 1);
                if (m_FirstUseStone.value)//勾选了优先使用基因石
                {
                    if (m_MaxLimitStone >= m_OwnStone)
                    {
                        startHeroIds = m_OwnStone;
                    }
                    else
                    {
                        startHeroIds = m_MaxLimitStone;
                    }
                    if (startHeroIds <= needGold)
                    {

                    }
                    else
                    {
                        startHeroIds = needGold;
                    }
                }
                long goldNum = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold);
                if (m_NeedPiece > m_OwnPiece+ startHeroIds)
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "unPiece"));
                    return;
                }

                // Captured before StarUp so the callback can show the power change. It comes back
                // as customObj.
                int basePower = m_Hero.FightPower.BaseValue;
                HeroManager.Instance.StarUp(m_Hero, startHeroIds, PromoteCallBack,basePower);
               
            }
           
        }
        //升星回调
        void PromoteCallBack(int errorCode, Hero hero, object extraObj,object customObj)
        {
            if (errorCode == 0)
            {

                GameAudioMgr.Inst.Play("heroStarUp");

                Close();
                ZhenRongMainPage mainpage = UIPageManager.Instance.GetPage("ZhenRong/ZhenRongMainPage") as ZhenRongMainPage;
                if (mainpage != null)
                {
                    mainpage.OpenEffect(ZhenRongMainPage.ShowInfo.STAR);
                }

                BoxManager.intance.CreatPowerShowBox((int)customObj, hero.FightPower.BaseValue);

            }
        }

        /// <summary>
        /// Checks run in order: level, max star, materials, gold. The first failure shows its own
        /// prompt and returns false. The material check counts all owned stones without the cap, so
        /// OnPromoteStarBtn checks again with the cap applied.
        /// </summary>
        bool IsCanUpStar()
        {
            bool canUpStar = false;
            if (m_Hero.Level < m_Hero.GetStarUpNeedLevel(m_Hero.Star + 1))
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "needheroLv") + m_Hero.GetStarUpNeedLevel(m_Hero.Star + 1));
                return canUpStar;
            }

            if (m_Hero.IsStarMax())
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "isMaxStar"));
                return canUpStar;
            }


            int uniGemTotalCount = GoodsManager.Instance.GetGoodsNum(GoodsManager.Instance.GetHeroStoneReplaceGoodsId());
            if (GoodsManager.Instance.GetGoodsNum(m_Hero.SummonGoodsId) + uniGemTotalCount < m_Hero.GetStarUpNeedStone(m_Hero.Star + 1))
            {
                // On a material shortage, this opens the item-source page for the hero's pieces
                // instead of showing a message.
                UICommon.OpenGoodsGetInfoPage(m_Hero.SummonGoodsId, m_Hero.GetStarUpNeedStone(m_Hero.Star + 1));
                return canUpStar;
            }
            
            if (m_Hero.GetStarUpNeedGold(m_Hero.Star + 1) > UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold))
            {
                
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "unMoney"));
                return canUpStar;
            }
            canUpStar = true;
            return canUpStar;
        }
    }
}
