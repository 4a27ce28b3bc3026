/*
 * Holds the player's cross-server team for one Kuafutype as a roleType-to-heroId map, with the
 * counts of bought and remaining team changes, and sends the two requests that alter them. The
 * constructor fills all state from a server PB.KuafuTeamInfo. After that, only the reply handlers
 * write it. Each request stores a NetCustom holding the caller's callback in SocketNetCustomDic
 * under the reply id, then sends. The matching handler takes the NetCustom out again by that id.
 * On success the handler updates state, calls back with SUCCESS_CODE, then raises
 * SEvet_Kuafu_CTCountHaveChange.
 */
using System.Collections.Generic;

namespace CysaVel
{
	public class KuafuTeamInfo
	{
		/// <summary>
		/// Ids come in request/reply pairs. The SC id is both the reply the socket waits for and
		/// the key under which the pending NetCustom is kept.
		/// </summary>
		private const int MSG_CS_TIANTI_CHANGE_TEAM = 72013;
		private const int MSG_SC_TIANTI_CHANGE_TEAM = 72014;
		private const int MSG_CS_BUY_CHANGE_TEAM = 72019;
		private const int MSG_SC_BUY_CHANGE_TEAM = 72020;

		/// <summary>
		/// Keyed by roleType, valued by heroId. UpdateTeamInfo replaces it with a new map, and
		/// Release sets it to null.
		/// </summary>
		private Dictionary<int, int> m_KuafuTeam;
		private int m_buyChangeTeamCount;
		private int m_leftChangeTeamCount;
		private int m_maxBuyChangeTeamCount;
		/// <summary>
		/// Ruby price per purchase, indexed by m_buyChangeTeamCount in GetChangeTeamCostRuby.
		/// </summary>
		private List<int> m_tiantiChangeTeamCost;

		/// <summary>
		/// Copied into tiantiType of both outgoing requests.
		/// </summary>
		private CysaVel.PB.Kuafutype m_type;
		
		 
		public KuafuTeamInfo (CysaVel.PB.KuafuTeamInfo data,CysaVel.PB.Kuafutype teamType)
		{
			UpdateTeamInfo (data.team);
			m_buyChangeTeamCount = data.buyChangeTeamCount;
			m_leftChangeTeamCount = data.leftChangeTeamCount;
			m_maxBuyChangeTeamCount = data.maxBuyChangeTeamCount;
			m_tiantiChangeTeamCost = data.tiantiChangeTeamCost;
			m_type=teamType;
		}

		public Dictionary<int, int> KuafuTeam {
			get { return m_KuafuTeam; }
		}

		public int CaptationId {
			get { 
				// Returns the entry under roleType 0. When that entry is absent it logs an error
				// and returns 0, so callers see 0 for a missing entry.
				if (m_KuafuTeam.ContainsKey (0)) {
					return m_KuafuTeam [0];
				}
				LogFact.Inst ().LogError ("服务器出错  队伍信息没有");
				return 0;
			}
		}

		public int BuyChangeTeamCount {
			get { return m_buyChangeTeamCount; }
		}

		public int LeftChangeTeamCount {
			get { return m_leftChangeTeamCount; }
		}

		public int MaxBuyChangeTeamCount {
			get { return m_maxBuyChangeTeamCount; }
		}

		public void Release()
		{
			if (m_KuafuTeam != null) {
				m_KuafuTeam.Clear ();
				m_KuafuTeam = null;
			}
		}
		/// <summary>
		/// The new counts arrive in OnSendSCBuyChangeTeam. callBack runs only if that reply
		/// succeeds.
		/// </summary>
		public void ToSerBuyChangeTeamCount(LogicDelegate callBack = null, object customData = null)
		{
			NetCustom netCustom = new NetCustom ();
			netCustom.customDelegate = callBack;
			netCustom.customObj = customData;
			SendCSBuyChangeTeam (netCustom);
		}

		public void ChangeTeamInfo(Dictionary<int,int> kuafuTeam,LogicDelegate callBack,object customData=null)
		{
			NetCustom netCustom = new NetCustom ();
			netCustom.customDelegate = callBack;
			netCustom.customObj = customData;
			SendCSTianTiChangeTeam (kuafuTeam,netCustom);
		}

		public bool IsSameTeam(Dictionary<int,int> kuafuTeam)
		{
			// Compares the current map with the given one through TeamInfo.IsTeamSame.
			return TeamInfo.IsTeamSame (m_KuafuTeam, kuafuTeam);
		}
		
		
		public bool IsCanBuyTeamChangeCount()
		{
			// With 2 bought and a max of 3 this is true; at 3 of 3 it is false.
			return m_buyChangeTeamCount < m_maxBuyChangeTeamCount;
		}

		/// <summary>
		/// The price of the next purchase is the list entry at the bought count, clamped to the
		/// last entry once the count passes the list. With costs [10, 20, 50], a count of 1 gives
		/// 20 and a count of 4 gives 50. A null list logs an error and yields 0.
		/// </summary>
		public int GetChangeTeamCostRuby()
		{
			if (m_tiantiChangeTeamCost != null) {
				if(m_buyChangeTeamCount<m_tiantiChangeTeamCost.Count)
				{
					return m_tiantiChangeTeamCost[m_buyChangeTeamCount];
				}else
				{
					return m_tiantiChangeTeamCost[m_tiantiChangeTeamCost.Count - 1];
				}
			}else{
				LogFact.Inst ().LogError ("服务器的刷新多少的钱没有发   tiantiChangeTeamCost");
			}
			return 0;
		}

		void UpdateChangeTeamCount (int buyChangeTeamCount, int leftChangeTeamCount)
		{
			m_buyChangeTeamCount = buyChangeTeamCount;
			m_leftChangeTeamCount = leftChangeTeamCount;
		}
		
		
		void UpdateTeamInfo(List<CysaVel.PB.BattleHero> b)
		{
			// Each call builds a new dictionary, so a map handed out earlier through KuafuTeam
			// keeps the old team. Dictionary.Add throws if two heroes share a roleType.
			m_KuafuTeam = new Dictionary<int, int> ();
			foreach (CysaVel.PB.BattleHero team in b) {
				m_KuafuTeam.Add (team.roleType, team.heroId);
			}
		}
		//通知服务器  队伍改变了
		void SendCSTianTiChangeTeam(Dictionary<int,int> kuafuTeam,NetCustom netCustom)
		{
			CysaVel.PB.CSTianTiChangeTeam sendMsg = new  CysaVel.PB.CSTianTiChangeTeam ();
			sendMsg.tiantiType = m_type;
			//heroIds
			foreach (int roleType in kuafuTeam.Keys) {
				// Each hero is sent with isDead and isEmp set to 0 and the current player's Uid.
				CysaVel.PB.BattleHero team=new CysaVel.PB.BattleHero();
				team.heroId = kuafuTeam [roleType];
				team.isDead = 0;
				team.isEmp = 0;
				team.playerId = UserManager.Instance.CurPlayer.Uid;
				team.roleType = roleType;
				sendMsg.myTeam.Add (team);
			}
			// Stored before Send so that the reply handler can find it by the reply id.
			SocketNetCustomDic.Instance.AddData (MSG_SC_TIANTI_CHANGE_TEAM, netCustom);
			MainSocketController.Instance.Send (MSG_CS_TIANTI_CHANGE_TEAM,
			                                   sendMsg,
			                                   MSG_SC_TIANTI_CHANGE_TEAM, 
			                                   OnSendSCTianTiChangeTeam, true, false);
		}
		uint OnSendSCTianTiChangeTeam (object ipacket, bool bSuccess)
		{
			// Removed even on failure, in which case the callback is dropped without being called.
			NetCustom data= SocketNetCustomDic.Instance.GetDataAndRemove (MSG_SC_TIANTI_CHANGE_TEAM);
			if (bSuccess) {
				CysaVel.PB.SCTianTiChangeTeam msg = (CysaVel.PB.SCTianTiChangeTeam)ipacket;
				// The team from the server's reply replaces the local map, rather than the map
				// that was sent.
				UpdateTeamInfo(msg.myTeam);
				UpdateChangeTeamCount(msg.buyChangeTeamCount,msg.leftChangeTeamCount);
				if(data.customDelegate!=null){
					((LogicDelegate)data.customDelegate)(LogicCommon.SUCCESS_CODE, null, data.customObj);
				}
				// Raised after the callback, and only on success.
				SEvet_Kuafu_CTCountHaveChange sEvent=new SEvet_Kuafu_CTCountHaveChange();
				SceneEventManager.SendEvent(sEvent);
			}
			return 0;
		}

		void SendCSBuyChangeTeam(NetCustom netCustom)
		{
			CysaVel.PB.CSBuyChangeTeam sendMsg = new  CysaVel.PB.CSBuyChangeTeam ();
			sendMsg.tiantiType = m_type;
			SocketNetCustomDic.Instance.AddData (MSG_SC_BUY_CHANGE_TEAM, netCustom);
			MainSocketController.Instance.Send (MSG_CS_BUY_CHANGE_TEAM,
			                                   sendMsg,
			                                   MSG_SC_BUY_CHANGE_TEAM, 
			                                   OnSendSCBuyChangeTeam, true, false);
		}
		uint OnSendSCBuyChangeTeam (object ipacket, bool bSuccess)
		{
			// Same flow as the team-change reply, except that the team map is left as it is and
			// only the two counts are updated.
			NetCustom data= SocketNetCustomDic.Instance.GetDataAndRemove (MSG_SC_BUY_CHANGE_TEAM);
			if (bSuccess) {
				CysaVel.PB.SCBuyChangeTeam msg = (CysaVel.PB.SCBuyChangeTeam)ipacket;
				UpdateChangeTeamCount(msg.buyChangeTeamCount,msg.leftChangeTeamCount);
				if(data.customDelegate!=null){
					((LogicDelegate)data.customDelegate)(LogicCommon.SUCCESS_CODE, null, data.customObj);
				}
				SEvet_Kuafu_CTCountHaveChange sEvent=new SEvet_Kuafu_CTCountHaveChange();
				SceneEventManager.SendEvent(sEvent);
			}
			return 0;
		}
	}
}
