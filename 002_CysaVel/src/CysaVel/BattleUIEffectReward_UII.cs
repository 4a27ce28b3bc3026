/*
 * Fills a grid with reward cells that appear one by one. SetRewards starts a coroutine at once
 * when the object is active; otherwise it stores the list so OnEnable can start it later, because
 * a coroutine cannot run on an inactive object. The coroutine waits two frames, clears the grid,
 * then starts one delayed task per reward that builds a cell and repositions the grid. LoadEffect
 * clears the grid and places the effect under the effect anchor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using CysaVel.UI;
namespace CysaVel
{
	public class BattleUIEffectReward_UII : MonoBehaviour
	{
		public GameObject m_effectAnchor = null;
		public UIGrid m_grid = null;

		public void LoadEffect()
		{
			UITools.CleanParentChlid(m_grid.gameObject);
			GameObject effect = UITools.CreatObj("Effect/UI/mf_gongxihuode_01");
			effect.transform.parent = m_effectAnchor.transform;
			effect.transform.localScale = Vector3.one;
			effect.transform.localPosition = Vector3.zero;
			UITools.AddChildSafe(effect, m_effectAnchor);
		}
		private List<Reward> rewardList;
		public void SetRewards(List<Reward> list)
		{
			if(this.gameObject.activeInHierarchy)
				StartCoroutine(SetRewardsCoroutine(list));
			else
				rewardList = list;
		}
		void OnEnable()
		{
			// rewardList is kept after use, so each later enable rebuilds the same rewards.
			if(rewardList != null)
				StartCoroutine(SetRewardsCoroutine(rewardList));
		}
		void OnDisable()
		{

		}
		private IEnumerator SetRewardsCoroutine(List<Reward> list)
		{
			yield return 1;
			yield return 1;
			reward = list;
			index = 0;
			UITools.CleanParentChlid(m_grid.gameObject);
			if(reward == null || reward.Count <= index)
				yield break;

			for(int i = 0;  i < reward.Count; i ++)
			{
				// Delays grow with the index: four rewards appear at 0, 0.05, 0.10 and 0.15 s.
				StartCoroutine(CreatDel(index));
				index++;
			}
		}
		private int index = 0;
		private List<Reward> reward;
		private IEnumerator CreatDel(int index)
		{
			yield return new WaitForSeconds(index*0.05f);
			CreatCelle(index);
			m_grid.enabled = true;
			m_grid.Reposition();
		}

		private void CreatCelle(int index)
		{
			// The shared list is read when the delay ends, so a newer SetRewards call replaces it;
			// out-of-range indexes just return.
			if(reward == null || reward.Count <= index)
				return;

			GameObject ontime = new GameObject();
			ontime.transform.parent = m_grid.transform;
			ontime.transform.localScale = Vector3.one;


			UI.ItemIcon icon =UI.IconFact.CreateRewardItemIcon(reward[index],false);
			icon.transform.parent = ontime.transform;
			icon.transform.localScale = Vector3.one*0.8f;
			icon.gameObject.transform.localScale = new Vector3(0.8f,0.8f,0.8f);

			GameObject lab = UITools.CreatObj("UI/UICom/CommonLabel");
			lab.transform.parent = ontime  .transform;
			lab.transform.localScale = Vector3.one;
			lab.transform.localPosition = new Vector3(0,-62,0);

			UILabel label = lab.GetComponent<UILabel>();
			label.fontSize =16;

			string ReWardName = UICommon.GetItemName(reward[index]);
			int color = reward[index].GetQuality();
			label.text = "["+UICommon.GetGoodsQuaColor(color) +"]"+ReWardName;
		}
	}
}
