/*
 * A dialog that spends hero pieces, optional replacement stones and gold to raise a XinJue's star
 * level. DoOpen reads the xinJueId option, finds the matching hero and XinJue, fills the counts
 * and info text through Init, and saves the hero's shown attributes and fight power before
 * anything changes. OnClickStarUp sends the request to XinJueManager. When the error code is zero,
 * the registered callbacks run, the box closes, and a success page opens. That page gets the saved
 * values together with the updated hero, so it can show before and after.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIXinJueStarUpBox : UIPage
    {
        public UIWidget m_heroWg;
        public UILabel m_heroLb;
        public UILabel m_firstUseReplaceLb;
        public UILabel m_confirmLb;
        public UILabel m_coinNumLb;
        public UIToggle m_isFirstStone;
        public GameObject m_firstStoneOjb;
        private int m_heroId;
        private int m_xinJueId;
        private int m_ownPiece;
        private int m_needPiece;
        private int m_replacePiece;
        /// <summary>
        /// The per-star cap on replacement stones; OnClickStarUp never sends more than this.
        /// </summary>
        private int m_maxUseReplace;
        private int m_needCoinNum;
        private XinJue m_xinJue;
        private Hero m_hero;
        /// <summary>
        /// Attribute values saved when the box opens, later given to the success page as the values
        /// before the star-up.
        /// </summary>
        private Dictionary<AttributeEnum, Attribute> m_orignalHeroAtt = new Dictionary<AttributeEnum, Attribute>();
        private Void_Void m_starUpBoxCallBack;
        private int m_orignalHeroFightPower;

        #region property
        public Dictionary<AttributeEnum, Attribute> OrignalHeroAtt
        {
            set
            {
                m_orignalHeroAtt = value;
            }
        }

        public int OrignalHeroFightPower
        {
            set
            {
                m_orignalHeroFightPower = value;
            }
        }

        /// <summary>
        /// Setting this replaces every handler added earlier through AddStarUpCallBack.
        /// </summary>
        public Void_Void StarUpCallBack
        {
            set
            {
                m_starUpBoxCallBack = value;
            }
        }
        #endregion

        /// <summary>
        /// Adds a handler to the multicast delegate, so several listeners can react to one
        /// successful star-up.
        /// </summary>
        public void AddStarUpCallBack(Void_Void starUpCallBack)
        {
            m_starUpBoxCallBack += starUpCallBack;
        }

        protected override void DoOpen()
        {
            base.DoOpen();
            m_heroId = 0;
            if (m_options.ContainsKey("xinJueId"))
            {
                // The id arrives as a string option; int.Parse throws if it is not a number.
                m_xinJueId = int.Parse(m_options["xinJueId"]);
            }
            Hero hero = HeroManager.Instance.GetHero(XinJue.GetHeroIdByXinJueId(m_xinJueId));
            XinJue xinJue = XinJueManager.Instance.GetXinJue(m_xinJueId);
            if (hero != null)
            {
                Init(hero, xinJue);
            }
            // The "use stones first" toggle starts checked each time the box opens.
            m_isFirstStone.value = true;
            // The values are saved here, before any request is sent, so the success page can
            // compare them with the hero's values after the star-up.
            SaveOrignalHeroData(hero);
        }

        /// <summary>
        /// 保存星级之前的英雄数据
        /// </summary>
        /// <param name="hero"></param>
        private void SaveOrignalHeroData(Hero hero)
        {
            // Records only the attributes chosen for the hero's attack type, keyed by
            // AttributeEnum, together with the base fight power.
            List<AttributeEnum> orignalAtrList = UICommon.GetHeroBreakAndStarShowAtr((int)hero.AttackType);
            for (int i = 0; i < orignalAtrList.Count; i++)
            {
                m_orignalHeroAtt.Add(orignalAtrList[i], hero.GetSumAttribute(orignalAtrList[i]));
            }
            OrignalHeroFightPower = hero.FightPower.BaseValue;
        }

        /// <summary>
        /// 得到英雄需要的星级材料信息
        /// </summary>
        /// <param name="starLv"></param>
        /// <returns></returns>
        private int GetHeroNeedSummonGoodNum(int starLv)
        {
            if (m_xinJue == null)
            {
                return 0;
            }
            if (m_xinJue.StarLv < m_xinJue.MaxStarLv)
            {
                List<Item> items = m_xinJue.GetStarUpNeedItem(m_xinJue.StarLv + 1);
                foreach (Item item in items)
                {
                    if (item.ClassId == (int)DictClassEnum.Goods && item.ObjId == m_hero.SummonGoodsId)
                    {
                        return item.Num;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Does the same scan as GetHeroNeedSummonGoodNum, but matches the Player-class entry whose
        /// ObjId is the prop id of the Gold economy, which gives the coin cost.
        /// </summary>
        private int GetHeroNeedSummonIconNum(int starLv)
        {
            if (m_xinJue == null)
            {
                return 0;
            }
            if (m_xinJue.StarLv < m_xinJue.MaxStarLv)
            {
                List<Item> items = m_xinJue.GetStarUpNeedItem(m_xinJue.StarLv + 1);
                foreach (Item item in items)
                {
                    if (item.ClassId == (int)DictClassEnum.Player && item.ObjId == PlayerEconomy.EconomyidToPropid(EconomyEnum.Gold))
                    {
                        return item.Num;
                    }
                }
            }
            return 0;
        }

        private void InitHeroIcon()
        {
            // Clears the old children first, so opening the box again does not stack hero icons.
            UITools.CleanParentChlid(m_heroWg.gameObject);
            HeroIcon heroIcon = IconFact.CreateHeroIcon(m_hero, null);
            UITools.AddChildAutoDepth(heroIcon.gameObject, m_heroWg);
        }

        private void Init(Hero hero, XinJue xinJue)
        {
            m_xinJue = xinJue;
            m_hero = hero;
            InitHeroIcon();
            m_confirmLb.text = LanguageManager.Instance.GetText("common", "OKSpace");
            m_firstUseReplaceLb.text = LanguageManager.Instance.GetText("zhenRong", "firstUseStone");
            // The piece, stone and coin counts are read only while the XinJue is below its max
            // star.
            if (xinJue.StarLv < xinJue.MaxStarLv)
            {
                m_ownPiece = GoodsManager.Instance.GetGoodsNum(hero.SummonGoodsId);
                m_needPiece = GetHeroNeedSummonGoodNum(m_xinJue.StarLv + 1);
                m_maxUseReplace = m_xinJue.GetStarUpReplaceStoneLimit(m_xinJue.StarLv + 1);
                int replacePieceGoodsId = GoodsManager.Instance.GetHeroStoneReplaceGoodsId();
                m_replacePiece = GoodsManager.Instance.GetGoodsNum(replacePieceGoodsId);
                m_needCoinNum = GetHeroNeedSummonIconNum(m_xinJue.StarLv + 1);
                // The stone toggle's object is shown only when the player owns replacement stones
                // and the next star allows at least one.
                if (m_replacePiece > 0 && m_xinJue.GetStarUpReplaceStoneLimit(m_xinJue.StarLv + 1) > 0)
                {
                    m_firstStoneOjb.SetActive(true);
                }
            }
            m_coinNumLb.text = m_needCoinNum.ToString();

            //对话说明，还差多少碎片升几星？替代碎片可用多少，获得多少？
            StringBuilder stb = new StringBuilder();
            stb.Append(HeroManager.Instance.GetHero(m_hero.Id).Model.name);
            stb.Append(LanguageManager.Instance.GetText("zhenRong", "heroPiece"));
            stb.Append(LanguageManager.Instance.GetText("symbol", ":"));
            stb.Append("[64e181ff]");
            stb.Append(m_ownPiece.ToString());
            stb.Append("/");
            stb.Append(m_needPiece.ToString());
            stb.Append("[-]\n");

            stb.Append(LanguageManager.Instance.GetText("zhenRong", "maxLimiteStone"));
            stb.Append(LanguageManager.Instance.GetText("symbol", ":"));
            stb.Append("[64e181ff]");
            stb.Append(m_maxUseReplace.ToString());
            stb.Append("[-]\n");

            stb.Append(LanguageManager.Instance.GetText("zhenRong", "uni"));
            stb.Append(LanguageManager.Instance.GetText("symbol", ":"));
            stb.Append("[64e181ff]");
            stb.Append(m_replacePiece.ToString());
            stb.Append("[-]");
            // For the _VN language type, the font size is set to 22 before the text is assigned.
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN))
            {
                m_heroLb.fontSize = 22;
            }
            m_heroLb.text = stb.ToString();
        }

        public void OnClickStarUp()
        {
            int replaceStarNum = 0;
            if (m_isFirstStone.value)
            {
                // Uses the smaller of stones owned and the cap. With 7 owned and a cap of 5, it
                // sends 5; with 3 owned, it sends 3. When the toggle is off, it sends 0.
                replaceStarNum = m_replacePiece > m_maxUseReplace ? m_maxUseReplace : m_replacePiece;
            }
            XinJueManager.Instance.StarUp(m_xinJue.Id, replaceStarNum, OnStarUpCallBack, null);
        }

        public void OnStarUpCallBack(int errorCode, object extraObj, object customObj)
        {
            // A non-zero error code does nothing, so the box stays open.
            if (errorCode == 0)
            {
                if (m_starUpBoxCallBack != null)
                {
                    // Callbacks run before Close, while the box is still open.
                    m_starUpBoxCallBack();
                }
                Close();
                OpenStarUpSucceedEffectPage();
            }
        }

        public void OpenStarUpSucceedEffectPage()
        {
            UIPage heroStarUpSucceedPage = UIPageManager.Instance.OpenPage("ZhenRong/HeroBreakOrUpSucceedPage", string.Empty, true);
            if (heroStarUpSucceedPage != null)
            {
                HeroBreakOrUpSucceedPage starUpSucceedPage = heroStarUpSucceedPage.GetComponent<HeroBreakOrUpSucceedPage>();
                if (starUpSucceedPage != null)
                {
                    Dictionary<AttributeEnum, Attribute> xinJueAtt = new Dictionary<AttributeEnum, Attribute>();
                    XinJue xinJue = XinJueManager.Instance.GetXinJue(m_xinJueId);
                    // Base attributes are read at index StarLv - 1 only when StarLv is above 0, so
                    // the index is never negative.
                    if (xinJue.StarLv > 0)
                    {
                        List<Attribute> xinjotBaseAtt = xinJue.GetBaseAttributes(xinJue.StarLv - 1);
                        Attribute xinJueExtraAtt = xinJue.GetExtraAttribute(xinJue.StarLv - 1);
                        for (int i = 0; i < xinjotBaseAtt.Count; i++)
                        {
                            xinJueAtt.Add(xinjotBaseAtt[i].Type, xinjotBaseAtt[i]);
                        }
                    }
                    // The hero is looked up again so the page gets its state after the star-up,
                    // shown against the values saved in DoOpen.
                    int heroId = XinJue.GetHeroIdByXinJueId(m_xinJueId);
                    Hero hero = HeroManager.Instance.GetHero(heroId);
                    starUpSucceedPage.Init(m_orignalHeroAtt, m_orignalHeroFightPower, hero, HeroBreakOrUpSucceedPage.ShowType.heartBook, xinJue.Id);
                }
            }
        }
    }
}
