/*
 * Drives a hero cell on the MMO leader page, reading team membership from UIBattleShowHero and
 * death state from MMOTeamDieManager. For an owned hero, InitBase ungrays the cell and
 * MineHeroBase sets the in-team flag and Battle mask reason, then the dead look, then the
 * help-fight marker. An unowned hero runs that path too through NoneMineHero, is then grayed, and
 * is offered summoning when enough summon goods are held. Clicks check death first, then
 * help-fight lending, and otherwise call BattleEnter.
 */
using UnityEngine;
namespace CysaVel.UI
{
    public class HeroShowMMOCell : HeroShowBaseCell
    {
        public HeroShowMMOCell()
        {
        }
        public override void InitRedPointBase()
        {
            base.InitRedPointBase();
            // The hero red tip is hidden and only the summon tip is set up.
            herocellModel.m_heroTip.HideTip();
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

            UIBattleShowHero temppage = (UIBattleShowHero)UIPageManager.Instance.GetPage("Fuben/UIBattleShowHero");
            // m_IsHeroBattle ends false in both branches, overriding the value MineHero set just
            // before this call.
            if (herocellModel.IsInTeam(temppage.m_Team))
            {
                herocellModel.m_IsBattle.gameObject.SetActive(true);
                // Recorded under the Battle reason so a HelpFight reason from
                // ShowHelpFightTip(true) cannot clear it; the mask shows while either reason is
                // true.
                herocellModel.SetHeroMash(EHeroShowMashReason.Battle, true);
                herocellModel.m_IsHeroBattle.gameObject.SetActive(false);
            }
            else
            {
                herocellModel.m_IsBattle.gameObject.SetActive(false);
                herocellModel.SetHeroMash(EHeroShowMashReason.Battle, false);
                herocellModel.m_IsHeroBattle.gameObject.SetActive(false);
            }

            // A dead hero is grayed after the team flags, and InitBase's ungraying ran earlier, so
            // the gray stays.
            if (MMOTeamDieManager.Instance.IsDieByHeroid(herocellModel.m_HeroId))
            {
                DiedHero();
            }
            herocellModel.ShowHelpFightTip(true);
        }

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
            // Only when held goods reach the needed count, for example 30 of 30, is the summon
            // label shown with its collider disabled and the effect started 0.6 seconds later on
            // the cell's MonoBehaviour.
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

            if (MMOTeamDieManager.Instance.IsDieByHeroid(herocellModel.m_HeroId))
            {
                string reborn = LanguageManager.Instance.GetText("battle", "reborn");
                string leave = LanguageManager.Instance.GetText("battle", "leave");
                string title = LanguageManager.Instance.GetText("battle", "title");
                string con2 = LanguageManager.Instance.GetText("zhenRong", "isdienochange");
                // The dialog's answer goes to RebornCallBack; BattleEnter is not reached for a
                // dead hero.
                BoxManager.intance.CreateTextTipWithTitle(reborn, leave, title, con2, RebornCallBack, false);
            }
            else
            {
                // A hero lent to another hero only gets a message.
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
        /// A no answer does nothing; yes closes pages and then asks MMOTeamDieManager to revive at
        /// the save point.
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
