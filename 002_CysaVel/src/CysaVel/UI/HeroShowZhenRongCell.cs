/*
 * Drives a hero cell on the lineup page, where clicks open the hero's main page or a summon dialog
 * rather than changing a team. Owned heroes have the team flag, mask and stone count hidden.
 * Unowned heroes show a stone progress bar and count, and switch to a summon prompt with a delayed
 * effect once enough stones are held.
 */
using UnityEngine;
namespace CysaVel.UI
{
    public class HeroShowZhenRongCell : HeroShowBaseCell
    {
        public HeroShowZhenRongCell()
        {
        }
        public override void InitRedPointBase()
        {
            // Unlike the other page types, both the hero red tip and the summon red tip are set up
            // here.
            base.InitRedPointBase();
            //武将红点
            herocellModel.m_heroTip.InitHeroTip(herocellModel.m_HeroId, TipRedShowType.Hero);
            //召唤红点
            herocellModel.m_heroTipSummon.InitHeroTip(herocellModel.m_HeroId, TipRedShowType.HeroSummon);
        }

        public override void InitBase()
        {
            base.InitBase();
            if (HeroManager.Instance.IsOwnHero(herocellModel.m_Hero.Id))
            {
                UITools.GrayObj(herocellModel.gameObject, false);
                herocellModel.MineHero();
            }
            else
            {
                herocellModel.NoneMineHero(herocellModel.m_Hero);
            }
        }

        public override void MineHeroBase()
        {
            base.MineHeroBase();
            // The mask is hidden directly rather than through SetHeroMash, so reasons already
            // recorded in the cell's mask state stay as they were; ShowHelpFightTip(false) then
            // leaves the mask alone.
            herocellModel.m_IsBattle.gameObject.SetActive(false);
            herocellModel.m_Mask.gameObject.SetActive(false);
            herocellModel.m_allHeroStone.gameObject.SetActive(false);
            herocellModel.ShowHelpFightTip(false);
        }

        /// <summary>
        /// 没有拥有的英雄的展示
        /// </summary>
        public override void NoMineHeroBase()
        {
            base.NoMineHeroBase();
            herocellModel.m_Get.SetActive(true);
            herocellModel.m_GetInfo.text = Hero.GetSummonModel(herocellModel.m_Hero.Id).getHeroDecs;
            herocellModel.m_StoneSlider.gameObject.SetActive(true);
            // Ratio of held to needed summon goods; for example, 12 held of 30 needed gives 0.4.
            herocellModel.m_StoneSlider.value = (float)GoodsManager.Instance.GetGoodsNum(herocellModel.m_Hero.SummonGoodsId) / (float)herocellModel.m_Hero.SummonGoodsNum ;

            // The held count gets one color tag while short and another once enough, so 12 of 30
            // renders 12 in the short color followed by /30.
            if (GoodsManager.Instance.GetGoodsNum(herocellModel.m_Hero.SummonGoodsId) < herocellModel.m_Hero.SummonGoodsNum)
            {
                herocellModel.m_StoneLb.text = "[DE5454]" + GoodsManager.Instance.GetGoodsNum(herocellModel.m_Hero.SummonGoodsId) + "[-]/" + herocellModel.m_Hero.SummonGoodsNum;
            }
            else {
                herocellModel.m_StoneLb.text = "[64E591]" + GoodsManager.Instance.GetGoodsNum(herocellModel.m_Hero.SummonGoodsId) + "[-]/" + herocellModel.m_Hero.SummonGoodsNum;

            }
            // The Get area takes clicks here; the block below turns its collider off again once
            // summoning is possible.
            herocellModel.m_Get.GetComponent<BoxCollider>().enabled = true;

            UITools.GrayObj(herocellModel.gameObject, true);
            // At a ratio of 1 or more, for example 30 of 30, the description is replaced by the
            // summon title and the delayed effect starts.
            if (herocellModel.m_StoneSlider.value >= 1)
            {
                herocellModel.m_GetInfo.text = LanguageManager.Instance.GetText("zhenRong", "sumTitle");
                herocellModel.m_Get.GetComponent<BoxCollider>().enabled = false;
                herocellModel.StartCoroutine(herocellModel.OpenEffect());
            }
            herocellModel.m_allHeroStone.gameObject.SetActive(false);
            // The label stays hidden, but its text is still filled with the held count of the
            // goods returned by GetHeroStoneReplaceGoodsId.
            int count = GoodsManager.Instance.GetGoodsNum(GoodsManager.Instance.GetHeroStoneReplaceGoodsId());
            herocellModel.m_allHeroStone.text = LanguageManager.Instance.GetText("zhenRong", "uni") + ":" + count;
        }

        public override void OnClickHeroBase()
        {
            base.OnClickHeroBase();
            UIBattleShowHero temppage = (UIBattleShowHero)UIPageManager.Instance.GetPage("Fuben/UIBattleShowHero");
            // Owned heroes and unowned heroes short of summon goods both open ZhenRongMainPage
            // with a parameter such as heroid=5; only an unowned hero with enough goods gets the
            // summon dialog.
            if (HeroManager.Instance.IsOwnHero(herocellModel.m_HeroId))
            {
                UIPageManager.Instance.OpenPage("ZhenRong/ZhenRongMainPage", "heroid=" + herocellModel.m_HeroId);
            }
            else
            {
                if ((float)GoodsManager.Instance.GetGoodsNum(HeroManager.Instance.GetHero(herocellModel.m_HeroId).SummonGoodsId) >= (float)HeroManager.Instance.GetHero(herocellModel.m_HeroId).SummonGoodsNum)
                {
                    herocellModel.OpenCanSumHeroScreen();
                }
                else
                {
                    UIPageManager.Instance.OpenPage("ZhenRong/ZhenRongMainPage", "heroid=" + herocellModel.m_HeroId);
                }
            }
        }
    }
}
