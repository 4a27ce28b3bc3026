/*
 * Shows the heroes in HelpFight.XiaHunId as selectable cells on the left, and the chosen hero's
 * attributes and star-perfection rows on the right. Opening builds the top bars, fills the fixed
 * labels from language keys in order, and creates one HeroSoulCell per id. The first id is then
 * selected. Selecting a cell marks it as chosen, unmarks the others, and rebuilds both right-hand
 * grids for that hero id, which is kept in m_curChoseHeroId. With no ids, a tip is shown and the
 * right side stays empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CysaVel;

namespace CysaVel.UI
{
    public class UIHelpFightSoulPage : UIPage
    {
        public GameObject m_TopBarRoot;
        public UIAtlas m_titleAtlas;

        public UIGrid m_starBonusGrid;
        public UIGrid m_attributeGrid;
        public UIGrid m_heroCoupleGrid;
        public List<UILabel> m_fixedLabels;
        public GameObject m_noCoupleTip;
        /// <summary>
        /// Hero id to left-hand cell, used by OnCoupleCellClick to set the chosen state.
        /// </summary>
        Dictionary<int,HeroSoulCell> m_coupleCells = new Dictionary<int,HeroSoulCell>();

        /// <summary>
        /// Set by RefreshRight before AddAtrCell and AddPerfectionCell read it.
        /// </summary>
        private int m_curChoseHeroId;

        protected override void DoOpen()
        {
            base.DoOpen();
            Init();
        }

        private void Init()
        {
            CreatTop();
            InitLabels();
            // 创建亲密度
            InitLeft();            
        }

        private void CreatTop()
        {
            //创建大标题
            GameObject topbar = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            PageTopBar topBar = topbar.GetComponent<PageTopBar>();
            topBar.Init("zhuzhen_txt_xiahunpu", this, Close, ClosePagesRetainBottom, m_titleAtlas);
            UITools.AddChild(topbar, m_TopBarRoot);
            topBar.SetAnchorByParent();

            GameObject topBarwithMoney = UITools.CreatObj("UI/Part/UITopBar/TopBar");
            topBarwithMoney.GetComponent<TopBar>().Init(new List<TopBar.TopType> { TopBar.TopType.MONEY, TopBar.TopType.RUBY }, 20, TopBar.ShowType.NORMAL);
            UITools.AddChildAutoDepth(topBarwithMoney, topBar.m_topbarRoot);
        }


        private void InitLabels()
        {
            // Keys are assigned to labels by index, so m_fixedLabels may hold at most four labels.
            string[] orderKeys = new string[] { "attributeBonus", "helpFightHeroChange", "herosoulPerfectionStar", "youdonothavehelpteamm" };

            for (int i = 0; i < m_fixedLabels.Count; i++)
            {
                m_fixedLabels[i].text = LanguageManager.Instance.GetText("HelpFight", orderKeys[i]);
            }
        }

        /// <summary>
        /// 左边创建亲密度Cell
        /// </summary>
        private void InitLeft()
        {
            //获取已经创建的亲密度
            m_noCoupleTip.SetActive(false); 
            UITools.CleanParentChlid(m_heroCoupleGrid.gameObject);
            // With no ids, the attribute grid is cleared and the tip is shown; no cell is selected
            // and the right side is not filled.
            if (HelpFight.XiaHunId.Count <= 0)//玩家没有装备炼魂
            {                
                UITools.CleanParentChlid(m_attributeGrid.gameObject);                
                m_noCoupleTip.SetActive(true);
                return;
            }
            for (int i = 0; i < HelpFight.XiaHunId.Count; i++)
            {
                Hero hero = HeroManager.Instance.GetHero(HelpFight.XiaHunId[i]);
                HelpFight helpfight = hero.HelpFight;
                GameObject item = UITools.CreatObj("UI/Pages/HelpFight/HeroSoulCell");
                // Each cell gets the hero id, the equipped hero id, the help-fight level, and the
                // total and average stars, plus the click callback.
                item.GetComponent<HeroSoulCell>().Init(hero.Id,helpfight.EquipHeroId, helpfight.Level.Level, helpfight.Star.TotalStar, helpfight.Star.AvgStar,OnCoupleCellClick);
                UITools.AddChildAutoDepth(item, m_heroCoupleGrid.GetComponent<UIWidget>());
                // Dictionary.Add throws if the same hero id appears twice.
                m_coupleCells.Add(hero.Id, item.GetComponent<HeroSoulCell>());
            }                
            m_heroCoupleGrid.Reposition();
            if (HelpFight.XiaHunId.Count > 0)
            {
               // The first hero is selected by default, which fills the right side.
               OnCoupleCellClick(HelpFight.XiaHunId[0]);
            }
        }

        private void RefreshRight(int heroid)
        {
            m_curChoseHeroId = heroid;
            AddAtrCell();
            AddPerfectionCell();
        }

        private void OnCoupleCellClick(int heroid)
        {
            // Every cell is visited. The matching one is chosen and triggers the refresh; an id
            // with no cell leaves all cells unchosen and the right side unchanged.
            foreach (KeyValuePair<int, HeroSoulCell> kv in m_coupleCells)
            {
                if(kv.Key == heroid)
                {
                    kv.Value.SetCellChosed(true);        
                    RefreshRight(kv.Key);
                }
                else
                {
                    kv.Value.SetCellChosed(false);
                }
            }
        }

        private void AddAtrCell()
        {
            Hero chosedHero = HeroManager.Instance.GetHero(m_curChoseHeroId);
            UITools.CleanParentChlid(m_attributeGrid.gameObject);
            int count = 0;
            string atrstr = string.Empty;
            // Values are limited to the XIA_HUN module, while the caption comes from the hero's
            // summed attribute.
            EHeroHelpFightModule[] moduleType = new EHeroHelpFightModule[1] { EHeroHelpFightModule.XIA_HUN };
            List<AttributeEnum> naturalAttrList = UICommon.GetAtrOdrderByType(chosedHero.Model.attackType);
            // Attributes are paired into rows of two. A comma is appended after each odd-numbered
            // slot, and at each even-numbered slot the text is split at the first comma into the
            // row's two labels. With A, B, C and D all absolute, the result is rows (A, B) and (C,
            // D).
            foreach (AttributeEnum atrType in naturalAttrList)
            {
                // A non-absolute attribute adds no text but still uses a slot, so a row can have
                // an empty half, for example ("", B).
                if (chosedHero.GetSumAttribute(atrType).ValueType == AttributeValueEnum.Absolute)
                {
                    atrstr = atrstr + "[baac83]" + chosedHero.GetSumAttribute(atrType).Text + "：     [-][ffffff]" + chosedHero.HelpFight.GetAttribute(atrType, moduleType).ValueString + "[-]";         
                }
                count++;
                if (count % 2 == 1)
                {
                    atrstr = atrstr + ",";
                }
                if (count % 2 == 0)
                {             
                    GameObject strpref = UITools.CreatObj("UI/Pages/ZhenRong/HeroAtrCell");
                    int dotindex = atrstr.IndexOf(",");
                    string stradd1 = atrstr.Substring(0, dotindex);
                    string stradd2 = atrstr.Substring(dotindex + 1, atrstr.Length - dotindex - 1);
                    // The text effect is removed from both labels before Init fills them.
                    strpref.GetComponent<HeroAtrCell>().m_ContentLb1.effectStyle = UILabel.Effect.None;
                    strpref.GetComponent<HeroAtrCell>().m_ContentLb2.effectStyle = UILabel.Effect.None;
                    strpref.GetComponent<HeroAtrCell>().Init(stradd1, stradd2);
                    UITools.AddChildAutoDepth(strpref, m_attributeGrid.GetComponent<UIWidget>());
                    atrstr = string.Empty;
                }
                // Only the first four attributes in the order are considered, so there are at most
                // two rows.
                if (count >= 4)
                {
                    break;
                }
            }

            m_attributeGrid.Reposition();
        }

        private void AddPerfectionCell()
        {
            UITools.CleanParentChlid(m_starBonusGrid.gameObject);
            Hero chosedHero = HeroManager.Instance.GetHero(m_curChoseHeroId);
            // One StarPerfectionCell is created per XiaHun entry, and each also gets the XiaHun
            // TotalStar.
            for (int i = 0; i < chosedHero.HelpFight.XiaHun.XiaHunList.Count; i++)
            {
                GameObject couplecell = UITools.CreatObj("UI/Pages/HelpFight/StarPerfectionCell");
                couplecell.GetComponent<StarPerfectionCell>().Init(chosedHero.HelpFight.XiaHun.XiaHunList[i],
                                                                   chosedHero.HelpFight.XiaHun.TotalStar);             
                UITools.AddChildAutoDepth(couplecell, m_starBonusGrid.GetComponent<UIWidget>());
            }
            m_starBonusGrid.Reposition();
        }
    }
}
