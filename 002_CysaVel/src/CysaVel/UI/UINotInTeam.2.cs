using System.Collections.Generic;
using UnityEngine;

using CysaVel;
using CysaVel.UI;

namespace CysaVel.UI
{
	/// <summary>
	/// Panel for players without a team: suggested teams, create team, and the shout with its
	/// cooldown.
	/// </summary>
	public class UINotInTeam : MonoBehaviour
	{
		public List<UILabel> m_fixedLabel;
		public UIGrid m_grid;
		public GameObject m_teamCellPref;
		public UITeamPage m_teampage;
		public GameObject m_shoutBtn;

		private int m_timerId;
		private int m_leftTime;

		public void Show()
		{
			gameObject.SetActive (true);
			Init ();
			OnRefresh ();
		}
		
		public void Hide()
		{
			gameObject.SetActive (false);
			TimerFactory.GetInstance().Remove(m_timerId);
		}

		/// <summary>
		/// Clears the FindTeamCallback set in Init so results no longer reach this panel.
		/// </summary>
		void OnDestroy()
		{
			TeamManager.Instance.FindTeamCallback = null;
			TimerFactory.GetInstance().Remove(m_timerId);
		}

		void Init()
		{
			// Order matches m_fixedLabel. Index 2 is the shout label that the timer updates.
			string[] key_str = new string[]{"teamTuijian","createTeam","onekeyShout"};
			for(int i=0; i<m_fixedLabel.Count;i++)
			{
				m_fixedLabel[i].text = LanguageManager.Instance.GetText("team", key_str [i]);
			}

			//恢复timer
			int coldTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamOneKeyChatColdTime);
			
			// Same math as in UIInTeam: a cold time of 60 with the last shout 45900 ms ago shows
			// 15.
			m_leftTime = coldTime - (int)((ServerTimerTool.ServerUtcNow - TeamManager.Instance.LastShoutTime) / 1000);
			if(m_leftTime > 0)
			{
				m_fixedLabel[2].text = LanguageManager.Instance.GetText("team", "onekeyShout")+ string.Format("({0}s)", m_leftTime);
				m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, UpdateTimer, true, false, true);
			}
			else
			{
				m_fixedLabel[2].text = LanguageManager.Instance.GetText("team", "onekeyShout");
			}
			if(SceneManager.Instance.battleType == DictBattleTypeEnum.DragonTreasure)
			{
				m_shoutBtn.SetActive(false);
			}

			// Set inside Init, which Show runs before OnRefresh, so the FindTeam result reaches
			// UpdateTeamList.
			TeamManager.Instance.FindTeamCallback = UpdateTeamList;
		}


		/// <summary>
		/// Shows at most the first three teams.
		/// </summary>
		void UpdateTeamList(object obj)
		{
			List<ClientSceneTeamInfo> teamlist = obj as List<ClientSceneTeamInfo>;
			UITools.CleanParentChlid(m_grid.gameObject);
			
			int index = teamlist.Count;

			for (int i = 0; i < index; i++)
			{
				if(i >= 3)
				{
					break;
				}
				GameObject tempcell_obj = UITools.CreatObj(m_teamCellPref);
				tempcell_obj.SetActive(true);
				tempcell_obj.GetComponent<UISuggestTeamCell>().Init(teamlist[i]);
				m_grid.AddChild(tempcell_obj.transform);
				tempcell_obj.transform.localScale = Vector3.one;
			}
			
		}

		public void OnRefresh()
		{
			TeamManager.Instance.FindTeam (m_teampage.m_purposeMenu.GetCurValue (), m_teampage.m_levelMenu.GetCurValue (), true);
		}

		public void OnCreateTeam()
		{
			if(ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.TEAM))
			{
				TeamManager.Instance.CreateTeam(m_teampage.m_purposeMenu.GetCurValue (), m_teampage.m_levelMenu.GetCurValue ());
			}
		}

		public void OnOneKeyShout()
		{
			int coldTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamOneKeyChatColdTime);
			// The comparison is strictly greater: a shout is allowed only after more than the full
			// cold time.
			if((ServerTimerTool.ServerUtcNow - TeamManager.Instance.LastShoutTime) / 1000 > coldTime)
			{
				TeamManager.Instance.OnekeyShout(m_teampage.m_purposeMenu.GetCurValue (),false);

				TimerFactory.GetInstance().Remove(m_timerId);
				m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, UpdateTimer, true, false, true);
				m_leftTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamOneKeyChatColdTime);

				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "shoutSended"));
			}
			else{
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "shoutcolddown"));
			}
		}

		void UpdateTimer(string str)
		{
			m_leftTime--;
			m_fixedLabel[2].text = LanguageManager.Instance.GetText("team", "onekeyShout") + string.Format("({0}s)", m_leftTime);
			if(m_leftTime <= 0)
			{
				m_fixedLabel[2].text = LanguageManager.Instance.GetText("team", "onekeyShout");
			}
		}
	}
}
