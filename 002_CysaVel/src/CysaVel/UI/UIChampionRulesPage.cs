/*
 * Shows the tournament rules page, which holds a description text and one reward row per rank
 * tier. OpenChampionRulePage first asks ChampionsManager to fetch the reward info, and the
 * callback opens the page only when it reports error code 0. That way championsRuleInfo.rewards is
 * filled before DoOpen calls Init. Each tier becomes a UIRewardItemRow added under
 * m_RankRewardGrid.
 */
using System.Collections.Generic;
using UnityEngine;

// <summary>
// 锦标赛-规则
// </summary>
namespace CysaVel.UI {
    public class UIChampionRulesPage : UIPage {
        public UITable m_Grid;
        public UIScrollView m_Sroll;
        public UILabel m_BattleInfoTitle;
        public UILabel m_BattleInfoDecs;
        public UILabel m_RankRewardTitle;
        public UIGrid m_RankRewardGrid;

        protected override void DoOpen() {
            base.DoOpen();
            Init();
        }

        public void Init() {
            InitBaseRuleText();
            InitRewardList();
            // The outer table is laid out last, after the reward grid has been filled and
            // repositioned, so it lays out with the reward rows already in place.
            m_Grid.enabled = true;
            m_Grid.Reposition();
        }

        // 基本文本
        private void InitBaseRuleText() {
            m_BattleInfoDecs.text = LanguageManager.Instance.GetText("zhengba", "gameRuleDesc");
        }

        // 排名奖励
        private void InitRewardList() {
            m_RankRewardTitle.text = LanguageManager.Instance.GetText("arena", "pvpRankReward");
            List<PB.ChampionReward> rewardInfo = ChampionsManager.Instance.championsRuleInfo.rewards;
            for (int i = 0; i < rewardInfo.Count; i++) {
                UIRewardItemRow row = UITools.CreatObj("UI/Pages/ZhengBa/UIRewardItemRow").GetComponent<UIRewardItemRow>();
                // Each protobuf reward entry is copied into a Reward built from its classId, objId
                // and valNum. A tier with no entries yields a row with only its title.
                List<Reward> rewards = new List<Reward>();
                var vo = rewardInfo[i];
                for (int j = 0; j < vo.rewards.Count; j++) {
                    var reward = vo.rewards[j];
                    Reward r = new Reward(reward.classId, reward.objId, reward.valNum);
                    rewards.Add(r);
                }
                row.Init(vo.itemTitle, rewards, m_Sroll);
                UITools.AddChild(row.gameObject, m_RankRewardGrid.gameObject);
            }
            m_RankRewardGrid.enabled = true;
            m_RankRewardGrid.Reposition();
        }

        public static void OpenChampionRulePage() {
            ChampionsManager.Instance.championsRuleInfo.GetChampionRewardInfo(GetReward);
        }

        /// <summary>
        /// A nonzero error code leaves the page unopened and shows no message.
        /// </summary>
        public static void GetReward(int errorCode, object extraObj, object customObj) {
            if (errorCode == 0) {
                UIPageManager.Instance.OpenPage("ZhengBa/UIChampionRulesPage");
            }
        }
    }
}
