/*
 * Drives the team panel shown while the player is in a team. Show activates it and runs Init,
 * which fills the button labels, restores three countdowns from server-time stamps held by
 * TeamManager, registers the gather callbacks and builds the member grid. Each countdown keeps a
 * seconds counter and a TimerFactory id. Its tick handler decrements the counter, rewrites a label
 * and removes its own timer at the end, and Hide and OnDestroy remove all three. The center
 * button's action and label depend on m_curPurpose and m_teamPage.IsReady. Several of its paths
 * request data and come back through a callback that sets IsReady and calls OnCenterBtn again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using CysaVel;
using CysaVel.PB;
using CysaVel.UI;

namespace CysaVel.UI
{
	public class UIInTeam : MonoBehaviour
	{
		// left btn
		public UILabel m_leftBtnWord;

		// right btn
		public GameObject m_rightBtn;
		public UILabel m_rightBtnWord;

		//center btn
		public GameObject m_centerBtn;
		public UILabel m_centerBtnWord;

		// stop follow
		public GameObject m_gatherBtn;
		public UILabel m_stopFollowWord;

		public UILabel m_gatherWord;
		public UILabel m_gatherTimer;

		public UIGrid m_grid;
		public GameObject m_memberPref;
		public UITeamPage m_teamPage;

		/// <summary>
		/// Purpose value read from the team page's purpose menu; it selects the center button's
		/// label, countdown and action. Values 6 to 8 map to union activity 1 to 3 by subtracting
		/// 5.
		/// </summary>
		private int m_curPurpose = 0;

		/// <summary>
		/// Timer ids and seconds left for three countdowns: 1 is the one-key shout cooldown on the
		/// right button, 2 the task confirm cooldown on the center button, 3 the gather cooldown on
		/// m_gatherTimer. Each id is removed before a new timer is stored in it, so one field never
		/// tracks two running timers.
		/// </summary>
		private int m_timerId = 0;
		private int m_timerId2 = 0;
		private int m_timerId3 = 0;
		private int m_leftTime = 0;
		private int m_leftTime2 = 0;
		private int m_leftTime3 = 0;

		/// <summary>
		/// Member cells keyed by PlayerId, rebuilt by UpdateMemberList; the gather callbacks look
		/// players up here and skip ids that have no entry, such as empty slots.
		/// </summary>
		private Dictionary<Int64, UITeamMemberCell> m_memberList = null;

		public void Show()
		{
			gameObject.SetActive (true);
			Init ();
		}

		public void Hide()
		{
			gameObject.SetActive (false);
			// Removing the timers stops tick handlers from writing to the hidden panel's labels;
			// Init recomputes each countdown from the stored timestamps on the next Show.
			TimerFactory.GetInstance ().Remove (m_timerId);
			TimerFactory.GetInstance ().Remove (m_timerId2);
			TimerFactory.GetInstance ().Remove (m_timerId3);
		}

		void OnDestroy()
		{
			// Unregisters each callback this panel may have added, so the managers stop calling
			// into a destroyed component.
			RingTaskManager.Instance.UnRegisterGetInfoCallback(OnRingTaskInfoCallback);
			TeamManager.Instance.RemoveRecvGatherOrderCallback (OnRecvGatherOrder);
			TeamManager.Instance.RemoveRecvGatherStatusCallback (OnRecvGatherAnswer);
			TimerFactory.GetInstance ().Remove (m_timerId);
			TimerFactory.GetInstance ().Remove (m_timerId2);
			TimerFactory.GetInstance ().Remove (m_timerId3);
		}
			
		void Init()
		{
			// Set to true on every show; OnCenterBtn's union-copy branch refuses only when this
			// flag is false.
			TeamManager.Instance.isUnionMember = true;
			m_leftBtnWord.text = LanguageManager.Instance.GetText("team", "quitTeam");

			// UpdatePurpose decides the center button's visibility, label and task countdown for
			// the purpose read here.
			m_curPurpose = m_teamPage.m_purposeMenu.GetCurValue();
			UpdatePurpose(m_curPurpose);

			if(TeamManager.Instance.IsMyselfLeader())
			{
				m_gatherBtn.SetActive(true);
				m_stopFollowWord.text = LanguageManager.Instance.GetText("team", "stopFollow");
				m_gatherWord.text = LanguageManager.Instance.GetText("team", "gatherMember");
				m_gatherTimer.text = string.Empty;

				// Gather cooldown check: elapsed milliseconds since LastConfirmTime are divided by
				// 1000 to get seconds. Example: with a cooldown of 30 and a last confirm 12000 ms
				// ago, 12 < 30, so m_leftTime3 becomes 18 and the countdown resumes.
				if((ServerTimerTool.ServerUtcNow - TeamManager.Instance.LastConfirmTime) / 1000 <
				   ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamGatherColdTime))
				{
					m_leftTime3 = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamGatherColdTime) - (int)(ServerTimerTool.ServerUtcNow - TeamManager.Instance.LastConfirmTime) / 1000;
					TimerFactory.GetInstance ().Remove (m_timerId3);
					m_timerId3 = TimerFactory.GetInstance ().CreateAndStart (1000, UpdateGatherCD, true, false, true);
					// Called once right away so the label shows the remaining seconds before the
					// first tick.
					UpdateGatherCD(string.Empty);
				}
			}
			else
			{
				m_gatherBtn.SetActive(false);
				// Non-leaders get a toggle label that reflects whether they currently follow the
				// leader; OnStopFollowBtn performs the matching action.
				if(TeamManager.Instance.IsFollowing)
				{
					m_stopFollowWord.text = LanguageManager.Instance.GetText("team", "cancleFollow");
				}
				else
				{
					m_stopFollowWord.text = LanguageManager.Instance.GetText("team", "followLeader");
				}
			}

			if(SceneManager.Instance.battleType == DictBattleTypeEnum.DragonTreasure)
			{
				m_rightBtn.SetActive(false);
			}
			int coldTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamOneKeyChatColdTime);

			// Shout cooldown left in seconds. Example: cooldown 60 and a last shout 45000 ms ago
			// give 60 - 45 = 15, shown as (15s) and counted down by UpdateTimer. Zero or a
			// negative value means ready and shows the plain label.
			m_leftTime = coldTime - (int)((ServerTimerTool.ServerUtcNow - TeamManager.Instance.LastShoutTime) / 1000);
			if(m_leftTime > 0)
			{
				m_rightBtnWord.text = LanguageManager.Instance.GetText("team", "onekeyShout")+ string.Format("({0}s)", m_leftTime);
				TimerFactory.GetInstance().Remove(m_timerId);
				m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, UpdateTimer, true, false, true);
			}
			else
			{
				m_rightBtnWord.text = LanguageManager.Instance.GetText("team", "onekeyShout");
			}

			// Both handlers read m_memberList, which UpdateMemberList fills next.
			TeamManager.Instance.AddRecvGatherOrderCallback (OnRecvGatherOrder);
			TeamManager.Instance.AddRecvGatherStatusCallback (OnRecvGatherAnswer);
			UpdateMemberList();
		}

		/// <summary>
		/// The center button is shown only to the leader, and only when TeamManager's current
		/// TeamPurpose, not p, is neither 9 nor 10.
		/// </summary>
		public void UpdatePurpose(int p)
		{
			m_curPurpose = p;
			if(TeamManager.Instance.IsMyselfLeader() && TeamManager.Instance.TeamPurpose != 9 && TeamManager.Instance.TeamPurpose != 10)
			{
				m_centerBtnWord.text = GetCenterBtnWord ();
				m_centerBtn.SetActive (true);
				SetTaskCD();

				// Purposes 6 to 8 mark the team page as a union copy; every other purpose clears
				// the flag.
				if(m_curPurpose == 6 || m_curPurpose == 7 || m_curPurpose == 8)
					m_teamPage.IsUnionCopy = true;
				else
					m_teamPage.IsUnionCopy = false;
			}
			else
				m_centerBtn.SetActive (false);
		}

		/// <summary>
		/// Only purposes 1 to 3 have a task confirm cooldown; any other purpose returns without
		/// touching the label that UpdatePurpose already set.
		/// </summary>
		void SetTaskCD()
		{
			int taskColdTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamConfirmTaskTime);
			string btnWord = GetCenterBtnWord();
			switch(m_curPurpose)
			{
			case 1:
			case 2:
			case 3:
				// Example: a confirm time of 20 and a stamp 5000 ms ago give 20 - 5 = 15 seconds
				// left.
				m_leftTime2 = taskColdTime - (int)((ServerTimerTool.ServerUtcNow - TeamManager.Instance.LastTaskConfirmTime) / 1000);

				break;
			default:
				return;
			}

			if(m_leftTime2 > 0)
			{
				m_centerBtnWord.text = btnWord + string.Format("({0}s)", m_leftTime2);
				TimerFactory.GetInstance().Remove(m_timerId2);
				m_timerId2 = TimerFactory.GetInstance().CreateAndStart(1000, UpdateTaskTimer, true, false, true);
			}
			else
			{
				m_centerBtnWord.text = btnWord;
			}
		}

		/// <summary>
		/// Always builds four cells. Slots below the member count are filled from TeamMemberList in
		/// order, and the rest get the empty Init. Old children are removed first, so repeated
		/// calls don't stack cells.
		/// </summary>
		void UpdateMemberList()
		{
			if(null == m_memberList)
				m_memberList = new Dictionary<long, UITeamMemberCell>();
			m_memberList.Clear();

			UITools.CleanParentChlid (m_grid.gameObject);
			long unionId = TeamManager.Instance.GetMyUnionId ();
			int i = 0;
			while(i < 4)
			{
				GameObject obj = UITools.CreatObj (m_memberPref);
				obj.SetActive (true);
				UITeamMemberCell cell = obj.GetComponent<UITeamMemberCell> ();
				if (i < TeamManager.Instance.TeamMemberList.Count)
				{
					ClientSceneTeamMemberInfo teamInfo = TeamManager.Instance.TeamMemberList [i];
					cell.Init (teamInfo, unionId);
					// A repeated PlayerId would overwrite the earlier entry, leaving only the
					// later cell reachable by gather updates.
					m_memberList[teamInfo.PlayerId] = cell;
				}
				else
				{
					cell.Init ();
				}
				m_grid.AddChild (obj.transform);
				obj.transform.localScale = Vector3.one;
				// Z is reset to 0 after the cell joins the grid; x and y are kept.
				obj.transform.localPosition = new Vector3 (obj.transform.localPosition.x, obj.transform.localPosition.y, 0.0f);

				i++;
			}
			UITools.UpdateDepeth (gameObject);
		}

		/// <summary>
		/// After a gather order arrives, refreshes each known cell from that member's stored
		/// AnswerStatus; members without a cell are skipped.
		/// </summary>
		void OnRecvGatherOrder()
		{
			foreach(var teamInfo in TeamManager.Instance.TeamMemberList)
			{
				if (m_memberList.ContainsKey(teamInfo.PlayerId))
				{
					m_memberList[teamInfo.PlayerId].UpdateState(teamInfo.AnswerStatus);
				}
			}
		}

		/// <summary>
		/// Applies one player's answer state, but only if that player has a cell.
		/// </summary>
		void OnRecvGatherAnswer(long playerid, int state)
		{
			if (m_memberList.ContainsKey(playerid))
			{
				m_memberList[playerid].UpdateState(state);
			}
		}

		public void OnQuitTeamBtn()
		{
			TeamManager.Instance.QuitTeam (TeamManager.Instance.TeamId);
		}

		public void OnOneKeyShout()
		{
			int coldTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamOneKeyChatColdTime);
			// Elapsed seconds must be strictly greater than the cooldown. On success the counter
			// restarts at the full cooldown, and the first UpdateTimer tick shows the full value
			// minus one.
			if((ServerTimerTool.ServerUtcNow - TeamManager.Instance.LastShoutTime) / 1000 > coldTime)
			{
				TeamManager.Instance.OnekeyShout(m_teamPage.m_purposeMenu.GetCurValue(), false);

				TimerFactory.GetInstance().Remove(m_timerId);
				m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, UpdateTimer, true, false, true);
				m_leftTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamOneKeyChatColdTime);

				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "shoutSended"));
			}
			else
			{
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "shoutcolddown"));
			}
		}


		//队长处理
		public void OnCenterBtn()
		{
			// Purposes 1 and 2 share one flow. An already held task is resumed if there is one.
			// When the page is ready, the action stops during the task cooldown, then sends a Task
			// confirm if all members are together, or else a Gather confirm while stamping
			// LastTaskConfirmTime. When not ready, it requests activity info, and that callback
			// may set IsReady and call back in here.
			switch(m_curPurpose)
			{
			case 1:
				TaskInfo truckTaskInfo = TaskManager.Instance().GetTruckTaskInfo();
				if(truckTaskInfo != null)
				{
					ContinueTask(truckTaskInfo);
					return;
				}

				if(m_teamPage.IsReady)
				{
					if(!CheckTaskTime())
					{
						return;
					}

					if(TeamManager.Instance.IsAllMemberTogather())
					{
						TeamManager.Instance.SendTeamConfirm(TeamConfirmType.Task, 1);
						SetTaskCD();
					}
					else
					{
						TeamManager.Instance.SendTeamConfirm(TeamConfirmType.Gather, 0);
						TeamManager.Instance.LastTaskConfirmTime = ServerTimerTool.ServerUtcNow;
						SetTaskCD();
					} 
				}
				else
				{
					TruckManager.Instance.GetTruckInfo(EnterTruckCallBack, null);
				}
				break;
			case 2:
				TaskInfo damageInfo = TaskManager.Instance().GetDamageTaskInfo();
				if(damageInfo != null)
				{
					ContinueTask(damageInfo);
					return;
				}

				if(m_teamPage.IsReady)
				{
					if(!CheckTaskTime())
					{
						return;
					}

					if(TeamManager.Instance.IsAllMemberTogather())
					{
						TeamManager.Instance.SendTeamConfirm(TeamConfirmType.Task, 2);
						SetTaskCD();
					}
					else
					{
						TeamManager.Instance.SendTeamConfirm(TeamConfirmType.Gather, 0);
						TeamManager.Instance.LastTaskConfirmTime = ServerTimerTool.ServerUtcNow;
						SetTaskCD();
					} 
				}
				else
				{
					DamageManager.Instance.GetDamageInfo(EnterDamageCallBack, null);
				}
				break;
			case 3:
				// Purpose 3 checks the cooldown before readiness, so the chapter page also stays
				// closed while the cooldown runs.
				if(!CheckTaskTime())
				{
					return;
				}

				if(m_teamPage.IsReady)
				{
					TeamManager.Instance.SendTeamConfirm(TeamConfirmType.TeamCopy, TeamManager.Instance.LastTeamCopyId);
					BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "confirmSended"));
					SetTaskCD();
				}
				else
				{
					UIPageManager.Instance.OpenPage("Fuben/UIFubenChapterPage", "chapterType=2", true);
				}
				break;
			case 4:
				if(m_teamPage.IsReady)
				{
					// The Gather confirm carries the boss id and is sent only when this player
					// leads a team and a boss id is set; entering the boss search happens either
					// way.
					if(TeamManager.Instance.IsInTeam && TeamManager.Instance.IsMyselfLeader() && TeamManager.Instance.LastBossId != 0)
					{
						TeamManager.Instance.SendTeamConfirm(TeamConfirmType.Gather, TeamManager.Instance.LastBossId);
					}

					YeWaiBossManager.Instance.EnterFindYeWaiBoss(TeamManager.Instance.LastBossId);
				}
				else
				{
					m_teamPage.Close();
					PlayMethodCell.OpenYeWaiBossMethod();
				}
				break;
			case 5:
				// Without ring task info, a one-shot callback is registered and the info
				// requested; OnRingTaskInfoCallback unregisters itself before guiding.
				if(RingTaskManager.Instance.RingTaskInfo == null)
				{
					RingTaskManager.Instance.RegisterGetInfoCallback(OnRingTaskInfoCallback);
					RingTaskManager.Instance.SendGetRingTaskInfo();
				}
				else
				{
					RingTaskManager.Instance.OnGuideRingTask();
				}
				break;
			case 6:
			case 7:
			case 8:
				// Union activities need at least two members. The activity id is the purpose minus
				// 5, so purpose 7 gives 2, and OpenJoin repeats the same subtraction.
				if(!TeamManager.Instance.isUnionMember)
				{
					BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "notMyUnionMember"));
				}
				else
				{
					int t_n = TeamManager.Instance.TeamMemberList.Count;
					if(t_n >= 2)
						UnionManager.Instance.JoinActivity(m_curPurpose - 5, OpenJoin, null);
					else
					{
						BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "notEnough"));	
					}
				}
				break;
			default:
				break;
			}
		}
		
		/// <summary>
		/// Opens the union activity popup only on error code 0, places it at z -2000 and passes it
		/// the activity list taken from extraObj.
		/// </summary>
		public void OpenJoin(int errorCode, object extraObj, object customObj)
		{
			if(0 == errorCode)
			{
				List<UnionManager.UnionOneActivityInfo> t_infos = extraObj as List<UnionManager.UnionOneActivityInfo>;
				UIUnionActivityPopPage t_page = UIPageManager.Instance.OpenPage("Union/UIUnionActivityPopPage", string.Empty, true) as UIUnionActivityPopPage;
				t_page.transform.localPosition = new Vector3 (0f, 0f, -2000f);
				t_page.Init(m_curPurpose - 5, t_infos, 0);
			}
		}
		
		private void OnRingTaskInfoCallback()
		{
			RingTaskManager.Instance.UnRegisterGetInfoCallback(OnRingTaskInfoCallback);
			RingTaskManager.Instance.OnGuideRingTask();
		}

		//队员处理
		public void OnStopFollowBtn()
		{
			if (TeamManager.Instance.IsMyselfLeader())
			{
				TeamManager.Instance.SendLeaderStopMemberFollow();
			}
			else
			{
				if (TeamManager.Instance.IsFollowing)
				{
					TeamManager.Instance.LeaveTeamLeader();
				}
				else
				{
					TeamManager.Instance.FollowTeamLeader(null, true);
				}
			}
		}


		public void OnGatherBtn()
		{
			// Uses the same elapsed-seconds test as Init but with >=, so sending is allowed once
			// the full cooldown has passed; the counter then restarts at the full cooldown.
			if((ServerTimerTool.ServerUtcNow - TeamManager.Instance.LastConfirmTime) / 1000 
			   >= ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamGatherColdTime))
			{
				TeamManager.Instance.SendTeamConfirm(TeamConfirmType.Gather, 0);
				m_leftTime3 = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamGatherColdTime);
				TimerFactory.GetInstance().Remove(m_timerId3);
				UpdateGatherCD(string.Empty);
				m_timerId3 = TimerFactory.GetInstance().CreateAndStart(1000, UpdateGatherCD, true, false, true);
			}
			else
			{
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "colding"));
			}
		}

		/// <summary>
		/// Shows the current count, then decrements it, so a start of 3 shows 3, 2, 1, 0 and the
		/// next tick removes the timer and clears the label. It also stops once the timer is no
		/// longer running.
		/// </summary>
		void UpdateGatherCD(string str)
		{
			if(m_leftTime3 >= 0 && TimerFactory.GetInstance().IsRunning(m_timerId3))
			{
				m_gatherTimer.text = string.Format("({0}s)", m_leftTime3);
				m_leftTime3--;
			}
			else
			{
				TimerFactory.GetInstance().Remove(m_timerId3);
				m_gatherTimer.text = string.Empty;
			}
		}

		/// <summary>
		/// Returns false while the task confirm cooldown runs. LastConfirmType picks the message: 0
		/// means gathering, 1 or 2 means members confirming, and any other type still blocks but
		/// shows no message.
		/// </summary>
		private bool CheckTaskTime()
		{
			int taskColdTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamConfirmTaskTime);
			int len = (int)(taskColdTime - (ServerTimerTool.ServerUtcNow - TeamManager.Instance.LastTaskConfirmTime) / 1000);
			if(len > 0)
			{
				switch(TeamManager.Instance.LastConfirmType)
				{
				case 0:
					BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "gatheringMember"));
					break;
				case 1:
				case 2:
					BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "memberConfirming"));
					break;
				}

				return false;
			}
			return true;
		}


		/// <summary>
		/// On success, checks in order that the cooldown has ended, that daily uses are above zero
		/// and that the player is near the truck NPC. Near the NPC it marks the page ready and
		/// reruns OnCenterBtn; otherwise it closes the pages and starts guiding to the NPC. A null
		/// truckInfo only logs a warning.
		/// </summary>
		void EnterTruckCallBack(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
				if(TruckManager.Instance.truckInfo != null)
				{
					if (TruckManager.Instance.truckInfo.IsCdEnd())
					{
						if(TruckManager.Instance.truckInfo.dailyCanUseTimes > 0)
						{
							if(TruckManager.Instance.IsNearTruckNpc())
							{
								m_teamPage.IsReady = true;
								OnCenterBtn();
							}
							else
							{
								m_teamPage.ClosePagesRetainBottom();
								TruckManager.Instance.OnTruckGuide();
							}

						}
						else
						{
							BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Truck", "noTime"));
						}
					}
					else
					{
						BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Truck","cdTimeing"));
					}
				}else
				{
					if (Debug.logger.logEnabled)
						LogFact.Inst().LogWarning("TruckManager.Instance.truckInfo is null");
				}
			}
		}

		void EnterDamageCallBack(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
				// Same chain as EnterTruckCallBack, applied to the damage activity.
				if (DamageManager.Instance.damageInfo.IsCdEnd())
				{
					if(DamageManager.Instance.damageInfo.dailyCanUseTimes > 0)
					{
						if(DamageManager.Instance.IsNearDamageNpc())
						{
							m_teamPage.IsReady = true;
							OnCenterBtn();
						}
						else
						{
							m_teamPage.ClosePagesRetainBottom();
							DamageManager.Instance.OnDamageGuide();
						}
					}
					else
					{
						//没次数
						BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Damage", "noTime"));
					}
				}
				else
				{
					//cd中
					BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Damage","cdTimeing"));
				}
			}
		}

		//继续提前做了的节目
		void ContinueTask(TaskInfo taskinfo)
		{
			// Resolves the scene of the task's first target, treating scene id 0 as 100. The task
			// is guided to only if that scene's resources are downloaded; otherwise the player
			// gets a prompt and the download page opens. The team page closes in both cases.
			if(taskinfo != null)
			{
				bool res_flag = true;

				DictTaskTarget.Model task_model = DictDataManager.Instance.dictTaskTarget.GetFirstTarget(taskinfo.taskId);
				int scene_id = task_model.sceneId;

				if (scene_id == 0)
				{
					scene_id = 100;
				}
				DictScene.Model scene_model = DictDataManager.Instance.dictScene.GetModel(scene_id);
				if (!AssetExpandUpdateManager.Instance.IsSceneDownloadOK(scene_model.sence_res_id, true))
				{
					res_flag = false;
				}

				if (res_flag)
				{
					SEvt_Task_Btn_Click evt_task_btn = new SEvt_Task_Btn_Click();
					evt_task_btn.taskId = taskinfo.taskId;
					SceneEventManager.SendEvent(evt_task_btn);

					TaskManager.Instance().GuideTask(taskinfo.taskId);
				}
				else
				{
					BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue", "noresoures"));
					UIPageManager.Instance.OpenPage("ResDownLoad/ResDownLoad", string.Empty, true);
				}

				m_teamPage.Close();
			}
		}

		/// <summary>
		/// Decrements before writing, so a count of 3 shows (2), then (1), and at 0 the plain label
		/// returns and the timer is removed.
		/// </summary>
		void UpdateTimer(string str)
		{
			m_leftTime--;
			m_rightBtnWord.text = LanguageManager.Instance.GetText("team", "onekeyShout") + string.Format("({0}s)", m_leftTime);
			if(m_leftTime <= 0)
			{
				m_rightBtnWord.text = LanguageManager.Instance.GetText("team", "onekeyShout");
				TimerFactory.GetInstance().Remove(m_timerId);
			}
		}

		void UpdateTaskTimer(string str)
		{
			m_leftTime2--;
			// The base text is recomputed each tick, so the label follows changes to IsReady or
			// the purpose during the countdown.
			m_centerBtnWord.text = GetCenterBtnWord() + string.Format("({0}s)", m_leftTime2);
			if(m_leftTime2 <= 0)
			{
				m_centerBtnWord.text = GetCenterBtnWord();
				TimerFactory.GetInstance().Remove(m_timerId2);
			}
		}

		/// <summary>
		/// Purposes 3 and 4 switch between an enter text and a choose text depending on IsReady; 5
		/// and 6 to 8 have fixed texts, and the rest use TeamManager's purpose text.
		/// </summary>
		string GetCenterBtnWord()
		{
			string word = TeamManager.Instance.GetPurposeText(m_curPurpose);
			switch(m_curPurpose)
			{
			case 3:
				if(m_teamPage.IsReady)
				{
					word = LanguageManager.Instance.GetText("team", "intoFuben");
				}
				else
				{
					word = LanguageManager.Instance.GetText("team", "chosecopy");
				}
				break;
			case 4:
				if(m_teamPage.IsReady)
				{
					word = LanguageManager.Instance.GetText("common", "Go");
				}
				else
				{
					word = LanguageManager.Instance.GetText("team", "choseboss");
				}
				break;
			case 5:
				word = LanguageManager.Instance.GetText("ringTask", "startTask");
				break;
			case 6:
			case 7:
			case 8:
				word = LanguageManager.Instance.GetText("team", "startUnionCopy");
				break;
			default:
				word = TeamManager.Instance.GetPurposeText(m_curPurpose);
				break;
			}

			return word;
		}
	}
}
