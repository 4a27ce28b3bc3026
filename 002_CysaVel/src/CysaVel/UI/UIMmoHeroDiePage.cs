/*
 * Runs the death popup in multiplayer battles, with a reborn countdown and up to three buttons.
 * InitOnEnter stores the labels, the callback, the countdown length and whether every hero died.
 * It hides the third button for some battle types and starts the countdown. Update counts down
 * each frame and rewrites the reborn text. When the count ends, it either calls back with 2
 * (everyone dead) or asks UserManager to change the captain. Any page opened on top is remembered
 * so it can be closed at timeout, and the memory close and open hooks pause and resume the
 * countdown.
 */
using Battle.Engine;
using UnityEngine;
namespace CysaVel.UI
{
	public class UIMmoHeroDiePage : UIPage
	{
		public delegate void ButtonCallBack(int index , int SaveRebornType =0);
		public UILabel[] labels;
		public GameObject[] buttons;
		public ButtonCallBack[] callBacks;
		public UILabel m_ContentLb;
		public UILabel m_Title;
		public UILabel m_rebornText;
		private ButtonCallBack callBack;
		bool m_isAlldie=false;
		private bool coverFlag = false;
		private UIPage m_coverPage;

		bool m_isGoTime = false;
		/// <summary>
		/// 12 seconds is only the starting value, and InitOnEnter overwrites it with its time
		/// argument.
		/// </summary>
		private float m_rebornTimes = 12f;
		public UITable m_table;
		void Update()
		{
			if(m_isGoTime)
			{
				if(m_rebornTimes > 0)
				{
					m_rebornTimes -= Time.deltaTime;
					var battleType = SceneManager.Instance.battleType;
					switch(battleType)
					{
					case DictBattleTypeEnum.DragonTreasure:
						// Adding 0.5 before truncating rounds to the nearest second: 3.4 shows as
						// 3 and 3.6 shows as 4.
						m_rebornText.text = string.Format( LanguageManager.Instance.GetText("battle","reborn_time2") , (int)(m_rebornTimes +0.5) );
						break;
					default:
						if(m_isAlldie)
						{
							m_rebornText.text = string.Format( LanguageManager.Instance.GetText("battle","reborn_time") , (int)(m_rebornTimes +0.5) );
						}else{
							m_rebornText.text = string.Format( LanguageManager.Instance.GetText("battle","reborn_time1") , (int)(m_rebornTimes +0.5) );
						}
						break;
					}
				}else{
					if(m_isAlldie)
					{
						// On timeout with everyone dead, the page behaves like button two, but
						// without the DragonTreasure cooldown check.
						callBack( 2 );
						m_isGoTime = false;
						ClosePagesRetainBottom();
					}else{
						UserManager.Instance.ChangeMMOCaptainId( ChangeCallBack , null );
						// The flag is cleared straight away, so the captain change is requested
						// only once. The page closes later in ChangeCallBack, and only on success.
						m_isGoTime = false;
					}
					
					if( coverFlag ){
						m_coverPage.ClosePagesRetainBottom();
					}
				}
			}
		}
		protected override void DoOpen ()
		{
			base.DoOpen ();
			// Each open resets the all-dead flag, and InitOnEnter sets it again.
			m_isAlldie = false;
		}
		public void InitOnEnter( string[] args , string title , string content , int time ,ButtonCallBack calllBack ,bool isAllDie )
		{
			m_isAlldie = isAllDie;
			// The loop is bounded by both arrays, so extra args or spare labels are ignored.
			for(int i = 0 ; i < args.Length && i < labels.Length ; i++)
			{
				labels[i].text = args[i];
			}
			m_Title.text = title;
			m_ContentLb.text = content;
			callBack = calllBack;
			m_rebornTimes = time;

			if( SceneManager.Instance.battleType == DictBattleTypeEnum.RexueBattle || 
			   SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle ||
			   SceneManager.Instance.battleType == DictBattleTypeEnum.DragonTreasure ||
			   SceneManager.Instance.battleType == DictBattleTypeEnum.QieCuo	)
			{
				buttons[2].gameObject.SetActive( false );
				// With two buttons the table padding is 70, and with three buttons it is 30.
				m_table.padding.x = 70;
			}
			else
			{
				buttons[2].gameObject.SetActive( true );
				m_table.padding.x = 30;
			}
			m_table.enabled = true;
			m_table.Reposition();
			
			m_isGoTime= true;
		}

		public void OnClickOne()
		{
			// If the main hero is already alive again, the page just closes and no callback fires.
			if( SceneManager.Instance.m_battleEngine != null && SceneManager.Instance.m_battleEngine.mainPlayerHero != null && !SceneManager.Instance.m_battleEngine.mainPlayerHero.isDead )
			{
				//当玩家自己死亡之前选择了跨服死亡界面复活球其他队友（玩家本人已复活后）其他队友复活时玩家会自动复活，玩家看到一闪一闪的怪物
				ClosePagesRetainBottom();
				return;
			}
			if(m_isAlldie)
			{
				callBack( 1 );
			}else{
				UserManager.Instance.ChangeMMOCaptainId( ChangeCallBack , null );
			}
		}

		void ChangeCallBack( int errorCode , object extraObj , object customObj )
		{
			if( errorCode == 0 )
			{
				ClosePagesRetainBottom();
			}
		}

		public void OnClcikTwo()
		{
			//龙宫失败原地复活CD未完成 提示
			if(m_isGoTime && SceneManager.Instance.battleType == DictBattleTypeEnum.DragonTreasure )
			{
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("battle","cooldownnotfinish"));
				return;
			}

			callBack( 2 );
			ClosePagesRetainBottom();
		}

		public void OnClickThree()
		{
			callBack( 3 );
			ClosePagesRetainBottom();
		}

		public override void OnCoverPageOpen( UIPage coverPage )
		{
			base.OnCoverPageOpen( coverPage );
			// Remembers the covering page so that Update can close it when the countdown ends.
			coverFlag = true;
			m_coverPage = coverPage;
		}
		
		public override void OnCoverPageRemove( UIPage coverPage )
		{
			base.OnCoverPageRemove( coverPage );
			coverFlag = false;
		}
		
		public override void DoMemeryClose()
		{
			base.DoMemeryClose();
			gameObject.SetActive(false);
			// The countdown stops while the page is closed into memory, and DoMemeryOpen resumes
			// it from the time that was left.
			m_isGoTime = false;
		}
		
		protected override void DoMemeryOpen()
		{
			base.DoMemeryOpen();
			m_isGoTime = true;
		}
	}
}
