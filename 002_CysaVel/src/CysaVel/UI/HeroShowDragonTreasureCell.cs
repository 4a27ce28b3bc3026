/*
 * Drives a hero cell on the dragon treasure page. InitBase splits owned heroes from unowned ones.
 * MineHeroBase marks members of the UIBattleShowHero team, NoMineHeroBase offers summoning once
 * enough summon goods are held, and clicks pass a help-fight check before reaching BattleEnter.
 * Each method reaches the cell's widgets through herocellModel, which HeroShowCell assigns right
 * after creating this object, so none of them can run before that.
 */
using UnityEngine;
namespace CysaVel.UI
{
    public class HeroShowDragonTreasureCell : HeroShowBaseCell
    {
        public HeroShowDragonTreasureCell()
        {
        }

        public override void InitRedPointBase()
        {
            base.InitRedPointBase();
            // The hero red tip stays hidden on this page; only the summon tip is set up.
            herocellModel.m_heroTip.HideTip();
            //召唤红点
            herocellModel.m_heroTipSummon.InitHeroTip(herocellModel.m_HeroId, TipRedShowType.HeroSummon);
        }

        public override void InitBase()
        {
            base.InitBase();
            // Ungraying runs before MineHero; an unowned hero goes through NoneMineHero instead,
            // which also runs MineHero and then grays the cell.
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
            UIBattleShowHero temppage = (UIBattleShowHero)UIPageManager.Instance.GetPage("Fuben/UIBattleShowHero");
            // Both branches clear m_IsHeroBattle, replacing what MineHero set just before calling
            // this method; the mask goes through the Battle reason so a HelpFight reason added
            // next still keeps it shown.
            if (herocellModel.IsInTeam(temppage.m_Team))
            {
                herocellModel.m_IsBattle.gameObject.SetActive(true);
                herocellModel.SetHeroMash(EHeroShowMashReason.Battle, true);
                herocellModel.m_IsHeroBattle.gameObject.SetActive(false);
            }
            else
            {
                herocellModel.m_IsBattle.gameObject.SetActive(false);
                herocellModel.SetHeroMash(EHeroShowMashReason.Battle, false);
                herocellModel.m_IsHeroBattle.gameObject.SetActive(false);
            }
            herocellModel.ShowHelpFightTip(true);
        }

        /// <summary>
        /// 没有拥有的英雄的展示
        /// </summary>
        public override void NoMineHeroBase()
        {
            base.NoMineHeroBase();
            // Counts are compared as floats. For example, 30 held against 30 needed shows the
            // summon label, while 29 leaves the cell as NoneMineHero left it.
            if ((float)GoodsManager.Instance.GetGoodsNum(HeroManager.Instance.GetHero(herocellModel.m_HeroId).SummonGoodsId) >= (float)HeroManager.Instance.GetHero(herocellModel.m_HeroId).SummonGoodsNum)
            {
                herocellModel.m_GetInfo.text = LanguageManager.Instance.GetText("zhenRong", "sumTitle");
                herocellModel.m_Get.GetComponent<BoxCollider>().enabled = false;
                herocellModel.m_Get.SetActive(true);
                // OpenEffect waits 0.6 seconds before showing the summon effect, and runs on the
                // cell's MonoBehaviour.
                herocellModel.StartCoroutine(herocellModel.OpenEffect());
            }
        }

        public override void OnClickHeroBase()
        {
            base.OnClickHeroBase();

            // A hero lent to another hero gets a message instead of joining or leaving the team.
            if (herocellModel.m_Hero.HelpFight != null && herocellModel.m_Hero.HelpFight.EquipState == EHeroHelpFightState.HELP_OTHER)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("HelpFight", "heroInHelp"));
            }
            else
            {
                herocellModel.BattleEnter();
            }
        }

        /// <summary>
        /// A no answer does nothing; yes closes pages through ClosePagesRetainBottom before calling
        /// EnterSavePointReborn.
        /// </summary>
        private void RebornCallBack(bool yes)
        {
            if (yes)
            {
                UIPageManager.Instance.ClosePagesRetainBottom();
                MMOTeamDieManager.Instance.EnterSavePointReborn();
            }
        }
    }
}
