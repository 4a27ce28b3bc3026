/*
 * Drives a hero cell on the dungeon team page. Team membership comes from the UIBattleShowHero
 * page and fallen heroes are tracked by MMOTeamDieManager. Owned heroes get their in-team flag and
 * Battle mask reason, then a grayed dead look if they died. Unowned heroes get a summon prompt
 * when enough summon goods are held. A click on a dead hero opens a revive dialog; other clicks
 * pass the help-fight check and go to BattleEnter.
 */
using UnityEngine;
namespace CysaVel.UI
{
    public class HeroShowFubenCell : HeroShowBaseCell
    {
        public HeroShowFubenCell()
        {
        }
        public override void InitRedPointBase()
        {
            base.InitRedPointBase();
            // Only the summon red tip is shown here; the hero tip is hidden.
            herocellModel.m_heroTip.HideTip();
            //召唤红点
            herocellModel.m_heroTipSummon.InitHeroTip(herocellModel.m_HeroId, TipRedShowType.HeroSummon);
        }

        public override void InitBase()
        {
            base.InitBase();
            // GrayObj(false) runs before MineHero, so a gray applied later by DiedHero is not
            // undone.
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
            // IsInTeam scans the team dictionary's values for this hero id; m_IsHeroBattle is
            // cleared either way, replacing the value MineHero set.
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

            // Checked after the team flags so the dead look is applied last.
            if (MMOTeamDieManager.Instance.IsDieByHeroid(herocellModel.m_HeroId))
            {
                DiedHero();
            }
            herocellModel.ShowHelpFightTip(true);
        }

        /// <summary>
        /// Grays the whole cell, hides the hero property block and shows the dead marker.
        /// </summary>
        void DiedHero()
        {
            UITools.GrayObj(herocellModel.gameObject, true);
            herocellModel.m_HeroProp.SetActive(false);
            herocellModel.m_IsDie.gameObject.SetActive(true);
        }

        /// <summary>
        /// 没有拥有的英雄的展示
        /// </summary>
        public override void NoMineHeroBase()
        {
            base.NoMineHeroBase();
            // For example, holding 12 of 30 summon goods skips this block, so no summon label or
            // effect appears.
            if ((float)GoodsManager.Instance.GetGoodsNum(HeroManager.Instance.GetHero(herocellModel.m_HeroId).SummonGoodsId) >= (float)HeroManager.Instance.GetHero(herocellModel.m_HeroId).SummonGoodsNum)
            {
                herocellModel.m_GetInfo.text = LanguageManager.Instance.GetText("zhenRong", "sumTitle");
                herocellModel.m_Get.GetComponent<BoxCollider>().enabled = false;
                herocellModel.m_Get.SetActive(true);
                herocellModel.StartCoroutine(herocellModel.OpenEffect());
            }
        }

        public override void OnClickHeroBase()
        {
            base.OnClickHeroBase();

            // Death is checked before help-fight state, so a dead hero always gets the revive
            // dialog and never reaches BattleEnter.
            if (MMOTeamDieManager.Instance.IsDieByHeroid(herocellModel.m_HeroId))
            {
                string reborn = LanguageManager.Instance.GetText("battle", "reborn");
                string leave = LanguageManager.Instance.GetText("battle", "leave");
                string title = LanguageManager.Instance.GetText("battle", "title");
                string con2 = LanguageManager.Instance.GetText("zhenRong", "isdienochange");
                BoxManager.intance.CreateTextTipWithTitle(reborn, leave, title, con2, RebornCallBack, false);
            }
            else
            {
                if (herocellModel.m_Hero.HelpFight != null && herocellModel.m_Hero.HelpFight.EquipState == EHeroHelpFightState.HELP_OTHER)
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("HelpFight", "heroInHelp"));
                }
                else
                {
                    herocellModel.BattleEnter();
                }
            }
        }

        /// <summary>
        /// A no answer does nothing; yes closes pages through ClosePagesRetainBottom and then calls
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
