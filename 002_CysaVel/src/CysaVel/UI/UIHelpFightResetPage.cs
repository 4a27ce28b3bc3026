/*
 * Confirms a reset of a hero's help-fight progress and shows what it returns. DoOpen reads the
 * "heroid" option, fills the hero icon and labels, and asks the hero's HelpFight for the reset
 * rewards, which fill the grid. The confirm button reads the ruby cost from config and opens a
 * two-button box; only a confirmed choice sends the reset. On success the stored reward list is
 * shown on a reward attention page and this page closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIHelpFightResetPage : UIPage
    {
        public UIWidget m_heroAnchor;
        public UILabel m_heroLevelLb;
        public UILabel m_heroNameLb;
        public UILabel m_heroFightPointLb;
        public UISprite m_heroType;
        public UILabel m_DesLb;
        public UILabel m_restoreDesLb;
        public UILabel m_helpFightLevelLb;
        public UIGrid m_grid;
        public UILabel m_confirmLb;
        private Hero m_hero;
        /// <summary>
        /// Filled by the reward preview and passed to the reward page after a successful reset, so
        /// the page shows the list from the preview.
        /// </summary>
        private List<Reward> m_rewards;
           
        /// <summary>
        /// Init reads only m_hero, so DoOpen must set it first.
        /// </summary>
        private void Init()
        {
            //Hero icon
            UITools.CleanParentChlid(m_heroAnchor.gameObject);
            var heroIcon = IconFact.CreateHeroIcon(m_hero);
            UITools.AddChild(heroIcon.gameObject, m_heroAnchor.gameObject);
            UITools.SetDepth(heroIcon.gameObject, m_heroAnchor.depth);
            string levey = LanguageManager.Instance.GetText("common", "level");//等级
            m_heroLevelLb.text = levey + m_hero.Level;
            m_heroNameLb.text = UICommon.GetHeroNameByStarAndQua(m_hero);
            // The level is wrapped in NGUI color tags: "[-]" ends the format string's current
            // color and "[ffffff]" turns the text after it white.
            m_helpFightLevelLb.text = string.Format(LanguageManager.Instance.GetText("HelpFight", "helpFightLevel"), "[-]" + m_hero.HelpFight.Level.Level + "[ffffff]");
            string fightText = LanguageManager.Instance.GetText("zhenRong", "heropowertitle");//战力
            // The markup gives a tan caption followed by a white value, for example
            // "[D49C61]Power:  [-][ffffff]1200[-]".
            m_heroFightPointLb.text = "[D49C61]" + fightText + ":  [-][ffffff]" + m_hero.FightPower.BaseValue + "[-]";
            m_heroType.spriteName = UICommon.GetHeroTypeSprite(m_hero.Model.careerId);    
            m_DesLb.text = LanguageManager.Instance.GetText("HelpFight", "resetDes");
            m_restoreDesLb.text = LanguageManager.Instance.GetText("HelpFight", "restoreDes");
            m_confirmLb.text = LanguageManager.Instance.GetText("HelpFight", "confirmDecompose");    
        }

        protected override void DoOpen()
        {
            base.DoOpen();
            string idStr = GetOptionValue("heroid");
            int id = 0;
            // A missing or non-numeric heroid leaves the page unfilled and sends no request.
            if (!int.TryParse(idStr, out id))
            {
                return;
            }
            m_hero = HeroManager.Instance.GetHero(id);
            Init();
            // The rewards arrive in OnRecieveResetInfo.
            m_hero.HelpFight.GetResetRewardInfo(OnRecieveResetInfo);
        }

        private void OnRecieveResetInfo(int errorCode, object itemList,object info)
        {
            if (errorCode == 0)
            {
                // The grid is cleared first, so each successful reply replaces the icons rather
                // than adding to them.
                UITools.CleanParentChlid(m_grid.gameObject);
                m_rewards = (List<Reward>)itemList;
                for (int i = 0; i < m_rewards.Count; i++)
                {
                    ItemIcon item = IconFact.CreateRewardItemIcon(m_rewards[i]);
                    UITools.AddChildAutoDepth(item.gameObject, m_grid.GetComponent<UIWidget>());
                    // Each icon is shrunk to three quarters of its size before the grid lays it
                    // out.
                    item.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
                }
                m_grid.Reposition();
            }
        }

        public void OnConfirmButton()
        {
            // The config value is a comma-separated list, and its third field is the ruby amount
            // shown in the box, so it needs at least three fields.
            string costStr = ConfigManager.Instance.DictConfigValue(DictCommonConfigEnum.ZhuzhenResetCost);
            string[] costs = costStr.Split(',');
            BoxManager.intance.CreatNeedEcomTwoBtnBox(
                LanguageManager.Instance.GetText("HelpFight", "resetCost"),
                ShowEconomyEnum.Ruby, costs[2],
                LanguageManager.Instance.GetText("HelpFight", "resetContinue") ,
                (done) =>
                {
                    //重置回调
                    if (done)
                    {
                        LogFact.Inst().LogError("send ResetHelpFight ................");
                        // The reset request goes out only when the player confirms; a cancelled
                        // box does nothing.
                        m_hero.HelpFight.ResetHelpFight(OnResetMessageRecv);
                    }
                },
                LanguageManager.Instance.GetText("HelpFight", "HelpFightResetTitle") ,
                string.Empty, string.Empty, string.Empty, false);
        }

        private void OnResetMessageRecv(int errorcode, object obj1, object obj2)
        {            
            if (errorcode == 0)
            {
                GameObject go = UITools.CreatObj("UI/Pages/Task/TaskRewardAttentionPage");
                TaskRewardAttentionPage reawarattentionpage = go.GetComponent<TaskRewardAttentionPage>();
                // The attention page is opened before SetReward fills it with the preview rewards,
                // and this page then closes.
                UIAttentionPageManager.Instance.OpenPage(reawarattentionpage);
                reawarattentionpage.SetReward(m_rewards);
                Close();
            }
        }

        public void OnRuleButton()
        {
            // The shared rule box is told which rules to show through the type option.
            UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=HelpFightReset", true);
        }
    }
}
