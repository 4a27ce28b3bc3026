/*
 * Drives a hero cell on the help-fight equip page, where every cell goes through MineHero without
 * an ownership check and clicks are forwarded to UIHelpFightEquipHeroPage.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class HeroShowHelpFightCell : HeroShowBaseCell
    {
        public HeroShowHelpFightCell()
        {
        }
        public override void InitRedPointBase()
        {
            base.InitRedPointBase();
            herocellModel.m_heroTip.HideTip();
            //召唤红点
            herocellModel.m_heroTipSummon.InitHeroTip(herocellModel.m_HeroId, TipRedShowType.HeroSummon);
        }
        UIHelpFightEquipHeroPage hfPage;
        public override void InitBase()
        {
            base.InitBase();

            // Cached here for OnClickHeroBase, so a click only works after InitBase has run.
            hfPage = UIPageManager.Instance.GetPage<UIHelpFightEquipHeroPage>();

            herocellModel.MineHero();
            herocellModel.m_heroTip.HideTip();
        }

        public override void MineHeroBase()
        {
            base.MineHeroBase();
            herocellModel.m_IsHeroBattle.gameObject.SetActive(false);
            // Passing false shows the help marker and helper icon without touching the mask.
            herocellModel.ShowHelpFightTip(false);
        }

        public override void OnClickHeroBase()
        {
            base.OnClickHeroBase();
            int i = herocellModel.HeroId;
            hfPage.OnHeroClick(herocellModel.HeroId);
        }
        void OnDestroy()
        {
            hfPage = null;
        }
    }
}
