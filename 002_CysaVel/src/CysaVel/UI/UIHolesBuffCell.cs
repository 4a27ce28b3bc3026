/*
 * Shows one buyable breakthrough buff in one of two layouts: BUFFLEVEL fills the capitalised
 * widgets under m_DestroyLayer, and SWEEPBUFF fills the lower-case widgets under m_Sweep. Init
 * must run first, because it loads m_Model, and every later method reads it. A click checks the
 * star balance, then takes one of two paths. A Single buff opens a hero choice page. A Whole buff
 * sends a buy request through BreakThroughManager. Both paths end in BuySucceedRefresh, which
 * updates the star counts on any open Holes pages and marks the cell as bought.
 */
using UnityEngine;

namespace CysaVel.UI
{ 
    public class UIHolesBuffCell : MonoBehaviour 
    {
        /// <summary>
        /// The numeric value is sent to the hero choice page as "type=0" or "type=1". BUFFLEVEL
        /// also selects BuyBuff, and SWEEPBUFF selects SweepBuyBuff.
        /// </summary>
        public enum BuffBuyType
        {
            BUFFLEVEL = 0,
            SWEEPBUFF = 1,
        }

        /// <summary>
        /// Capitalised fields belong to the BUFFLEVEL layout, but RefreshIsBuy toggles m_IsBuy and
        /// m_NeedStar in both modes.
        /// </summary>
        public UISprite m_BuffName;
        public UISprite m_BuffType;
        public UILabel m_NeedStar;
        public UISprite m_IsBuy;
        public UILabel m_BuffDecs;  
        public UIWidget m_effect;
        public GameObject m_DestroyLayer;
        public GameObject m_Sweep;


        /// <summary>
        /// Lower-case fields belong to the SWEEPBUFF layout, but RefreshIsBuy toggles m_isBuy and
        /// m_buyObj in both modes.
        /// </summary>
        public UISprite m_buffName;
        public UISprite m_buffType;
        public UILabel m_needStar;
        public UILabel m_needStarTitle;
        public UILabel m_buffDecs;
        public UILabel m_buffDecsTitle;
        public UISprite m_isBuy;
        public UILabel m_buyLb;
        public GameObject m_buyObj;

        DictBreakThroughBuff.Model m_Model;
        /// <summary>
        /// The slot index, passed on to the buy requests and to the hero choice page.
        /// </summary>
        int m_Index;
        /// <summary>
        /// Defaults to 0. It is the first argument of SweepBuyBuff and the last argument of the
        /// hero page's Init.
        /// </summary>
        int m_Level;
        BuffBuyType m_BuffBuyType;

        /// <summary>
        /// m_Model and m_BuffBuyType are set before InitSp and InitText, because both read them.
        /// RefreshIsBuy comes last so that it can hide the star cost that InitText just filled.
        /// </summary>
        public void Init(int index,int id,bool IsHaveBuy,BuffBuyType type, int buffLevel = 0)
        {
            m_Model = BreakThroughLevel_BuyBuff.GetBuffModel(id); 
            m_Index = index;           
            m_Level = buffLevel;
            m_BuffBuyType = type;

            // Exactly one of the two layout roots is active, chosen by the buy type.
            m_DestroyLayer.gameObject.SetActive(m_BuffBuyType == BuffBuyType.BUFFLEVEL);
            m_Sweep.gameObject.SetActive(!(m_BuffBuyType == BuffBuyType.BUFFLEVEL));
            
            InitSp();
            InitText();
            RefreshIsBuy(IsHaveBuy);
        }

        void InitText()
        {
            m_buyLb.text = LanguageManager.Instance.GetText("breakThrough", "buy");
            if (m_BuffBuyType == BuffBuyType.BUFFLEVEL)
            {
                // The localised costStar format receives the star cost as its first argument.
                m_NeedStar.text = string.Format(LanguageManager.Instance.GetText("breakThrough", "costStar"), m_Model.star.ToString());
                // The value is appended after a "+" inside an NGUI colour tag, with [-] closing
                // the colour, so only the bonus part is tinted.
                m_BuffDecs.text = BreakThroughLevel_BuyBuff.GetBuffDesc(m_Model.id) + "[85f492]+" + BreakThroughLevel_BuyBuff.GetBuffValueText(m_Model.id) + "[-]";
            }
            else
            {
                // The sweep layout shows the title and the star number in separate labels, and the
                // value has no colour tag.
                m_needStar.text = LanguageManager.Instance.GetText("breakThrough", "costStarTitle");
                m_needStarTitle.text = m_Model.star.ToString();
                m_buffDecsTitle.text = BreakThroughLevel_BuyBuff.GetBuffDesc(m_Model.id);
                m_buffDecs.text = BreakThroughLevel_BuyBuff.GetBuffValueText(m_Model.id);
            }
        }
        void InitSp()
        {
            // Here buffIcon goes to m_BuffType and buffTxtIcon goes to m_BuffName. The sweep
            // branch assigns them the other way round. MakePixelPerfect resizes each sprite to its
            // native size.
            if (m_BuffBuyType == BuffBuyType.BUFFLEVEL)
            { 
                m_BuffType.spriteName = m_Model.buffIcon;
                m_BuffName.spriteName = m_Model.buffTxtIcon;
                m_BuffType.gameObject.SetActive(true);
                m_BuffType.gameObject.SetActive(true);
                m_BuffType.MakePixelPerfect();
                m_BuffName.MakePixelPerfect();
            }
            else
            {
                m_buffType.spriteName = m_Model.buffTxtIcon;
                m_buffName.spriteName = m_Model.buffIcon;
                m_buffType.gameObject.SetActive(true);
                m_buffType.gameObject.SetActive(true);
                m_buffType.MakePixelPerfect();
                m_buffName.MakePixelPerfect();
            }            
        }

        /// <summary>
        /// Both layouts' bought markers are toggled whatever the mode. Buying hides the buy button
        /// and the star cost.
        /// </summary>
        public void RefreshIsBuy(bool isbuy)
        {
            m_IsBuy.gameObject.SetActive(isbuy);
            m_isBuy.gameObject.SetActive(isbuy);
            m_buyObj.gameObject.SetActive(!isbuy);
            m_NeedStar.gameObject.SetActive(!isbuy);
            // The effect is spawned only for a bought, non-Single buff, and only when the cell
            // sits under a UIPanel. It is attached under m_effect.
            if (isbuy && BreakThroughLevel_BuyBuff.GetBuffEffectType(m_Model.id) != BreakThroughLevel_BuyBuff.EffectType.Single)
            {                
                UIPanel up = GetComponentInParent<UIPanel>();
                if (null != up)
                {
                    GameObject ef = UITools.CreatEffect("mf_fadong_jinengbuchong_01", 2);
                    UITools.AddChildSafe(ef, m_effect.gameObject);
                }
            }
            // The collider tracks the bought state, so a bought cell stops taking NGUI clicks on
            // m_DestroyLayer.
            BoxCollider col = m_DestroyLayer.GetComponent<BoxCollider>();
            col.enabled = !isbuy;
        }

        /// <summary>
        /// Opens the hero picker for a single-target buff. An attrId of Mp selects the MP effect
        /// way, and every other attribute falls to NOMP. The team and hero property data come from
        /// the current breakthrough info.
        /// </summary>
        void ChooseHeroToAddBuff()
        {
            BreakThroughInfo cache = BreakThroughManager.Instance.CurInfo;
            string pagestatus = "type=" + ((int)m_BuffBuyType).ToString();
            UIFourHolesChooseHeroPage page = UIPageManager.Instance.OpenPage("FourHoles/UIFourHolesChooseHeroPage", pagestatus, true) as UIFourHolesChooseHeroPage;
            switch ((DictHeroAttrTypeEnum)m_Model.attrId)
            {
                case DictHeroAttrTypeEnum.Mp:
                    page.InitBuffEffectWay(UIFourHolesChooseHeroCell.BuffEfectWay.MP);
                    break;
                default:
                    page.InitBuffEffectWay(UIFourHolesChooseHeroCell.BuffEfectWay.NOMP);
                    break;          
            }
            
            page.Init(m_Index, cache.Team, cache.CurHeroProp, cache.MaxHeroProp, m_Level);
            // The page's isBuy flag is ignored, and every callback runs the success refresh.
            page.SetChooseHeroBuyBuffCallBack((bool isBuy)=>{
                BuySucceedRefresh();
            });
        }

        /// <summary>
        /// In BUFFLEVEL mode the collider is turned off before the request goes out, so repeat taps
        /// do nothing while it is pending. Both requests pass 0 as the hero argument.
        /// </summary>
        void WholeTeamToAddBuff()
        {
            if (m_BuffBuyType == BuffBuyType.BUFFLEVEL)
            {
                BoxCollider col = m_DestroyLayer.GetComponent<BoxCollider>();
                col.enabled = false;
            }
            switch (m_BuffBuyType)
            {
                case BuffBuyType.BUFFLEVEL:
                    BreakThroughManager.Instance.BuyBuff(m_Index, 0, OnBuyBuffCallBack);
                    break;
                case BuffBuyType.SWEEPBUFF:
                    BreakThroughManager.Instance.SweepBuyBuff(m_Level, 0 ,m_Index, OnSweepBuyBuffCallBack);
                    break;
            }
        }

        /// <summary>
        /// Having exactly enough stars is enough. For example, CurStar 4 against a cost of 5 shows
        /// the noStar popup and returns, while 5 against 5 proceeds. Effect types other than Single
        /// and Whole do nothing.
        /// </summary>
        public void  OnClick()
        {
            if(BreakThroughManager.Instance.CurInfo.CurStar<m_Model.star)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("breakThrough","noStar"));
                return;
            }
            switch(BreakThroughLevel_BuyBuff.GetBuffEffectType(m_Model.id))
            {
                case BreakThroughLevel_BuyBuff.EffectType.Single:
                ChooseHeroToAddBuff();
                    break;
                case BreakThroughLevel_BuyBuff.EffectType.Whole:
                    WholeTeamToAddBuff();
                    break;
            }
        }

        /// <summary>
        /// Each of the three pages is refreshed only if GetPage returns it, meaning it is currently
        /// open. The sweep page is updated through its child UIFourHolesBuffAddInfo component.
        /// </summary>
        void BuySucceedRefresh()
        {
            //上面星星刷新
            UIPage destroyPage = UIPageManager.Instance.GetPage("FourHoles/UIDestroyHolesPage");
            if (destroyPage != null)
            {
                UIDestroyHolesPage dp = destroyPage as UIDestroyHolesPage;
                dp.RefreshStar();
            }

            UIPage mainPage = UIPageManager.Instance.GetPage("FourHoles/UIFourHolesMainPage");
            if (mainPage != null)
            {
                UIFourHolesMainPage fp = mainPage as UIFourHolesMainPage;
                fp.RefreshStar();
            }
            UIPage sweepPage = UIPageManager.Instance.GetPage("FourHoles/UIFourHolesSweepPage");
            if (sweepPage != null)
            {
                UIFourHolesSweepPage fp = sweepPage as UIFourHolesSweepPage;
                if (fp.gameObject!=null )
                {
                    UIFourHolesBuffAddInfo bffinfo = fp.gameObject.GetComponentInChildren<UIFourHolesBuffAddInfo>();
                    if (null != bffinfo)
                    {
                        bffinfo.RefreshStar();
                    }
                }
            } 
            //右侧购买按钮变灰
            RefreshIsBuy(true);
            //弹出购买成功设置
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("shop", "buySucceed"));
        }

        /// <summary>
        /// A nonzero errorCode leaves the cell unchanged.
        /// </summary>
        public void OnBuyBuffCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                BuySucceedRefresh();
            }
        }

        /// <summary>
        /// Same as the level buy callback: only errorCode 0 triggers the refresh.
        /// </summary>
        public void OnSweepBuyBuffCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                BuySucceedRefresh();
            }
        }
    }
}
