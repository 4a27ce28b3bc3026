/*
 * Holds the client's state for a championship fight: its phase, timings for the current and next
 * phase, a playback record, the start time and an end time for playback. The FightTime setters
 * copy message fields into two timing objects created with this instance, so the UI can keep the
 * same references. The remaining-time text depends on SetChampionsBattlePlaybackEndTime having
 * stored an end time on the scene clock.
 */
using UnityEngine;
using CysaVel;
using CysaVel.UI;

namespace CysaVel
{
	public class ChampionsInfo
	{
		Battle.ChampionsFightType m_championsFightType;

		NextFightTime m_nextFightTime = new NextFightTime();

		CurFightTime m_curFightTime = new CurFightTime();

		ChampionsBattlePlaybackInfo m_championsBattlePlaybackInfo;

		int m_championsBattleTotleEndTime;

		long m_fightStartTime;//战斗开始时间

		public ChampionsInfo()
		{

		}

		public Battle.ChampionsFightType ChampionsFightType
		{
			get
			{
				return m_championsFightType;
			}
		}

		public ChampionsBattlePlaybackInfo ChampionsBattlePlaybackInfo
		{
			get
			{
				return m_championsBattlePlaybackInfo;
			}
		}

		//下一个战斗阶段
		public NextFightTime NextFightTime
		{
			get
			{
				return m_nextFightTime;
			}
		}

		//当前战斗阶段
		public CurFightTime CurFightTime
		{
			get
			{
				return m_curFightTime;
			}
			set
			{
				m_curFightTime = value;
			}
		}

		//冠军赛占用总时间
		public int ChampionsBattleTotleEndTime
		{
			get
			{
				return m_championsBattleTotleEndTime;
			}
			set
			{
				m_championsBattleTotleEndTime = value;
			}
		}

		//战斗开始时间
		public long FightStartTime
		{
			get
			{
				return m_fightStartTime;
			}
		}

		public long ChangeTeamEndTime
		{
			get
			{
				// In the NoStart (preparing) phase the team-change lock comes from the next phase's timing,
				// not the current one; every other phase uses the current phase's lock time.
				if (ChampionsFightType == Battle.ChampionsFightType.NoStart)
				{
					return m_nextFightTime.m_noChangeTime;
				}
				return m_curFightTime.m_noChangeTime;
			}
		}

		//剩余时间描述
		public string ChampionsBattleTotleTimeStr
		{
			get
			{
				string str = string.Empty;
				// Seconds left on the scene clock, e.g. end 500 at time 440 gives 60, which is
				// formatted as minutes; zero or less shows the localized time-over text.
				int time = ChampionsBattleTotleEndTime - (int)SceneManager.Instance.time;
				if (time > 0)
				{
					str = UICommon.DivisionTimeDescFormat_Minute(time, ":");
				}
				else
				{
					str = LanguageManager.Instance.GetText("common", "timeOver");
				}
				return str;
			}
		}

		public void SetChampionsFightType(int step)
		{
			// The step number maps onto the enum by its numeric value.
			m_championsFightType = (Battle.ChampionsFightType)step;
		}
		//设置下一个战斗阶段
		public void SetNextFightTime(PB.FightTime time)
		{
			// A null message leaves the earlier timings in place.
			if (time != null)
			{
				m_nextFightTime.m_endFightTime = time.endFightTime;
				m_nextFightTime.m_noChangeTime = time.noChangeTime;
				m_nextFightTime.m_startFightTime = time.startFightTime;
				m_nextFightTime.m_waitTime = time.waitTime;
				m_nextFightTime.m_step = (Battle.ChampionsFightType)time.step;
			}
		}
		//设置当前战斗阶段
		public void SetCurFightTime(PB.FightTime time)
		{
			if (time != null)
			{
				m_curFightTime.m_endFightTime = time.endFightTime;
				m_curFightTime.m_noChangeTime = time.noChangeTime;
				m_curFightTime.m_startFightTime = time.startFightTime;
				m_curFightTime.m_waitTime = time.waitTime;
				m_curFightTime.m_step = (Battle.ChampionsFightType)time.step;
			}
		}

		public void SetFightStartTime(long time)
		{
			m_fightStartTime = time;
		}

		//推送冠军赛战斗信息
		public void SetChampionsBattlePlaybackInfo(PB.SCChampionsPlayback championsPlaybackInfo)
		{
			// Created on the first push, then reused and refilled by later pushes.
			if (m_championsBattlePlaybackInfo == null)
			{
				m_championsBattlePlaybackInfo = new ChampionsBattlePlaybackInfo();
			}
			m_championsBattlePlaybackInfo.SetChampionsPlaybackInfo(championsPlaybackInfo);
		}
		//冠军赛战斗结束时间
		public void SetChampionsBattlePlaybackEndTime()
		{
			// Reads the battle length through the ChampionsManager singleton's ChampionsInfo
			// rather than this instance's field, so playback info must already be set there.
			ChampionsBattleTotleEndTime = (int)SceneManager.Instance.time + ChampionsManager.Instance.ChampionsInfo.ChampionsBattlePlaybackInfo.BattleTime;
		}

	}
}
