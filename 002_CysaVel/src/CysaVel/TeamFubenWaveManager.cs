using CysaVel.PB;

namespace CysaVel
{
		/// <summary>
		/// 多人本（团本）波数信息管理
		/// </summary>
		public class TeamFubenWaveManager
		{
				private static TeamFubenWaveManager m_instance;
				public static TeamFubenWaveManager Instance {
						get {
								if (m_instance == null) {
										m_instance = new TeamFubenWaveManager ();
										m_instance.Init ();
								}
								return m_instance;
						}
				}

				public static void Release ()
				{
						if (m_instance != null) {
								m_instance.Destory ();
						}
						m_instance = null;
				}
		
				private void Init ()
				{
				}

				private void Destory ()
				{
				}


				/// <summary>
				/// 回包
				/// </summary>
				public void ReceiveNet (SCTeamFubenWaveInfo msg)
				{
						if (msg == null) {
								return;
						}

						//发送多人本 波数变化的事件在场景中 显示
						SceneEvent_TeamFuben_Wave_Change evnet = new SceneEvent_TeamFuben_Wave_Change ();
						evnet.copyId = m_copyId = msg.fubenId;
						evnet.curWave = m_curWave = msg.curWave;
						evnet.totalWave = m_totalWave = msg.totalWave;
						SceneEventManager.SendEvent (evnet);
				}

				/// <summary>
				/// 默认副本id（用于场景初始显示波数信息）
				/// </summary>
				/// <returns>The default copy ident.</returns>
				public int GetDefaultCopyId ()
				{
						return m_copyId;
				}

				/// <summary>
				/// 默认当前波数（用于场景初始显示波数信息）
				/// </summary>
				/// <returns>The default cur wave.</returns>
				public int GetDefaultCurWave ()
				{
						return m_curWave;
				}

				/// <summary>
				/// 默认总波数（用于场景初始显示波数信息）
				/// </summary>
				/// <returns>The default total wave.</returns>
				public int GetDefaultTotalWave ()
				{
						return m_totalWave;
				}

				//副本ID
				private int m_copyId = -1;
				//当前波数
				private int m_curWave = -1;
				//总波数
				private int m_totalWave = -1;



				/// <summary>
				/// 重置数据   比如离开  回话
				/// </summary>
				public void Reset ()
				{
						m_copyId = -1;
						m_curWave = -1;
						m_totalWave = -1;
				}

		}

}
