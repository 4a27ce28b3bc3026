/*
 * Shows the championship entry page before the fights start. It displays the ranked top players
 * with two hero slots each, their names and power, the start time, the applicant count, and the
 * apply and bet buttons. OpenEnterPage requests the not-started info, and its static callback
 * clears the parent, creates the page and calls Init. Init sets one timer. During NoStart the
 * timer waits for the next fight's start, then re-enters and opens the log page. During ShowTime
 * it waits for the current fight's end, then re-enters and polls every 5 s until the fight type
 * changes, and then refreshes the buttons.
 */
using UnityEngine;
using System;
using CysaVel;
using Battle;
using CysaVel.PB;
using ChampionsFightType = Battle.ChampionsFightType;
using System.Collections.Generic;

namespace CysaVel.UI
{
	public class UIZhengBaMainArena : MonoBehaviour
	{
		public UIButton    m_applyBtn;
		public UILabel     m_applyStateLab;
		public UIButton    m_betBtn;
		public UILabel     m_startTimeLab;
		public UILabel     m_personNumLab;
		public GameObject  m_personNumObj;
		/// <summary>
		/// Holds two anchors per player in rank order, with the first hero on the even index and
		/// the second on the odd index. It needs at least twice as many entries as there are
		/// players.
		/// </summary>
		public GameObject[] m_herosAnchor;
		/// <summary>
		/// Indexed by player position after the sort, like m_powerLab. Each needs at least as many
		/// entries as there are players.
		/// </summary>
		public UILabel[]     m_nameLab;
		public UILabel[]     m_powerLab;
		public UILabel[]     m_powerWordLab;
		public UILabel       m_baomingNumWordLab;
		public UILabel       m_startTimeWordLab;

		private List<ChampionsPlayersSimpleInfo> m_playersInfo = new List<ChampionsPlayersSimpleInfo>();
		/// <summary>
		/// Static parent shared across instances. The timer handlers act only while it is set.
		/// </summary>
		public static GameObject m_objParent;

		private ChampionsFightType m_fightType;
		
		/// <summary>
		/// -1 means no timer. The stop methods remove only positive ids.
		/// </summary>
		private int m_timerId = -1;
		private int m_refreshBtnTimer = -1;
		
		public void Init( List<ChampionsPlayersSimpleInfo> infos )
		{
			m_playersInfo = infos;
			m_fightType = ChampionsManager.Instance.ChampionsInfo.ChampionsFightType;
			
			// The sort must come before the hero and label setup so that slots and labels follow
			// rank order.
			SortPlayersByRank( m_playersInfo );
			InitHeros();
			InitHerosInfo();
			RefreshButtonState();
			InitStartTime();
			InitPersonNum();
			
			StopMainArenaTimer();
			StartMainArenaTimer();
			InitLabels();
		}
		private void InitLabels()
		{
			for( int index = 0; index < m_powerWordLab.Length; index++ )
			{
				m_powerWordLab[index].text = LanguageManager.Instance.GetText("zhengbaTeam","fightPower");
			}
			m_baomingNumWordLab.text = LanguageManager.Instance.GetText("dragonTreasure","baomingrenshu");
			m_startTimeWordLab.text = LanguageManager.Instance.GetText("zhengba","startTime");
		}


		/// <summary>
		/// Sorts m_playersInfo in place by ascending Rank with a subtraction comparer, so rank 1
		/// comes first. It returns on a null list.
		/// </summary>
		private void SortPlayersByRank( List<ChampionsPlayersSimpleInfo> infos )
		{
			if( null == m_playersInfo )
			{
				return;
			}
			m_playersInfo.Sort( ( ChampionsPlayersSimpleInfo a, ChampionsPlayersSimpleInfo b )=> { return a.Rank - b.Rank;} );
		}
		
		/// <summary>
		/// Flattens the players into exactly two entries each, padding with null. For example,
		/// players with 3, 1 and 0 heroes give [a, b, c, null, null, null]. Even indexes are placed
		/// at -170 and odd indexes at +170, and each anchor is cleared first.
		/// </summary>
		private void InitHeros()
		{
			List<Hero> herosInfo = new List<Hero>();
			for(int i = 0; i < m_playersInfo.Count; i++ )
			{
				if(m_playersInfo[i].Heros.Count >= 2)
				{
					for(int m = 0; m < 2; m++)
					{
						herosInfo.Add(m_playersInfo[i].Heros[m]);
					}
				}
				else if(m_playersInfo[i].Heros.Count == 1)
				{
					herosInfo.Add(m_playersInfo[i].Heros[0]);
					herosInfo.Add(null);
				}
				else
				{
					for(int m = 0; m < 2; m++)
					{
						herosInfo.Add(null);
					}
				}
			}

			for( int i = 0; i < herosInfo.Count; i++ )
			{
				UITools.CleanParentChlid( m_herosAnchor[i].gameObject );

				GameObject heroObj = UITools.CreatObj( "UI/Pages/ZhengBa/MainSite/UIZhengBaHeroCell" );
				UIZhengBaHeroCell heroScript = heroObj.GetComponent<UIZhengBaHeroCell>();

				if( i % 2 == 0 )
				{
					heroScript.Init( -170, herosInfo[i] );
				}
				else
				{
					heroScript.Init( 170, herosInfo[i] );
				}

				UITools.AddChildSafe( heroObj, m_herosAnchor[i].gameObject );
				UITools.UpdateDepeth( m_herosAnchor[i].gameObject );
			}
		}
		
		private void InitHerosInfo()
		{
			for( int i = 0; i < m_playersInfo.Count; i++ )
			{
				m_nameLab[i].text  = m_playersInfo[i].PlayerInfo.Name;
				m_powerLab[i].text = m_playersInfo[i].PlayerInfo.FightPower.ToString();
			}
		}
		
		/// <summary>
		/// Sets the label, the button and the count visibility from the apply state. AlreadyApply
		/// also requests a lineup refresh for the current player. An unlisted state leaves these as
		/// they were, while the bet button is always enabled.
		/// </summary>
		private void RefreshButtonState()
		{
			switch( ChampionsManager.Instance.ApplyType )
			{
			case ChampionsApplyType.CanApply:
				m_applyStateLab.text = LanguageManager.Instance.GetText("zhengba","apply");
				m_applyBtn.enabled   = true;
				m_personNumObj.SetActive( true );
				break;
			case ChampionsApplyType.NoCanApply:
				m_applyStateLab.text = LanguageManager.Instance.GetText("zhengba","noApply");
				m_applyBtn.enabled   = false;
				m_personNumObj.SetActive( false );
				break;
			case ChampionsApplyType.AlreadyApply:
				m_applyStateLab.text = LanguageManager.Instance.GetText("zhengba","alredayApply");
				m_applyBtn.enabled   = false;
				m_personNumObj.SetActive( true );

				//更新阵容
				ChampionsManager.Instance.RequestChampionsZhenRong( UserManager.Instance.CurPlayer.Uid, 0, 0, null, null );
				
				break;
			}

			//竞猜按钮
			m_betBtn.enabled     = true;
		}

		/// <summary>
		/// Asks for the not-started info again with the wait layer shown. The count is redrawn only
		/// when the request succeeds.
		/// </summary>
		private void RefreshPersonNum( )
		{
			ChampionsManager.Instance.IsShowWaitLayer = true;
			ChampionsManager.Instance.RequestChampionsNoStartInfo( RefreshPersonNumCallBack, null );
		}
		
		private void RefreshPersonNumCallBack( int errorCode, object extraObj, object customObj )
		{
			if( 0 == errorCode )
			{
				InitPersonNum();
			}
		}
		
		private void InitStartTime()
		{
			DateTime serTime = ServerTimerTool.UtcToDateTime( ChampionsManager.Instance.ChampionsInfo.FightStartTime );
			m_startTimeLab.text = serTime.ToString( "HH:mm" );
		}
		
		private void InitPersonNum()
		{
			// Shows the current applicant count over the maximum, for example "12/50", wrapped in
			// an NGUI colour tag.
			m_personNumLab.text = string.Format( "[66c84c]{0}/{1}[-]", ChampionsManager.Instance.CurApplyNum.ToString(), ChampionsManager.Instance.ApplyMax.ToString() ); 
		}
		
		
		
		public void OnClickApplyBtn( )
		{
			ChampionsManager.Instance.RequestApplyChampions( OnClickApplyBtnCallBack, null );
			
		}
		
		/// <summary>
		/// A successful application refreshes the button and the count and then opens the team
		/// page.
		/// </summary>
		private void OnClickApplyBtnCallBack( int errorCode, object extraObj, object customObj )
		{
			if( 0 == errorCode )
			{
				RefreshButtonState();
				RefreshPersonNum();
				//打开布阵页面
				UIZhengbaTeamPage.OpenBuZhengPageSendServer();
			}
		}
		
		public void OnClickBetBtn( )
		{
			ChampionGamblePage.SerOpenChampionsGamblePage();
		}
		
		/// <summary>
		/// Maps "First", "Second" and "Third" to sorted indexes 0, 1 and 2. Each index is
		/// bounds-checked and null-checked, and any other string does nothing.
		/// </summary>
		public void OnClickPlayerModel( string rank )
		{
			if( null != m_playersInfo && m_playersInfo.Count > 0 )
			{
				if( rank.Equals( "First" ) )
				{
					if( null != m_playersInfo[0] )
					{
						UIZhengbaDragChangeTeamPage.OpenBuZhengPageOnlyCheck( m_playersInfo[0].PlayerInfo.Uid, 8, 2 );
					}
					
				}
				else if( rank.Equals( "Second" ) )
				{
					if( m_playersInfo.Count > 1 && null != m_playersInfo[1] )
					{
						UIZhengbaDragChangeTeamPage.OpenBuZhengPageOnlyCheck( m_playersInfo[1].PlayerInfo.Uid, 8, 2 );
					}
				}
				else if( rank.Equals( "Third" ) )
				{
					if( m_playersInfo.Count > 2 && null != m_playersInfo[2] )
					{
						UIZhengbaDragChangeTeamPage.OpenBuZhengPageOnlyCheck( m_playersInfo[2].PlayerInfo.Uid, 8, 2 );
					}
				}
			}
		}
		
		/// <summary>
		/// The gap between the target time and the current server time is used directly as the
		/// timer delay, and the timer starts only when that gap is positive. Fight types other than
		/// NoStart and ShowTime get no timer.
		/// </summary>
		private void StartMainArenaTimer()
		{
			if( ChampionsManager.Instance.ChampionsInfo.ChampionsFightType == ChampionsFightType.NoStart )
			{
				int satrtTime;
				satrtTime = (int)(ChampionsManager.Instance.ChampionsInfo.NextFightTime.m_startFightTime - ServerTimerTool.UtcNow);
				if( 0 < satrtTime)
				{
					m_timerId = TimerFactory.GetInstance().CreateAndStart( satrtTime, JumpToNextPage , false, false, true );
				}
			}
			else if( ChampionsManager.Instance.ChampionsInfo.ChampionsFightType == ChampionsFightType.ShowTime )
			{
				int endTime;
				endTime = (int)(ChampionsManager.Instance.ChampionsInfo.CurFightTime.m_endFightTime - ServerTimerTool.UtcNow);
				
				if( endTime > 0)
				{
					m_timerId = TimerFactory.GetInstance().CreateAndStart( endTime, RequestRefreshButtonState, false, false, true );
				}
			}
		}

		/// <summary>
		/// Runs when ShowTime ends. It stops the main timer and asks the server for the current
		/// fight type.
		/// </summary>
		private void RequestRefreshButtonState( string a )
		{
			if( null != m_objParent )
			{
				StopMainArenaTimer();
				ChampionsManager.Instance.IsShowWaitLayer = false;
				ChampionsManager.Instance.RequestEnterChampions( RequestRefreshButtonStateCallBack, null );
			}
		}
		
		private void RequestRefreshButtonStateCallBack( int errorCode, object extraObj, object customObj )
		{ 
			if( 0 == errorCode )
			{
				// If the fight type is unchanged the request is retried every 5 s. Once it
				// changes, the retry timer is removed and the buttons are redrawn.
				ChampionsFightType oldFightType = m_fightType;
				m_fightType = ChampionsManager.Instance.ChampionsInfo.ChampionsFightType;
				if( oldFightType == m_fightType )
				{
					//5s后再次请求
					m_refreshBtnTimer = TimerFactory.GetInstance().CreateAndStart( 5000, RequestRefreshButtonState, false, false, true );
				}
				else
				{
					StopRefreshBtnTimer();
					RefreshButtonState();
				}
			}
		}

		/// <summary>
		/// Runs at the scheduled start. After a successful re-entry it replaces this page with the
		/// log page under the shared parent.
		/// </summary>
		private void JumpToNextPage( string a )
		{
			if( null != m_objParent )
			{
				StopMainArenaTimer();
				ChampionsManager.Instance.IsShowWaitLayer  = false;
				ChampionsManager.Instance.RequestEnterChampions( EnterChampionsCallback, null );
			}
		}
		
		private void EnterChampionsCallback( int errorCode, object extraObj, object customObj )
		{
			if( 0 == errorCode )
			{
				UIZhengBaLogPage.OpenLogPage( m_objParent );
			}
		}
		
		private void StopMainArenaTimer()
		{
			if( 0 < m_timerId )
			{
				TimerFactory.GetInstance().Remove( m_timerId );
				m_timerId = -1;
			}
		}

		private void StopRefreshBtnTimer()
		{
			if( 0 < m_refreshBtnTimer)
			{
				TimerFactory.GetInstance().Remove( m_refreshBtnTimer );
				m_refreshBtnTimer = -1;
			}
		}
		
		public static void OpenEnterPage( GameObject objParent )
		{
			ChampionsManager.Instance.IsShowWaitLayer  = true;
			// objParent is passed as the custom object so the static callback knows where to build
			// the page.
			ChampionsManager.Instance.RequestChampionsNoStartInfo( OnOpenEnterPageCallBack, objParent );
		}
		
		public static void OnOpenEnterPageCallBack( int errorCode, object extraObj, object customObj )
		{
			if( 0 == errorCode )
			{
				GameObject objParent = ( GameObject )customObj;
				UIZhengBaMainArena.m_objParent = objParent;
				List<ChampionsPlayersSimpleInfo> driveByInfos = extraObj as List<ChampionsPlayersSimpleInfo>;

				// The existing children of the parent are removed before the new entry page is
				// added.
				UITools.CleanParentChlid( objParent );
				
				GameObject enterObj = UITools.CreatObj("UI/Pages/ZhengBa/MainSite/UIZhengBaEnterPage");
				UIZhengBaMainArena pageScript = enterObj.GetComponent<UIZhengBaMainArena>();
				pageScript.Init( driveByInfos );
				
				UITools.AddChildSafe( enterObj, objParent );
			}
		}

		/// <summary>
		/// Both timers are removed so that neither handler runs after the page is destroyed.
		/// </summary>
		private void OnDestroy()
		{
			StopRefreshBtnTimer();
			StopMainArenaTimer();
		}
	}
}
