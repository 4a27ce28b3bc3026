/*
 * Drives the sparring button. A click opens the battle info page when a red point is pending, and
 * otherwise shows or hides a drop-down list of invite options. Each enable relabels the list
 * buttons, hides the list, syncs the red point from the data manager and subscribes to its change
 * event. Disable and destroy both unsubscribe.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CysaVel;

namespace CysaVel.UI
{
	public class UIQieCuoBtn : MonoBehaviour
	{
		public GameObject m_btns;//列表
		public GameObject m_Red;//红点
		public List<UILabel>m_btnLbs;


		private void OnEnable()
		{
			Init();
		}

		/// <summary>
		/// 切磋按钮回调
		/// </summary>
		public void OnClickQieCuo()
		{
			// Clicks do nothing unless the feature is open.
			if(QieCuoDataManager.Instance.IsOpenQieCuo)
			{
				if(QieCuoDataManager.Instance.IsHaveRed)
				{
					UIQieCuoBattlePlayerInfo.OpenUIQieCuoBattlePlayerInfo();
					// The flag is cleared before the refresh so the red point hides right after
					// the page opens.
					QieCuoDataManager.Instance.IsHaveRed = false;//改变红点
					m_Red.gameObject.SetActive(QieCuoDataManager.Instance.IsHaveRed);//显示红点
				}
				else
				{
					PlayeAni();
				}
			}

		}

		/// <summary>
		/// 初始化
		/// </summary>
		public void Init()
		{

			string[]btnTexts = new string[]{LanguageManager.Instance.GetText("Qiecuo","near"),
				LanguageManager.Instance.GetText("Qiecuo","friend"),
				LanguageManager.Instance.GetText("Qiecuo","union"),
				LanguageManager.Instance.GetText("Qiecuo","onekeyCall")};
			// Labels take texts by index, so their order must be near, friend, union, then one-key
			// call.
			for(int i=0;i<m_btnLbs.Count;i++)
			{
                m_btnLbs[i].text = btnTexts[i];
			}

			HideList();
			// Called with null so the current red point state shows before any event arrives.
			RedCallBack(null);
			SceneEventManager.Register(SceneEvent.Type.SEvet_QieCuo_RedPoint, RedCallBack);
		}


		//增删列表红点事件回调
		void RedCallBack(SceneEvent se)
		{
			m_Red.gameObject.SetActive(QieCuoDataManager.Instance.IsHaveRed);//显示红点
		}

		/// <summary>
		/// 列表动画
		/// </summary>
		private void PlayeAni()
		{
			if(m_btns.gameObject.activeSelf)
			{
				HideList();
			}
			else
			{
				ShowList();
			}
		}
		/// <summary>
		/// 隐藏列表
		/// </summary>
		private void HideList()
		{
			m_btns.gameObject.SetActive(false);
		}
		/// <summary>
		/// 显示列表
		/// </summary>
		private void ShowList()
		{
			// Y scale is zeroed before activation so the list starts collapsed, then the tween is
			// reset and played forward to grow it.
			m_btns.gameObject.transform.localScale = new Vector3(1, 0, 1);
			m_btns.gameObject.SetActive(true);
			var tween = m_btns.GetComponent<TweenScale>();
			tween.ResetToBeginning();
            tween.PlayForward();
		}



		/// <summary>
		/// 切磋按钮列表
		/// </summary>
		public void OnClickFriend()
		{
			HideList();
			// The three list handlers differ only in the first argument (0, 1, 2), and each passes
			// 1 as the second.
			UITeamInviteBox.OpenOnLineFriendsBox(0, 1);
		}

		public void OnClickNearbyPeople()
		{
			HideList();
			UITeamInviteBox.OpenOnLineFriendsBox(1,1);
		}

		public void OnClickUnion()
		{
			HideList();
			UITeamInviteBox.OpenOnLineFriendsBox(2, 1);
		}

		public void OnClickOneKeyCall()
		{
			QieCuoDataManager.Instance.OneKeyCall();
		}


		void OnDestroy()
		{
			SceneEventManager.UnRegister(SceneEvent.Type.SEvet_QieCuo_RedPoint, RedCallBack);
		}

		void OnDisable()
		{
			SceneEventManager.UnRegister(SceneEvent.Type.SEvet_QieCuo_RedPoint, RedCallBack);
		}
	}

}
