/*
 * Shows the points-race fight report page inside a scroll view. For each fight log info it adds a
 * round title followed by that round's log cell. OpenLogPage requests the race data, and its
 * static callback clears the parent, creates the page and calls Init. Init starts an 800 ms
 * repeating tick that works out the schedule stage from the current fight times. A change to
 * Battle fetches the new logs and reveals them line by line. A change to GetReward re-enters the
 * championship and retries every 5 s until the fight type changes. Reaching BaQiangSai switches to
 * the eliminate page. The static m_objParent is shared by every instance and gates all
 * timer-driven requests.
 */
using UnityEngine;
using Battle;
using System.Collections.Generic;
using CysaVel;

namespace CysaVel.UI
{
	public class UIZhengBaLogPage : MonoBehaviour
	{
		public UILabel       m_titleLab;
		public UITable       m_table;
		public UIScrollView  m_view;
		
		/// <summary>
		/// Set by OpenLogPageCallBack. The retry and jump handlers act only while it is non-null.
		/// </summary>
		public static GameObject m_objParent;

		private MyScheduleStage m_curStage;
		private List<ChampionsFightLogInfo> m_fightLogInfos = new List<ChampionsFightLogInfo>();

		private ChampionsFightType m_fightType = ChampionsFightType.JiFenSaiOne;
		/// <summary>
		/// -1 means no tick timer is running. The stop methods remove only positive ids.
		/// </summary>
		private int m_timerId = -1;

		/// <summary>
		/// Id of the 5 s retry timer that EnterChampionsCallback creates. -1 means none.
		/// </summary>
		private int enter_timer = -1;
		
		public void Init( List<ChampionsFightLogInfo> infos )
		{
            m_fightLogInfos = infos;
            m_fightType = ChampionsManager.Instance.ChampionsInfo.ChampionsFightType;

            // With logs present, the starting stage is Battle. A first tick that also computes
            // Battle is therefore no change and sends no request.
            if(null != infos)
            {
                m_curStage = MyScheduleStage.Battle;
            }

			// The old timer is stopped before the new one starts, so calling Init again never
			// leaves two ticks running.
			StopLogPageTimer();
			StartLogPageTimer();

			SetLogPageData( infos );
		}
		
		private void SetLogPageData( List<ChampionsFightLogInfo> infos )
		{
			// With null infos, the page logs an error and shows nothing, but the tick timer
			// started in Init keeps running.
			if( null == infos )
			{	
				if(Debug.logger.logEnabled) LogFact.Inst().LogError( "积分赛战报信息为空" );
				return;
			}

			InitTitleTxt();
            InitLogReports();
		}

		private void InitTitleTxt()
		{
			m_titleLab.text = LanguageManager.Instance.GetText("zhengba","zhanbao");
		}

		/// <summary>
		/// Appends a title for the current round, using m_fightType as its number, and then re-lays
		/// the table.
		/// </summary>
		private void InitLogTitle()
		{
			GameObject logTitleObj = UITools.CreatObj( "UI/Pages/ZhengBa/MainSite/UIZhengBaLogTitle" );
			
			if( null != logTitleObj )  
			{
				UIZhengBaLogTitle logTitle = logTitleObj.GetComponent<UIZhengBaLogTitle>();
				logTitle.Init( m_fightType );
				
				UITools.AddChildSafe( logTitleObj, this.m_table.gameObject );
				UITools.UpdateDepeth( this.m_table.gameObject );
			}

			RefreshTable();
		}
		
		/// <summary>
		/// Every cell is created in part mode and shares one callback. That callback runs
		/// RefreshTable after each revealed line, so the view keeps following the newest text. The
		/// infos argument must be non-null.
		/// </summary>
		private void InitLogMessage( List<ChampionsFightLogInfo> infos )
		{
			Void_Void refreshCallback = () =>{
				RefreshTable();

				return;
			};

			for( int i = 0; i < infos.Count; i++ )  
			{
				GameObject logCellObj = UITools.CreatObj( "UI/Pages/ZhengBa/MainSite/UIZhengBaLogCell" );
				
				if( null != logCellObj )  
				{
					UIZhengBaLogCell logCell = logCellObj.GetComponent<UIZhengBaLogCell>();
					logCell.Init( infos[i], true, refreshCallback );
					
					UITools.AddChildSafe( logCellObj, this.m_table.gameObject );
					UITools.UpdateDepeth( this.m_table.gameObject );
				}
			}
		}

        /// <summary>
        /// Each info adds a title taken from its FightNum and then a cell that shows all its lines
        /// at once. If fewer logs exist than the integer value of the fight type, the current
        /// round's title is added at the end. For example, with a value of 3 and two logs, a third
        /// title is appended with no cell under it.
        /// </summary>
        private void InitLogReports()
        {
            for (int i = 0; i < m_fightLogInfos.Count; i++ )
            {
                GameObject logTitleObj = UITools.CreatObj("UI/Pages/ZhengBa/MainSite/UIZhengBaLogTitle");

                if (null != logTitleObj)
                {
                    UIZhengBaLogTitle logTitle = logTitleObj.GetComponent<UIZhengBaLogTitle>();
                    logTitle.Init(m_fightLogInfos[i].FightNum);

                    UITools.AddChildSafe(logTitleObj, this.m_table.gameObject);
                    UITools.UpdateDepeth(this.m_table.gameObject);
                }

                GameObject logCellObj = UITools.CreatObj("UI/Pages/ZhengBa/MainSite/UIZhengBaLogCell");

                if (null != logCellObj)
                {
                    UIZhengBaLogCell logCell = logCellObj.GetComponent<UIZhengBaLogCell>();
                    logCell.Init(m_fightLogInfos[i]);

                    UITools.AddChildSafe(logCellObj, this.m_table.gameObject);
                    UITools.UpdateDepeth(this.m_table.gameObject);
                }
            }

            if (m_fightLogInfos.Count < (int)this.m_fightType)
            {
                // InitLogTitle already calls RefreshTable, so only the other branch needs to call
                // it.
                InitLogTitle();
            }
            else
            {
                RefreshTable();
            }
        }

		/// <summary>
		/// Compares the table content height, measured from widget bounds relative to the table,
		/// with the panel height. When the content is taller, for example 900 against 600, the
		/// table is pivoted to the bottom and the scrollbar is pushed to 1 so the last rows stay
		/// visible. Otherwise the table is pivoted to the top.
		/// </summary>
		private void RefreshTable()
		{
			bool isViewSizeSmaller = false;
			Bounds contentBounds;
			float viewHight;
			if( null != this.m_table && null != m_view )
			{
				float totalCellHight;
				contentBounds = NGUIMath.CalculateRelativeWidgetBounds (this.m_table.transform);
				totalCellHight = Mathf.Abs(contentBounds.max.y - contentBounds.min.y);
				viewHight = this.m_view.GetComponent<UIPanel>().height;
				if( totalCellHight > viewHight )
				{
					isViewSizeSmaller = true;
				}
			}

			if( true == isViewSizeSmaller )
			{
				if( null != this.m_table )
				{
					this.m_table.pivot = UIWidget.Pivot.Bottom;
					this.m_table.Reposition();
					this.m_table.repositionNow = true;
				}

				if( null != m_view && null != m_view.verticalScrollBar )
				{
					// ForceUpdate runs before the value is set, so the scrollbar uses the new
					// content size when it moves to the end.
					m_view.verticalScrollBar.ForceUpdate();
					m_view.verticalScrollBar.value = 1;
				}
			}
			else
			{
				if( null != this.m_table )
				{
					this.m_table.pivot = UIWidget.Pivot.Top;
					this.m_table.Reposition();
					this.m_table.repositionNow = true;
				}
			}

		}

		private void UpdateTime( string str )
		{
			// The server time is moved 500 ahead before the comparisons, so each stage boundary is
			// treated as reached slightly early. DoStage runs only when the stage actually
			// changes.
			long curTime = ServerTimerTool.ServerUtcNow + 500L;
            MyScheduleStage curStage = m_curStage;
            SetStage(curTime);
            if (curStage != m_curStage)
            {
                DoStage(m_curStage);
            }
		}

		/// <summary>
		/// The thresholds are tested in order, and the first one that curTime is below decides the
		/// stage, so the four times are expected to rise in that order. A null CurFightTime leaves
		/// m_curStage unchanged.
		/// </summary>
		private void SetStage( long curTime )
		{
			if( null == ChampionsManager.Instance.ChampionsInfo.CurFightTime )
			{
				return;
			}

			if (curTime < ChampionsManager.Instance.ChampionsInfo.CurFightTime.m_waitTime)
			{
				//等待状态阶段  等待战斗阶段
				m_curStage = MyScheduleStage.Countdown;
			}
			else if (curTime < ChampionsManager.Instance.ChampionsInfo.CurFightTime.m_noChangeTime)
			{
				//开启下次布阵阶段
				m_curStage = MyScheduleStage.StartLineUp;
			}
			else if (curTime < ChampionsManager.Instance.ChampionsInfo.CurFightTime.m_startFightTime)
			{
				//等待战斗阶段 ，关闭布阵
				m_curStage = MyScheduleStage.StopLineUp;
			}
			else if (curTime < ChampionsManager.Instance.ChampionsInfo.CurFightTime.m_endFightTime)
			{
				//战斗中状态
				m_curStage = MyScheduleStage.Battle;
			}
			else
			{
				//领取奖励状态
				m_curStage = MyScheduleStage.GetReward;
			}
		}

		private void DoStage( MyScheduleStage stage )
		{
			// The two lineup stages do nothing on this page.
			switch( stage )
			{
			case MyScheduleStage.StartLineUp:
			case MyScheduleStage.StopLineUp:
				break;
			case MyScheduleStage.Battle:
				// In Battle, step is set to the fight type's integer value before the race logs
				// are requested without the wait layer.
				ChampionsManager.Instance.step = (int)this.m_fightType;
				ChampionsManager.Instance.IsShowWaitLayer  = false;
				ChampionsManager.Instance.RequestChampionsPointRace( ChampionsPointRaceCallBack, null );
				break;
			case MyScheduleStage.GetReward:
				ChampionsManager.Instance.IsShowWaitLayer  = false;
				ChampionsManager.Instance.RequestEnterChampions( EnterChampionsCallback, null );
				break;

			default:
				break;
			}
		}

		private void StartLogPageTimer()
		{
			// The tick handler is UpdateTime. The returned id is kept so that StopLogPageTimer can
			// remove it later.
			m_timerId = TimerFactory.GetInstance().CreateAndStart( 800, UpdateTime, true, false, true );
		}

		private void StopLogPageTimer()
		{
			if( 0 < m_timerId )
			{
				TimerFactory.GetInstance().Remove( m_timerId );
				m_timerId = -1;
			}
		}

		private void StopEnterChampionsTimer()
		{
			if( 0 < enter_timer )
			{
				TimerFactory.GetInstance().Remove( enter_timer );
				enter_timer = -1;
			}
		}

		/// <summary>
		/// On success the new logs are appended after the existing table content rather than
		/// replacing it.
		/// </summary>
		private void ChampionsPointRaceCallBack( int errorCode, object extraObj, object customObj )
		{
			if( 0 == errorCode )
			{
				List<ChampionsFightLogInfo> fightLogInfos = extraObj as List<ChampionsFightLogInfo>;
				if( null != fightLogInfos && fightLogInfos.Count >= 0 )
				{
					InitLogMessage(fightLogInfos);
				}
			}
		}

		/// <summary>
		/// Handler for the 5 s retry. It does nothing once m_objParent is null.
		/// </summary>
		private void RequestEnterChampions( string a )
		{
			if( null != m_objParent )
			{
				ChampionsManager.Instance.IsShowWaitLayer  = false;
				ChampionsManager.Instance.RequestEnterChampions( EnterChampionsCallback, null );
			}
		}
		
		private void EnterChampionsCallback( int errorCode, object extraObj, object customObj )
		{
			if( 0 == errorCode )
			{
				ChampionsFightType oldFightType = m_fightType;
				m_fightType = ChampionsManager.Instance.ChampionsInfo.ChampionsFightType;
				// If the server still reports the same fight type, a retry is scheduled 5 s later.
				// The stage tick is stopped so that it does not fire more requests while the
				// retries run.
				if( oldFightType == m_fightType )
				{
					//5s后再次请求
					enter_timer = TimerFactory.GetInstance().CreateAndStart( 5000, RequestEnterChampions, false, false, true );
					StopLogPageTimer();
					return;
				}
				else
				{
					StopEnterChampionsTimer();
				}
                
                StopLogPageTimer();
                StartLogPageTimer();

                // This relies on enum order. Types before BaQiangSai get a new round title,
                // BaQiangSai leaves the page, and any later type only restarts the tick.
                if (this.m_fightType < ChampionsFightType.BaQiangSai )
                {
                    InitLogTitle();
                }

				//8强赛跳转
				if( m_fightType == ChampionsFightType.BaQiangSai )
				{
					JumpToNextPage();
					return; 
				}
			}
		}

		private void JumpToNextPage()
		{
			if( null != m_objParent )
			{
				StopLogPageTimer();
				UIZhengBaEliminatePage.OpenEliminatePage( m_objParent );
			}
		}

		public static void OpenLogPage( GameObject objParent )
		{
			// The first request uses step 0 and shows the wait layer. objParent travels as the
			// custom object and comes back in the callback.
			ChampionsManager.Instance.step = 0;
			ChampionsManager.Instance.IsShowWaitLayer  = true;
			ChampionsManager.Instance.RequestChampionsPointRace( OpenLogPageCallBack, objParent );
		}
		
		public static void OpenLogPageCallBack( int errorCode, object extraObj, object customObj )
		{
			if( 0 == errorCode )
			{
				// The existing children of the parent are removed before the new page instance is
				// added under it.
				GameObject objParent = ( GameObject )customObj;
				m_objParent = objParent;
				List<ChampionsFightLogInfo> fightLogInfos = extraObj as List<ChampionsFightLogInfo>;

				UITools.CleanParentChlid( objParent );
				
				GameObject enterObj = UITools.CreatObj("UI/Pages/ZhengBa/MainSite/UIZhengBaLogPage");
				UIZhengBaLogPage pageScript = enterObj.GetComponent<UIZhengBaLogPage>();
				pageScript.Init( fightLogInfos );
				
				UITools.AddChildSafe( enterObj, objParent );
			}
		}

		/// <summary>
		/// Copies the five schedule fields field by field. A null argument yields a
		/// default-constructed CurFightTime.
		/// </summary>
		private CurFightTime NextTimeToCurTime( NextFightTime nextTime )
		{
			CurFightTime curTime = new CurFightTime();
			if( null != nextTime )
			{
				curTime.m_noChangeTime     = nextTime.m_noChangeTime;
				curTime.m_endFightTime     = nextTime.m_endFightTime;
				curTime.m_startFightTime   = nextTime.m_startFightTime;
				curTime.m_waitTime         = nextTime.m_waitTime;
				curTime.m_step         = nextTime.m_step;
			}
			return curTime;
		}

		/// <summary>
		/// Both timers are removed so that neither fires into a destroyed page.
		/// </summary>
		private void OnDestroy()
		{
			StopEnterChampionsTimer();
			StopLogPageTimer();
		}
	}
}
