/*
 * Shows a hero's star-up panel. Init fills the static labels and the star row, then RefreshInfo
 * computes everything for the next star (Star + 1): the stone count against the requirement, the
 * gold cost and its colour, the slider and the goods icon. OnClickStarUp runs IsCanUpStar first,
 * which shows the matching message for the first failing requirement. Only when every requirement
 * passes does it save the hero state and open the promote box, with RefreshStar handed over as
 * that box's update callback.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class ZhenRongStarInfo : MonoBehaviour
    {
        public UIWidget m_Stars;
        public UILabel m_StoneLb;
        public UISlider m_StoneSlider;
        public GameObject m_MoneyGm;
        public UILabel m_MoneyLb;
        public UILabel m_StarUpLb;
        public List<UILabel> m_StarDecses;
        public UILabel m_FullStarLb;
        public UIWidget m_GoodIcon;
        public UIRedTip m_starupTip;

        StarList m_StarScrip;
        Hero m_Hero;

        public void Init(Hero hero)
        {
            m_Hero = hero;
            m_FullStarLb.text = LanguageManager.Instance.GetText("zhenRong", "fiveStarCanEvolvability");
            // The star row is built here and again inside RefreshInfo.
            m_StarScrip = UICommon.CreatStarShow(StarList.StarType.Hero, m_Hero.Star, m_Stars, StarList.ShowType.HORIZONTAL, 60, 2);
            RefreshInfo(m_Hero);
            // Label n gets the description of stage n + 1, so the first label describes stage 1.
            for (int index = 0; index < m_StarDecses.Count; index++)
            {
                m_StarDecses[index].text = UICommon.GetHeroStarStageDesc(index + 1);
            }
            m_starupTip.InitHeroTip(m_Hero.Id, TipRedShowType.HeroStarUp);
        }

        public void RefreshInfo(Hero hero)
        {
            m_Hero = hero;
            // Shown as owned/needed for the next star, for example 30/50.
            m_StoneLb.text = GoodsManager.Instance.GetGoodsNum(m_Hero.SummonGoodsId).ToString() + "/" + m_Hero.GetStarUpNeedStone(m_Hero.Star + 1).ToString();
            // The gold label turns red when the player's gold is below the cost; otherwise it uses
            // the enough-money colour.
            if (m_Hero.GetStarUpNeedGold(m_Hero.Star + 1) > UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold))
            {
                m_MoneyLb.color = Color.red;
            }
            else
            {
                m_MoneyLb.color = UICommon.Color_EnoughMoney;
            }

            m_MoneyLb.text = m_Hero.GetStarUpNeedGold(m_Hero.Star + 1).ToString();
            // Float ratio of owned to needed stones, for example 30 / 50 = 0.6.
            m_StoneSlider.value = (float)GoodsManager.Instance.GetGoodsNum(m_Hero.SummonGoodsId) / (float)m_Hero.GetStarUpNeedStone(m_Hero.Star + 1);
            m_StarUpLb.text = LanguageManager.Instance.GetText("zhenRong", "star");
            m_StarScrip = UICommon.CreatStarShow(StarList.StarType.Hero, m_Hero.Star, m_Stars, StarList.ShowType.HORIZONTAL, 60, 2);
            int goodid = m_Hero.SummonGoodsId;
            // The previous icon is cleared so only one goods icon sits under m_GoodIcon.
            UITools.CleanParentChlid(m_GoodIcon.gameObject);
            GoodsIcon goodsIcon = IconFact.CreateGoodsIcon(goodid);
            goodsIcon.SetShowGetInfo(true, m_Hero.GetStarUpNeedStone(m_Hero.Star + 1));
            goodsIcon.SetNumAndNeedNum_Sync(m_Hero.GetStarUpNeedStone(m_Hero.Star + 1));
            UITools.AddChildAutoDepth(goodsIcon.gameObject, m_GoodIcon);
            // At max star the money group is hidden, and this method never activates it again.
            if (m_Hero.Star >= m_Hero.GetMaxStar())
            {
                m_MoneyGm.gameObject.SetActive(false);
            }
        }

        public void RefreshStar(int star)
        {
            // Redraws the row with the HeroPlay star type from the current m_Hero.Star.
            m_StarScrip = UICommon.CreatStarShow(StarList.StarType.HeroPlay, m_Hero.Star, m_Stars, StarList.ShowType.HORIZONTAL, 60, 2);
        }

        public void OnClickUni()
        {
        }

        //升星响应
        public void OnClickStarUp()
        {
            if (IsCanUpStar())
            {
                // The hero state is stored on the main page before the promote box opens.
                ZhenRongMainPage.SaveOrignalHeroData(m_Hero);
                UIPage ui = UIPageManager.Instance.OpenPage("ZhenRong/HeroPromoteStarBox",string.Empty,true);
                ui.GetComponent<HeroPromoteStarBox>().Init(m_Hero);
                ui.GetComponent<HeroPromoteStarBox>().m_updateStar = RefreshStar;
            }
        }

        //是否可以升星
        bool IsCanUpStar()
        {
            // Checks run in order: hero level, max star, stones, then gold. The first failure
            // shows its message or the goods acquisition page, and only a full pass returns true.
            bool isCanUP = false;
            if (m_Hero.Level < m_Hero.GetStarUpNeedLevel(m_Hero.Star + 1))
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "needheroLv") + m_Hero.GetStarUpNeedLevel(m_Hero.Star + 1));
            }
            else if (m_Hero.IsStarMax())
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "isMaxStar"));
            }
            else
            {
                // Replacement goods count toward the stone requirement here, though RefreshInfo
                // shows only the hero's own stones. With 30 own, 25 replacement and 50 needed, the
                // label reads 30/50 yet the check passes.
                int haveNum = GoodsManager.Instance.GetGoodsNum(GoodsManager.Instance.GetHeroStoneReplaceGoodsId());
                if (GoodsManager.Instance.GetGoodsNum(m_Hero.SummonGoodsId) + haveNum < m_Hero.GetStarUpNeedStone(m_Hero.Star + 1))
                {
                    UICommon.OpenGoodsGetInfoPage(m_Hero.SummonGoodsId, m_Hero.GetStarUpNeedStone(m_Hero.Star + 1));
                }
                else if (m_Hero.GetStarUpNeedGold(m_Hero.Star + 1) > UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold))
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "unMoney"));
                }
                else
                {
                    isCanUP = true;
                }
            }

            return isCanUP;
        }
    }
}
