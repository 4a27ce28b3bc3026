/*
 * Client copy of the ladder state taken from the enter reply: rank, the two opponent lists,
 * attack, refresh and worship counters, cooldown end and ruby price tables. InitData fills all of
 * it at once and also passes the team part to KuaFuManager. The Update methods let KuafuTianTi's
 * reply handlers overwrite single parts later. Each cost getter picks the next price from its
 * table by the matching count, clamped to the last entry.
 */
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
	public class KuafuTianTiInfo
	{
		/// <summary>
		/// Kept as the default until InitData copies msg.tiantiType.
		/// </summary>
		private CysaVel.PB.Kuafutype m_type = CysaVel.PB.Kuafutype.KuafuTianti;

		private int m_curRank;
		private List<ArenaPlayer> m_showPlayers;
		private List<ArenaPlayer> m_battlePlayers;
		
		private int m_maxBuyNum;
		private int m_leftAttackNum;
		private int m_buyAttackNumDayCount;
		
		
		/// <summary>
		/// Compared against ServerTimerTool.ServerUtcNow; UpdateResetAttackCD sets it to 0.
		/// </summary>
		private long m_cdEndTime;
		private int m_resetCdDayCount;
		
		private int m_refreshPlayersDayCount;
		
		private bool m_isEnterTianTi;
		
		private List<int> m_buyTiantiAttactCosts;
		private List<int>  m_TiantiResetCDCostRuby;
		private List<int>  m_ChangeTiantiEnemyCostRuby;
		
		private int m_tiantiSceneId;
		
		
		/// <summary>
		/// Null until InitData, and replaced by a copy on each UpdateWordShip.
		/// </summary>
		private List<long> m_wordShipedPlayers;
		private int m_leftWordShipCount;
		
		private int m_power;

		public int Power {
			get {
				return m_power;
			}
		}

		public int LeftWordShipCount {
			get {
				return m_leftWordShipCount;
			}
		}

		public int TiantiSceneId
		{
			get
			{
				// Logs when the value is 0, but still returns it.
				if(m_tiantiSceneId==0)
				{
					LogFact.Inst().LogError("服务器场景发错了 id 是0");
				}
				return m_tiantiSceneId;
			}
		}

		public bool IsEnterTianti {
			get {
				return m_isEnterTianTi;
			}
		}

		public PB.Kuafutype TiantiType {
			get {
				return m_type;
			}
		}

		public int CurRank 
		{
			get{return m_curRank;}
		}
		
		public List<ArenaPlayer> ShowPlayers
		{
			get{return m_showPlayers;}
		}
		
		public List<ArenaPlayer> BattlePlayers
		{
			get{return m_battlePlayers;}
		}
		
		public int MaxBuyNum
		{
			get{return m_maxBuyNum;}
		}
		
		public int LeftAttackNum
		{
			get{return m_leftAttackNum;}
		}
		
		public int BuyAttackNumDayCount
		{
			get{return m_buyAttackNumDayCount;}
		}

		public long GetAttackCdLeftTime
		{
			get {
				// The difference is divided by 1000 with integer truncation. An end 90500 ahead of
				// now gives 90, and once the end has passed the result is 0 or negative.
				return (m_cdEndTime - ServerTimerTool.ServerUtcNow)/1000;
			}
		}

		public string GetAttackCdLeftTimeDesc
		{
			get {
				// The seconds are cast to int before formatting.
				return UI.UICommon.DivisionTimeDescFormat_Minute((int)GetAttackCdLeftTime,":");
			}
		}
				
		public int GetBuyAttackNumCostRuby()
		{
			// With costs [5, 10, 20], a count of 0 gives 5 and a count of 7 gives 20. A null table
			// logs an error and yields 0.
			if (m_buyTiantiAttactCosts != null) {
				if(m_buyAttackNumDayCount<m_buyTiantiAttactCosts.Count)
				{
					return m_buyTiantiAttactCosts[m_buyAttackNumDayCount];
				}else
				{
					return m_buyTiantiAttactCosts[m_buyTiantiAttactCosts.Count - 1];
				}
			}else{
				LogFact.Inst ().LogError ("服务器的购买次数的钱没有发   buyArenaTimesCosts");
			}
			return 0;
		}
		
		public int GetResetAttackCdCostRuby()
		{
			// Same lookup as the attack purchase price, indexed by m_resetCdDayCount.
			if (m_TiantiResetCDCostRuby != null) {
				if(m_resetCdDayCount<m_TiantiResetCDCostRuby.Count)
				{
					return m_TiantiResetCDCostRuby[m_resetCdDayCount];
				}else
				{
					return m_TiantiResetCDCostRuby[m_TiantiResetCDCostRuby.Count - 1];
				}
			}else{
				LogFact.Inst ().LogError ("服务器的重置次数的钱没有发   arenaResetCDCostRuby");
			}
			return 0;
		}
		
		public int GetRefreshPlayersCostRuby()
		{
			// Same lookup, indexed by m_refreshPlayersDayCount.
			if (m_ChangeTiantiEnemyCostRuby != null) {
				if(m_refreshPlayersDayCount<m_ChangeTiantiEnemyCostRuby.Count)
				{
					return m_ChangeTiantiEnemyCostRuby[m_refreshPlayersDayCount];
				}else
				{
					return m_ChangeTiantiEnemyCostRuby[m_ChangeTiantiEnemyCostRuby.Count - 1];
				}
			}else{
				LogFact.Inst ().LogError ("服务器的刷新多少的钱没有发   ChangeArenaEnemyCostRuby");
			}
			return 0;
		}

		public bool IsCanBuyAttactCount()
		{
			// True while the bought count is below m_maxBuyNum; for example, 1 of 2 gives true.
			return m_buyAttackNumDayCount < m_maxBuyNum;
		}
		
		


		
		public bool IsHaveWordShip (long playerid)
		{
			// False before InitData, while the list is still null.
			return m_wordShipedPlayers!=null&&m_wordShipedPlayers.Contains (playerid);
		}
		

		
		public  void InitData(SCEnterKuafuTianTi msg)
		{
			m_curRank=msg.rankNum;
			m_showPlayers=ArenaInfo.GenerateArenaPlayerInfos(msg.playerInfos);
			// Both player lists are sorted by CurArenaRank through UITools.SortFromSmallToBig, as
			// the Update methods also do.
			m_showPlayers.Sort (new System.Comparison<ArenaPlayer>(delegate(ArenaPlayer m1, ArenaPlayer m2) {return UITools.SortFromSmallToBig(m1.CurArenaRank, m2.CurArenaRank);}));
			m_battlePlayers=ArenaInfo.GenerateArenaPlayerInfos(msg.canFightplayerInfos);
			m_battlePlayers.Sort (new System.Comparison<ArenaPlayer>(delegate(ArenaPlayer m1, ArenaPlayer m2) {return UITools.SortFromSmallToBig(m1.CurArenaRank, m2.CurArenaRank);}));
			m_maxBuyNum=msg.maxBuyNum;
			m_leftAttackNum=msg.leftAttackNum;
			m_buyAttackNumDayCount=msg.buyAttackNumCount;
			m_cdEndTime=msg.cdEndTime;
			m_resetCdDayCount=msg.resetCdCount;
			m_refreshPlayersDayCount=msg.changeEnemyCount;
			m_isEnterTianTi=msg.isEnterTianTi;
			// new List copies each message list, so later changes to the message leave this state
			// untouched.
			m_buyTiantiAttactCosts=new List<int>(msg.buyTiantiAttactCosts);
			m_TiantiResetCDCostRuby= new List<int>(msg.TiantiResetCDCostRuby);
			m_ChangeTiantiEnemyCostRuby=new List<int>(msg.ChangeTiantiEnemyCostRuby);
			// Replaces the manager's team with one built from this reply, tied to the reply's
			// tiantiType.
			KuaFuManager.Instance.UpdateTeamInfo (new KuafuTeamInfo (msg.kuafuteamInfo,msg.tiantiType));
			m_type = msg.tiantiType;
			m_tiantiSceneId=msg.tiantiSceneId;
			m_leftWordShipCount = msg.leftWordshipCount;
			m_wordShipedPlayers = new List<long>(msg.wordShipedPlayers);
			m_power = msg.kuafuPower;
		}
		
		public void UpdateCurRank(int curRank)
		{
			m_curRank=curRank;
		}
		
		public void UpdatePlayers(List<ArenaPlayerInfo> playerInfos)
		{
			m_showPlayers=ArenaInfo.GenerateArenaPlayerInfos(playerInfos);
			m_showPlayers.Sort (new System.Comparison<ArenaPlayer>(delegate(ArenaPlayer m1, ArenaPlayer m2) {return UITools.SortFromSmallToBig(m1.CurArenaRank, m2.CurArenaRank);}));
		}
		
		public void UpdateBattlePlayers(List<ArenaPlayerInfo> canFightplayerInfos)
		{
			m_battlePlayers=ArenaInfo.GenerateArenaPlayerInfos(canFightplayerInfos);
			m_battlePlayers.Sort (new System.Comparison<ArenaPlayer>(delegate(ArenaPlayer m1, ArenaPlayer m2) {return UITools.SortFromSmallToBig(m1.CurArenaRank, m2.CurArenaRank);}));
		}
		
		public void UpdateAttackNum(int leftAttackNum,int buyAttackNumCount)
		{
			m_leftAttackNum=leftAttackNum;
			m_buyAttackNumDayCount=buyAttackNumCount;
		}
		
		public void UpdateResetAttackCD(int resetAttackCDCount)
		{
			// A zero end time lies in the past, so GetAttackCdLeftTime becomes 0 or negative.
			m_cdEndTime=0;
			m_resetCdDayCount=resetAttackCDCount;
		}
		
		public void UpdateRefreshPlayersCount(int refreshPlayersCount)
		{
			m_refreshPlayersDayCount=refreshPlayersCount;
		}
		
		
		public void UpdateWordShip(int leftcount,List<long> havewordshipPlayers)
		{
			m_leftWordShipCount=leftcount;
			// Copies the list, as InitData does.
			m_wordShipedPlayers=new List<long>(havewordshipPlayers);
		}
	}

}
