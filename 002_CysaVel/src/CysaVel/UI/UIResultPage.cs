/*
 * Shows the battle result screen for fuben, biography, arena, cross-server ladder and multi-fuben
 * battles. DoOpen reads the type, teamType and rewardTip options, stores the result type and calls
 * the matching init. Each init calls OpenScreen, which plays the win or fail sound and shows one
 * result window. Those windows later call SetFubenBtn or SetArenaBtn to reveal the buttons. Button
 * clicks route through ChangeHomeCall or AgainBattleCall and then PopWindow. Ring-task multi-fuben
 * results start two timers, which are removed on close and on destroy.
 */
namespace CysaVel.UI
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;
	using CysaVel;

	public class UIResultPage : UIPage
	{
		#region 声明成员变量

		public GameObject m_FubenBtn;
		public GameObject m_FubenFailedBtn;


		public UILabel m_NextBtnLab;
		public GameObject m_NextBtn;

		public UILabel m_AgainBtnLab;
		public GameObject m_AgainBtn;

		public GameObject m_ArenaWinBtn;

		public UILabel m_ArenaNextBtnLb;

		public UILabel m_ArenaAgainBtnLab;

		public GameObject m_BgEffect;

		public GameObject m_Mask;

		public UILabel m_LeaveDecs;

		public GameObject m_resultWinBtn;

		public GameObject m_resultFailBtn;

		public GameObject m_btnRoot;

		public UIResultInfo m_WinWindow;

		public UIResultFail m_FailWindow;

		public UIArenaResultWinNew m_ArenaWInWinDowNew;

		public UIArenaResultFail m_ArenaResultFail;

		/// <summary>
		/// Cast from the int "type" option. A missing option gives 0.
		/// </summary>
		public UIResultPageType m_ResultType;

		private GameObject winBtn;

		private GameObject failBtn;

		/// <summary>
		/// Id of the one-shot 5000 ms timer that triggers OnClickNextBtn for ring tasks.
		/// </summary>
		private int m_timerId;

		/// <summary>
		/// Id of the repeating 1000 ms timer that drives the countdown label.
		/// </summary>
		private int m_timerId2;

		/// <summary>
		/// Seconds still shown on the next button during the ring-task countdown.
		/// </summary>
		private int m_ringTaskCD;

		/// <summary>
		/// Taken from the "teamType" option and passed to the win window only for MULTIFUBEN.
		/// </summary>
		private int m_teamCopyType;

		private string m_rewardTipFromServer = string.Empty;
		#endregion

		#region Mono method
		protected override void DoOpen()
		{
			base.DoOpen ();
            // Stays false while the windows and buttons are built, and is set true after the type
            // switch.
            PageIsDone = false;
            InitBaseData ();
			int type = 0;
			if(m_options.ContainsKey("type"))
			{
				// int.Parse throws on a non-numeric option, and setup stops before PageIsDone
				// becomes true again.
				type = int.Parse(m_options["type"]);
			}

			if (m_options.ContainsKey("teamType")) {
				m_teamCopyType = int.Parse (m_options["teamType"]);
			}

			if (m_options.ContainsKey ("rewardTip")) {
				m_rewardTipFromServer = m_options ["rewardTip"];
			}

			m_ResultType = (UIResultPageType)type;

			// A type not listed here gets no window, but the page is still marked done.
			switch (m_ResultType) {
			case UIResultPageType.BIOGRAPHY:
			case UIResultPageType.FUBEN:
				FubenInit ();
				break;
			case UIResultPageType.ARENA:
				ArenaInit (ArenaManager.Instance.CurArenaInfo.BattleInfo.IsWin);
				break;
			case UIResultPageType.MULTIFUBEN:
				InitMultiFuben ();
				break;
			case UIResultPageType.KuafuTianti:
				ArenaInit (KuaFuManager.Instance.TiantiManager.BattleInfo.IsWin);
				break;
			}
                PageIsDone = true;
		}

		/// <summary>
		/// Both fuben windows start hidden, so only the window that OpenScreen picks is visible.
		/// </summary>
		void InitBaseData()
		{
			m_NextBtnLab.text = LanguageManager.Instance.GetText ("battle_result", "nextBattle");
			m_AgainBtnLab.text = LanguageManager.Instance.GetText ("battle_result", "againBattle");
			m_ArenaNextBtnLb.text = LanguageManager.Instance.GetText ("battle_result", "nextBattle");
            m_ArenaAgainBtnLab.text = LanguageManager.Instance.GetText("battle_result", "againBattle");
			m_LeaveDecs.text = LanguageManager.Instance.GetText ("common", "clickToContinue");
			m_WinWindow.gameObject.SetActive (false);
			m_FailWindow.gameObject.SetActive (false);
		}

		void ArenaInit(bool isWin)
		{
			// OpenScreen has already shown the matching window. Its callback is then pointed at
			// SetArenaBtn so that window can reveal the buttons.
			OpenScreen (isWin);
			GameObject go = null;
			if (isWin)
			{
				m_ArenaWInWinDowNew.m_btnCallBack = SetArenaBtn;
			}
			else
			{
				m_ArenaResultFail.m_btnCallBack = SetArenaBtn;
			}
			if (go == null)
			{
				return;
			}
			go.transform.parent = m_BgEffect.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = new Vector3 (320f, 320f, 320f);
		}

		public void SetArenaBtn()
		{
			// Shows the arena win button and keeps the again button hidden.
			m_ArenaWinBtn.gameObject.SetActive (true);
			m_AgainBtn.gameObject.SetActive (false);
		}

		void FubenInit(){

		    // Biography results come from BiographyManager, all others from FubenManager. The two
		    // blocks below differ only in that source.
		    if(m_ResultType == UIResultPageType.BIOGRAPHY)
			{
				OpenScreen (BiographyManager.Instance.CurFubenBattleInfo.IsWin);
			}
			else
			{
				OpenScreen (FubenManager.Instance.CurBattleInfo.IsWin);
			}
			if(m_ResultType == UIResultPageType.BIOGRAPHY){
				if (BiographyManager.Instance.CurFubenBattleInfo.IsWin)
				{
					// A fresh win button is cloned under m_btnRoot, its next and again handlers
					// are wired, and SetFubenBtn is registered on the win window so the window can
					// reveal it.
					winBtn = Instantiate (m_resultWinBtn);
					winBtn.transform.name = "FuebenBtn";
					winBtn.transform.parent = m_btnRoot.transform;
					winBtn.GetComponent<UIResultBtn> ().m_nextBtnClick = OnClickNextBtn;
					winBtn.GetComponent<UIResultBtn> ().m_againBtnClick = OnClickAgainBtn;
					winBtn.GetComponent<UIResultBtn> ().Init ();
					m_WinWindow.m_btnCallBack = SetFubenBtn;
				}
				else
				{
					// Same as the win path, but with the fail prefab and the fail window.
					failBtn = Instantiate (m_resultFailBtn);
					failBtn.transform.name = "FuebenBtn";
					failBtn.transform.parent = m_btnRoot.transform;
					failBtn.GetComponent<UIResultBtn> ().m_nextBtnClick = OnClickNextBtn;
					failBtn.GetComponent<UIResultBtn> ().m_againBtnClick = OnClickAgainBtn;
					failBtn.GetComponent<UIResultBtn> ().Init ();
					m_FailWindow.m_btnCallBack = SetFubenBtn;
				}

				m_ArenaWinBtn.gameObject.SetActive (false);
			}else{

				if (FubenManager.Instance.CurBattleInfo.IsWin)
				{
					winBtn = Instantiate (m_resultWinBtn);
					winBtn.transform.name = "FuebenBtn";
					winBtn.transform.parent = m_btnRoot.transform;
					winBtn.GetComponent<UIResultBtn> ().m_nextBtnClick = OnClickNextBtn;
					winBtn.GetComponent<UIResultBtn> ().m_againBtnClick = OnClickAgainBtn;
					winBtn.GetComponent<UIResultBtn> ().Init ();
					m_WinWindow.m_btnCallBack = SetFubenBtn;
				}
				else
				{
					failBtn = Instantiate (m_resultFailBtn);
					failBtn.transform.name = "FuebenBtn";
					failBtn.transform.parent = m_btnRoot.transform;
					failBtn.GetComponent<UIResultBtn> ().m_nextBtnClick = OnClickNextBtn;
					failBtn.GetComponent<UIResultBtn> ().m_againBtnClick = OnClickAgainBtn;
					failBtn.GetComponent<UIResultBtn> ().Init ();
					m_FailWindow.m_btnCallBack = SetFubenBtn;
				}

				m_ArenaWinBtn.gameObject.SetActive (false);
			}

		}

		/// <summary>
		/// Re-reads IsWin to choose between winBtn and failBtn, so it relies on FubenInit having
		/// cloned the button for that same result.
		/// </summary>
		public void SetFubenBtn()
		{
			if (m_ResultType == UIResultPageType.BIOGRAPHY)
			{
				if (BiographyManager.Instance.CurFubenBattleInfo.IsWin)
				{
					winBtn.gameObject.SetActive (true);
				}
				else
				{
					failBtn.gameObject.SetActive (true);
				}
			}
			else 
			{
				if (FubenManager.Instance.CurBattleInfo.IsWin)
				{
					winBtn.gameObject.SetActive (true);
				}
				else
				{
					failBtn.gameObject.SetActive (true);
				}
			}
		}

		void InitMultiFuben()
		{
			// Multi-fuben reads its result from FubenManager, the same as FUBEN.
			bool isWin = FubenManager.Instance.CurBattleInfo.IsWin;
			OpenScreen(isWin);
			Vector3 pos = m_ArenaWinBtn.transform.localPosition;
			// Centres the button horizontally and lowers it by 30 units. For example, a y of 100
			// becomes 70; a second call would lower it again.
			m_ArenaWinBtn.transform.localPosition = new Vector3 (0f, pos.y - 30f, 0f);
			m_ArenaWinBtn.gameObject.SetActive (true);
		}

		void OpenScreen(bool isWin)
		{
			// The background music stops before the result sound plays.
			AudioManager.Inst.StopBGM (null);
			if (isWin) {
				GameAudioMgr.Inst.Play ("copy_victory");
			} else {
				GameAudioMgr.Inst.Play ("copy_fail");
			}
			switch (m_ResultType) {
			case UIResultPageType.BIOGRAPHY:
			case UIResultPageType.FUBEN:
				if (isWin)
				{
					m_WinWindow.gameObject.SetActive (true);
					m_FailWindow.gameObject.SetActive (false);
					m_WinWindow.Init (m_ResultType, 0, string.Empty);
				}
				else
				{
					m_WinWindow.gameObject.SetActive (false);
					m_FailWindow.gameObject.SetActive (true);
					m_FailWindow.Init (m_ResultType);
				}
				break;
			case UIResultPageType.ARENA:
			// The arena win path hides both fuben windows. The arena fail path hides the fuben win
			// window and the arena win window.
			case UIResultPageType.KuafuTianti: // 跨服天梯的处理同竞技场
				if(isWin)
				{
					m_WinWindow.gameObject.SetActive(false);
					m_FailWindow.gameObject.SetActive(false);
					m_ArenaWInWinDowNew.gameObject.SetActive(true);
					m_ArenaWInWinDowNew.Init (m_ResultType);
				}
				else
				{
					m_WinWindow.gameObject.SetActive(false);
					m_ArenaWInWinDowNew.gameObject.SetActive(false);
					m_ArenaResultFail.gameObject.SetActive(true);
					m_ArenaResultFail.Init (m_ResultType);
				}
				break;
			case UIResultPageType.MULTIFUBEN:
				if (isWin)
				{
					m_WinWindow.gameObject.SetActive (true);
					m_FailWindow.gameObject.SetActive (false);
					// Only MULTIFUBEN passes teamType and the server reward tip; FUBEN and
					// BIOGRAPHY pass 0 and an empty string.
					m_WinWindow.Init (m_ResultType, m_teamCopyType,m_rewardTipFromServer);
				}
				else
				{
					m_WinWindow.gameObject.SetActive (false);
					m_FailWindow.gameObject.SetActive (true);
					m_FailWindow.Init (m_ResultType);
				}
				// For a ring-task chapter, one timer calls OnClickNextBtn after 5000 ms. The
				// counter starts at 5 and is drawn at once, and a second timer redraws it every
				// 1000 ms.
				int chapterId = FubenCopy.GetChapterId(FubenManager.Instance.CurBattleInfo.CopyId);
				FubenChapter chapter = FubenManager.Instance.GetFubenChapter(chapterId);
				if (chapter != null && chapter.Type == FubenChapterEnum.RingTask)
				{
					m_timerId = TimerFactory.GetInstance().CreateAndStart(5000, (str) =>{
					OnClickNextBtn();
				},false,false,true);
				m_ringTaskCD = 5;
				UpdateRingTaskCD (string.Empty);
				m_timerId2 = TimerFactory.GetInstance ().CreateAndStart (1000, UpdateRingTaskCD,true,false,true);
				}
				break;
			default:
				break;
			}
		}

		private void UpdateRingTaskCD(string str)
		{
			// Trace: the label shows 5 at once, then 4, 3, 2, 1 and 0 on each tick. After that the
			// counter goes negative and the label is left unchanged.
			if (m_ringTaskCD >= 0)
			{
				m_ArenaNextBtnLb.text = LanguageManager.Instance.GetText("battle_result", "nextBattle") +" (" + m_ringTaskCD.ToString() + "S)";
			}
			m_ringTaskCD--;
		}

		public void PopWindow()
		{
			// Biography results never open the popup; other types show it for the current copy
			// only on a first pass.
			if (m_ResultType != UIResultPageType.BIOGRAPHY)
			{
				if (FubenManager.Instance.IsFirstPassCopy)
				{
					UIPopWindowPage.Show (FubenManager.Instance.CurFightCopyId);
				}
			}
		}

		public void OnClickNextBtn()
		{
			// Leaves or restarts the battle first, then may open the first-pass popup.
			ChangeHomeCall();
			PopWindow ();
		}

		public void OnClickAgainBtn()
		{
			AgainBattleCall();
			PopWindow ();
		}

		public void OnClickOpenDetailInfo()
		{
			// The detail page always opens in FUBEN mode, whatever the result type.
			UIResultDetailPage page = UIPageManager.Instance.OpenPage ("BattleResult/UIResultDetailPage", string.Empty, true) as UIResultDetailPage;
			page.Init (UIResultDetailPage.DetailType.FUBEN);
		}
		#endregion

		void AgainBattleCall()
		{
			// Biography and fuben restart the current copy. Arena and ladder only return to the
			// MMO scene, and MULTIFUBEN does nothing.
			switch (m_ResultType)
			{
			case UIResultPageType.BIOGRAPHY:
				BiographyManager.Instance.BeginBiographyBattle(BiographyManager.Instance.CurFightCopyId, null, null);
				break;
			case UIResultPageType.FUBEN:
                    FubenManager.Instance.FightCopy(FubenManager.Instance.CurFightCopyId,null,null);
                    break;
			case UIResultPageType.ARENA:
			case UIResultPageType.KuafuTianti:
				SceneManager.Instance.BackToMmoScene ();
				break;
			default:
				break;
			}
		}

		void ChangeHomeCall()
		{
			// Reset first so that only a ring-task multi-fuben exit leaves this flag true.
			RingTaskManager.Instance.JustLeaveFubenView = false;
			switch (m_ResultType)
			{
			case UIResultPageType.BIOGRAPHY:
				SceneManager.Instance.BackToMmoScene ();
				// Each single-player type returns to the MMO scene and, except FUBEN, records its
				// NeedUpType page data.
				UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.BIOGRAPHY, null, false);
				break;
			case UIResultPageType.FUBEN:
				SceneManager.Instance.BackToMmoScene ();
				MainSocketController.isShowNetTip = true;
				break;
			case UIResultPageType.ARENA:
				SceneManager.Instance.BackToMmoScene ();
				UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.AREAN, null, false);
				break;
			case UIResultPageType.KuafuTianti:
				SceneManager.Instance.BackToMmoScene ();
				UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.KuafuTianti, null, false);
				break;
			case UIResultPageType.MULTIFUBEN:
				if (FubenManager.Instance.CurBattleInfo != null)
				{
					int chapterId = FubenCopy.GetChapterId(FubenManager.Instance.CurBattleInfo.CopyId);
                    FubenChapter chapter = FubenManager.Instance.GetFubenChapter(chapterId);
                    if (chapter != null && chapter.Type == FubenChapterEnum.RingTask)
                    {
                        RingTaskManager.Instance.JustLeaveFubenView = true;
                    }
				}
                // Cleared before asking to leave the team fuben.
                TeamFubenManager.Inst.goToOtherPage = false;
				SceneManager.Instance.RequestLeaveTeamFuben (true);
				break;
			default:
				break;
			}
		}

		public override void DoClose()
		{
			// Removing both timers stops the countdown and the automatic next call from firing
			// after the page closes. OnDestroy repeats this.
			TimerFactory.GetInstance ().Remove (m_timerId);
			TimerFactory.GetInstance ().Remove (m_timerId2);
			base.DoClose ();
		}

		void OnDestroy()
		{
			TimerFactory.GetInstance ().Remove (m_timerId);
			TimerFactory.GetInstance ().Remove (m_timerId2);
		}
	}
}
