/*
 * Shows the world-boss battle result. Init locks the leave button and shows the killer when the
 * boss was killed. It then fills the player's own rank and the other rank rows, plus the join and
 * rank reward grids. Update runs a countdown from m_DownTime. When the countdown drops below zero,
 * the hint text changes and the leave button accepts clicks again, and leaving then goes through a
 * confirm box. Closing the page clears the result stored on the world-boss manager.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel;

namespace CysaVel.UI
{
    public class UIWorldBossResultPage : UIPage
    {
        public GameObject m_KillBoss;

        public UILabel m_KillName;

        public UILabel m_MyRankTitle;
        public UILabel m_MyRank;
        public UILabel m_Hurt;

        public UILabel m_CloseDecsLb;

        public GameObject m_LeaveBtn;

        public UIGrid m_PlayerRank;
        public UIGrid m_JionRewardGrid;
        public UIGrid m_RankRewardGrid;

        WorldBossBattleResultInfo m_Info;

        bool m_IsGo = false;
        /// <summary>
        /// Set only by this initializer, so the six seconds are counted once per page instance. If
        /// Init is called again after expiry, the button is unlocked again on the next frame.
        /// </summary>
        float m_DownTime = 6f;

        public void Init(WorldBossBattleResultInfo resultinfo)
        {
            // Leave stays unclickable until RefreshToLotteryTime finishes counting down.
            m_LeaveBtn.GetComponent<BoxCollider>().enabled = false;
            m_Info = resultinfo;
            // The kill marker is visible only when the boss was killed, and the killer name is
            // written only then.
            m_KillBoss.gameObject.SetActive(resultinfo.IsKill);
            if (m_Info.IsKill == true)
            {
                m_KillName.text = m_Info.KillerName;
            }
            m_IsGo = true;
            CreatPlayerRank();
            CreatJionReward();
            CreatRankReward();
        }

        void Update()
        {
            if (m_IsGo == true)
            {
                RefreshToLotteryTime();
            }
        }

        void RefreshToLotteryTime()
        {
            m_DownTime -= Time.deltaTime;
            // The check is strictly below zero. The label shows truncated seconds, so 5.7 reads
            // "5s" and the last second reads "0s".
            if (m_DownTime < 0)
            {
                m_CloseDecsLb.text = LanguageManager.Instance.GetText("common","clickLevae");
                m_IsGo = false;
                m_LeaveBtn.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                m_CloseDecsLb.text = LanguageManager.Instance.GetText("worldboss","endDownTime")+" "+(int)m_DownTime+"s";
            }
        }

        void CreatPlayerRank()
        {
            m_MyRankTitle.text = LanguageManager.Instance.GetText("arena", "myrankTitle");

            // Entry 0 fills the own-rank labels and is not repeated in the grid. The list needs at
            // least one entry; because the loop starts at 1, a single entry leaves the grid empty.
            m_MyRank.text = m_Info.RankPlayers[0].rank.ToString();
            m_Hurt.text = m_Info.RankPlayers[0].hurt.ToString();
            UITools.CleanParentChlid(m_PlayerRank.gameObject);
            for (int i = 1; i < m_Info.RankPlayers.Count ; i++)
            {
                UIWBResultRankCell wbresultranlcell = UITools.CreatObj("UI/Pages/WorldBoss/UIWBResultRankCell").GetComponent<UIWBResultRankCell>();
                wbresultranlcell.Init(m_Info.RankPlayers[i]);
                UITools.AddChild(wbresultranlcell.gameObject,m_PlayerRank.gameObject);
            }

            m_PlayerRank.GetComponent<UIGrid>().enabled = true;
            m_PlayerRank.Reposition();
        }

        void CreatJionReward()
        {
            UITools.CleanParentChlid(m_JionRewardGrid.gameObject);

            // Join rewards pass through UICommon.GetTotleRewards first, and one icon is made for
            // each reward it returns.
            List<Reward> rewards = UICommon.GetTotleRewards(m_Info.GetJoinRewards());

            foreach(Reward reward in rewards)
            {
                ItemIcon itemicon = IconFact.CreateItemIcon(reward);
                // Icons get depth 50 and a UIDragScrollView so that dragging an icon moves the
                // enclosing NGUI scroll view; they are also scaled to three quarters.
                UITools.SetDepth(itemicon.gameObject, 50);
                UITools.AddChild(itemicon.gameObject,m_JionRewardGrid.gameObject);

                itemicon.gameObject.AddComponent<UIDragScrollView>();
                itemicon.transform.localScale = new Vector3(0.75f,0.75f,0.75f);
            }
            m_JionRewardGrid.GetComponent<UIGrid>().enabled = true;
            m_JionRewardGrid.Reposition();
        }

        void CreatRankReward()
        {
            UITools.CleanParentChlid(m_RankRewardGrid.gameObject);

            // Same layout as the join rewards, but the source is GetRankReward.
            List<Reward> rewards = UICommon.GetTotleRewards(m_Info.GetRankReward());

            foreach(Reward reward in rewards)
            {
                ItemIcon itemicon = IconFact.CreateItemIcon(reward);
                UITools.SetDepth(itemicon.gameObject, 50);
                UITools.AddChild(itemicon.gameObject,m_RankRewardGrid.gameObject);

                itemicon.gameObject.AddComponent<UIDragScrollView>();
                itemicon.transform.localScale = new Vector3(0.75f,0.75f,0.75f);
            }
            m_RankRewardGrid.GetComponent<UIGrid>().enabled = true;
            m_RankRewardGrid.Reposition();
        }

        public override void DoClose()
        {
            base.DoClose();
            // Runs after the base close, so the manager stops holding the result once the page is
            // gone.
            WorldBossManager.Instance.WorldBossResult = null;
        }

        public void LeaveWorldBoss()
        {
            OnLeaveClick();
        }

        void OnLeaveClick()
        {
            string confirmWord = LanguageManager.Instance.GetText("common","OKSpace");
            string cancelWord = LanguageManager.Instance.GetText("common","cancelSpace");
            string title = LanguageManager.Instance.GetText("common","notice");
            string desc = string.Format(LanguageManager.Instance.GetText("common","clickLevae"));
            BoxManager.intance.CreateTextTipWithTitle(confirmWord,
                                                      cancelWord,title,
                                                      desc,
                                                      LeaveCallBack,false);
        }

        /// <summary>
        /// Only a confirmed choice leaves the scene.
        /// </summary>
        void LeaveCallBack(bool done)
        {
            if (done == true)
            {
                UII_LeaveBtn.LeaveScene();
            }
        }
    }
}
