/*
 * Shows one arena reward tier, either a point reward or a rank reward, with its item icons and
 * claim state. Each Init overload records the type, sets the claimed and eligible flags through
 * property setters, and fills the grid. OnClickGet sends the matching claim request. A successful
 * reply marks the cell claimed and opens the reward popup; failures change nothing.
 */
using System.Collections.Generic;

using UnityEngine;

namespace CysaVel.UI
{
	public class UIArenaRewardCell : MonoBehaviour
	{
		public enum RewardType
		{
			PointReward,
			RankReward
		}

		private const float ICON_SIZE = 85f;

		public UILabel m_NeedPointLb;
		public UILabel m_CanGetLb;
		public GameObject m_CanGetObj;
		public GameObject m_HasGetObj;
		public GameObject m_GetTipObj;

		public UIGrid m_Grid;
		public UILabel m_NotPointLb;
		public UISprite m_bg;

		private ArenaPointReward m_ArenaPointReward;
		private ArenaRankReward m_ArenaRankReward;
		private bool m_IsGetReward = false;
		private bool m_IsCanReward = false;

		private RewardType m_rewardType;

		/// <summary>
		/// Write-only; switches between the claim button and the claimed marker.
		/// </summary>
		public bool IsGetReward
		{
			set
			{
				m_IsGetReward = value;
				m_CanGetObj.SetActive(!m_IsGetReward);
				m_HasGetObj.SetActive(m_IsGetReward);
			}
		}

		public bool IsCanReward
		{
			// Also picks the not-eligible text by reward type, so m_rewardType must be set before
			// this setter runs, as both Init overloads do.
			set
			{
				m_IsCanReward = value;
				m_GetTipObj.SetActive(m_IsCanReward);
				m_NotPointLb.gameObject.SetActive(!m_IsCanReward);
				if (m_rewardType == RewardType.PointReward)
				{
					m_NotPointLb.text = LanguageManager.Instance.GetText("common", "noPoint");
				}
				else
				{
					m_NotPointLb.text = LanguageManager.Instance.GetText("arena", "rankNotReach");
				}
			}
		}

		public void Init(ArenaPointReward reward, bool isGetReward, bool isCanReward = true)
		{
			m_rewardType = RewardType.PointReward;
			m_ArenaPointReward = reward;
			IsGetReward = isGetReward;
			IsCanReward = isCanReward;
			// Shows the required point count followed by the localized word, wrapped in colour
			// markup.
			m_NeedPointLb.text = m_ArenaPointReward.NeedPoint.ToString() + "[ffeabf]" + LanguageManager.Instance.GetText("arena", "point") + "[-]";
			m_CanGetLb.text = LanguageManager.Instance.GetText("arena", "arrive");
			InitRewards(m_ArenaPointReward.Rewards);
		}

		public void Init(ArenaRankReward reward, bool isGetReward, bool isCanReward = true)
		{
			m_rewardType = RewardType.RankReward;
			m_ArenaRankReward = reward;
			IsGetReward = isGetReward;
			IsCanReward = isCanReward;
			m_NeedPointLb.text = m_ArenaRankReward.NeedRank.ToString() + "[ffeabf]" + LanguageManager.Instance.GetText("arena", "indexRank") + "[-]";
			m_CanGetLb.text = LanguageManager.Instance.GetText("arena", "receive");
			InitRewards(m_ArenaRankReward.Rewards);
		}

		/// <summary>
		/// Appends icons without clearing the grid. The drag component on each frame lets a drag on
		/// an icon scroll the enclosing view.
		/// </summary>
		void InitRewards(List<Reward> rewardList)
		{
			List<Reward> rewards = rewardList;
			for (int i = 0; i < rewards.Count; i++)
			{
				ItemIcon icon = IconFact.CreateRewardItemIcon(rewards[i], false, null);
				UITools.AddChild(icon.gameObject, m_Grid.gameObject);
				UITools.SetDepth(icon.gameObject, 15);
				icon.SetShowGoodsTip();
				icon.m_frame.gameObject.AddComponent<UIDragScrollView>();
				icon.SetSize(ICON_SIZE, ICON_SIZE);
			}
			m_Grid.enabled = true;
			m_Grid.Reposition();
		}

		public void OnClickGet()
		{
			switch (m_rewardType)
			{
				case RewardType.PointReward:
					List<int> argList = new List<int>();
					argList.Add(m_ArenaPointReward.Id);
					// Point rewards are claimed with a list of ids; here it holds only this tier's
					// id.
					ArenaManager.Instance.ReceiveArenaPointReward(argList, new LogicDelegate(OnClickGetCallBack), null);
					break;
				case RewardType.RankReward:
					ArenaManager.Instance.ReceiveArenaTopRankReward(m_ArenaRankReward.Id, new LogicDelegate(OnClickGetCallBack), null);
					break;
			}
		}

		/// <summary>
		/// On success marks the cell claimed before showing the items; error codes are ignored.
		/// </summary>
		private void OnClickGetCallBack(int errorCode, object extraObj, object customObj)
		{
			switch (m_rewardType)
			{
				case RewardType.PointReward:
					if (errorCode == 0)
					{
						Refresh();
						BoxManager.intance.CreatGetRewardPage(m_ArenaPointReward.Rewards);
					}
					break;
				case RewardType.RankReward:
					if (errorCode == 0)
					{
						Refresh();
						BoxManager.intance.CreatGetRewardPage(m_ArenaRankReward.Rewards);
					}
					break;
			}
		}

		private void Refresh()
		{
			IsGetReward = true;
		}
	}
}
