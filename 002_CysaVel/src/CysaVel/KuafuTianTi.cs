/*
 * Client side of the cross-server ladder. Each public method wraps the caller's LogicDelegate and
 * data in a NetCustom and passes it to a private Send method. That method stores it in
 * SocketNetCustomDic under the reply id and sends the request; the matching OnSendSC handler
 * removes it, updates state on success and calls back with SUCCESS_CODE. GetTianTiInfo must
 * succeed first, because it creates m_TiantiInfo and every other request reads
 * TiantiInfo.TiantiType. A battle runs as EnterTiantiBattle, whose reply builds m_TiantiBattleInfo
 * and m_PARId, then EndTiantiBattle, which sends them back with the outcome.
 */
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
	public class KuafuTianTi
	{
		/// <summary>
		/// Ids come in request/reply pairs. The SC id doubles as the SocketNetCustomDic key for the
		/// pending NetCustom.
		/// </summary>
		private const int MSG_CS_ENTER_KUAFU_TIANTI = 72001;
		private const int MSG_SC_ENTER_KUAFU_TIANTI = 72002;
		private const int MSG_CS_BUY_KUAFU_TIANTI_NUM = 72005;
		private const int MSG_SC_BUY_KUAFU_TIANTI_NUM = 72006;
		private const int MSG_CS_CHANGE_KUAFU_TIANTI_ENEMY = 72007;
		private const int MSG_SC_CHANGE_KUAFU_TIANTI_ENEMY = 72008;
		private const int MSG_CS_RESET_KUAFU_TIANTI_CD = 72009;
		private const int MSG_SC_RESET_KUAFU_TIANTI_CD = 72010;
		private const int MSG_CS_GET_TIANTI_BATTLE_LOGS = 72011;
		private const int MSG_SC_GET_TIANTI_BATTLE_LOGS = 72012;
		private const int MSG_CS_TIANTI_ATTCK = 72015;
		private const int MSG_SC_TIANTI_ATTCK = 72016;
		private const int MSG_CS_TIANTI_RESULT = 72017;
		private const int MSG_SC_TIANTI_RESULT = 72018;
		private const int MSG_CS_TIANTI_WORSHIP_PLAYER = 72021;
		private const int MSG_SC_TIANTI_WORSHIP_PLAYER = 72022;

		/// <summary>
		/// Created by the enter reply. It is null before that and after Release.
		/// </summary>
		private KuafuTianTiInfo m_TiantiInfo;
		/// <summary>
		/// Built by the attack reply and read by both the result request and the result reply.
		/// </summary>
		private ArenaBattleInfo m_TiantiBattleInfo;
		/// <summary>
		/// Taken from the attack reply and sent back in the result request.
		/// </summary>
		private long m_PARId;

		public KuafuTianTi ()
		{
		}

		public ArenaBattleInfo BattleInfo 
		{ 
			get { return m_TiantiBattleInfo; } 
		}
		

		/// <summary>
		/// Read from config on every access; nothing is cached.
		/// </summary>
		public int BattleTotleTime {
			get {
				return ConfigManager.Instance.DictConfigValueToInt (DictCommonConfigEnum.KuafuTiantiBattleAllTime);
			}
		}

		public KuafuTianTiInfo TiantiInfo {
			get { 
				// Logs when read before a successful enter reply, but still returns the null.
				if (m_TiantiInfo == null) {
					LogFact.Inst ().LogError ("天梯的信息 没初始化就取  是有问题的");
				}
				return m_TiantiInfo; 
			}
		}

		/// <summary>
		/// This and CurRankNum are set only by a successful result reply, from beforeRank and
		/// afterRank.
		/// </summary>
		public int OldRankNum 
		{
			get;
			set;
		}
		
		
		public int CurRankNum {
			get;
			set;
		}
		
		public void Release()
		{
			// Afterwards TiantiInfo is null, so requests that read TiantiType need a new
			// GetTianTiInfo first.
			m_TiantiInfo = null;
			m_TiantiBattleInfo=null;
		}

		public void GetTianTiInfo(LogicDelegate callBack,object customData=null)
		{
			NetCustom netCustom = new NetCustom ();
			netCustom.customDelegate = callBack;
			netCustom.customObj = customData;
			SendCSEnterKuafuTianTi (netCustom);
		}

		public void BuyTiantiAttactCount(LogicDelegate callBack,object customData=null)
		{
			NetCustom netCustom = new NetCustom ();
			netCustom.customDelegate = callBack;
			netCustom.customObj = customData;
			SendCSBuyTiantiAttackNum (netCustom);
		}
	
		public void RefreshTiantiPlayer(LogicDelegate callBack,object customData=null)
		{
			NetCustom netCustom = new NetCustom ();
			netCustom.customDelegate = callBack;
			netCustom.customObj = customData;
			SendCSChangeTianTiEnemy (netCustom);
		}

		public void ResetAttactCd(LogicDelegate callBack,object customData=null)
		{
			NetCustom netCustom = new NetCustom ();
			netCustom.customDelegate = callBack;
			netCustom.customObj = customData;
			SendCSResetTianTiAttackCd (netCustom);
		}

		public void GetTianTiBattleLog(LogicDelegate callBack,object customData=null)
		{
			NetCustom netCustom = new NetCustom ();
			netCustom.customDelegate = callBack;
			netCustom.customObj = customData;
			SendCSGetTianTiBattleLogs (netCustom);
		}

		/// <summary>
		/// 进入战斗
		/// </summary>
		public void EnterTiantiBattle (long enmId,int enmRank,LogicDelegate callBack,object customData=null)
		{
			// enmId and enmRank are sent together with the current team and rank. The reply
			// handler stores the battle setup that EndTiantiBattle later needs.
			NetCustom netCustom = new NetCustom ();
			netCustom.customDelegate = callBack;
			netCustom.customObj= customData;
			SendCSTianTiAttack (enmId,enmRank, netCustom);
		}

		public void EndTiantiBattle (bool iswin,LogicDelegate callBack,object customData=null)
		{
			NetCustom netCustom = new NetCustom ();
			netCustom.customDelegate = callBack;
			// The win flag, not customData, becomes customObj. The result handler reads it back to
			// resend after a failed reply, and callBack receives it as its third argument.
			netCustom.customObj=iswin;
			SendCSTianTiResult (iswin,netCustom);
		}
		public void WordShipPlayer(long playerid,LogicDelegate callBack,object customData=null)
		{
			NetCustom netCustom = new NetCustom ();
			netCustom.customDelegate = callBack;
			netCustom.customObj = customData;
			SendCSTiantiWorshipPlayer (playerid,netCustom);
		}

		void SendCSEnterKuafuTianTi(NetCustom netCustom)
		{
			CSEnterKuafuTianTi sendMsg = new  CSEnterKuafuTianTi ();
			SocketNetCustomDic.Instance.AddData (MSG_SC_ENTER_KUAFU_TIANTI, netCustom);
			MainSocketController.Instance.Send (MSG_CS_ENTER_KUAFU_TIANTI,
			                                   sendMsg,
			                                   MSG_SC_ENTER_KUAFU_TIANTI, 
			                                   OnSendSCEnterKuafuTianTi, true, false);
		}
		uint OnSendSCEnterKuafuTianTi (object ipacket, bool bSuccess)
		{
			NetCustom data= SocketNetCustomDic.Instance.GetDataAndRemove (MSG_SC_ENTER_KUAFU_TIANTI);
			if (bSuccess) {
				SCEnterKuafuTianTi msg = (SCEnterKuafuTianTi)ipacket;
				// A new info object on every successful enter, so references taken earlier from
				// TiantiInfo keep the old data.
				m_TiantiInfo=new KuafuTianTiInfo();
				m_TiantiInfo.InitData(msg);
				if(data.customDelegate!=null){
					((LogicDelegate)data.customDelegate)(LogicCommon.SUCCESS_CODE, null, data.customObj);
				}
			}
			return 0;
		}
		#region 购买擂台赛次数
		void SendCSBuyTiantiAttackNum(NetCustom netCustom)
		{
			CSBuyTiantiAttackNum sendMsg = new  CSBuyTiantiAttackNum ();
			sendMsg.tiantiType=TiantiInfo.TiantiType;
			SocketNetCustomDic.Instance.AddData (MSG_SC_BUY_KUAFU_TIANTI_NUM, netCustom);
			MainSocketController.Instance.Send (MSG_CS_BUY_KUAFU_TIANTI_NUM,
			                                   sendMsg,
			                                   MSG_SC_BUY_KUAFU_TIANTI_NUM, 
			                                   OnSendSCBuyTiantiAttackNum, true, false);
		}
		uint OnSendSCBuyTiantiAttackNum (object ipacket, bool bSuccess)
		{
			NetCustom data= SocketNetCustomDic.Instance.GetDataAndRemove (MSG_SC_BUY_KUAFU_TIANTI_NUM);
			if (bSuccess) {
				SCBuyTiantiAttackNum msg = (SCBuyTiantiAttackNum)ipacket;
				// The server's leftAttackNum and buyAttackNumCount overwrite the local values;
				// nothing is counted on the client.
				m_TiantiInfo.UpdateAttackNum(msg.leftAttackNum,msg.buyAttackNumCount);
				if(data.customDelegate!=null){
					((LogicDelegate)data.customDelegate)(LogicCommon.SUCCESS_CODE, null, data.customObj);
				}
			}
			return 0;
		}
		#endregion
		#region 换一批擂台赛玩家
		void SendCSChangeTianTiEnemy(NetCustom netCustom)
		{
			CSChangeTianTiEnemy sendMsg = new  CSChangeTianTiEnemy ();
			sendMsg.tiantiType=TiantiInfo.TiantiType;
			SocketNetCustomDic.Instance.AddData (MSG_SC_CHANGE_KUAFU_TIANTI_ENEMY, netCustom);
			MainSocketController.Instance.Send (MSG_CS_CHANGE_KUAFU_TIANTI_ENEMY,
			                                   sendMsg,
			                                   MSG_SC_CHANGE_KUAFU_TIANTI_ENEMY, 
			                                   OnSendSCChangeTianTiEnemy, true, false);
		}
		uint OnSendSCChangeTianTiEnemy (object ipacket, bool bSuccess)
		{
			NetCustom data= SocketNetCustomDic.Instance.GetDataAndRemove (MSG_SC_CHANGE_KUAFU_TIANTI_ENEMY);
			if (bSuccess) {
				SCChangeTianTiEnemy msg = (SCChangeTianTiEnemy)ipacket;
				// The change count and both player lists all come from the reply, and each list is
				// rebuilt and sorted.
				m_TiantiInfo.UpdateRefreshPlayersCount(msg.changeEnemyCount);
				m_TiantiInfo.UpdatePlayers(msg.playerInfos);
				m_TiantiInfo.UpdateBattlePlayers(msg.canFightplayerInfos);
				if(data.customDelegate!=null){
					((LogicDelegate)data.customDelegate)(LogicCommon.SUCCESS_CODE, null, data.customObj);
				}
			}
			return 0;
		}
		#endregion
		#region 重置CD
		void SendCSResetTianTiAttackCd(NetCustom netCustom)
		{
			CSResetTianTiAttackCd sendMsg = new  CSResetTianTiAttackCd ();
			sendMsg.tiantiType=TiantiInfo.TiantiType;
			SocketNetCustomDic.Instance.AddData (MSG_SC_RESET_KUAFU_TIANTI_CD, netCustom);
			MainSocketController.Instance.Send (MSG_CS_RESET_KUAFU_TIANTI_CD,
			                                   sendMsg,
			                                   MSG_SC_RESET_KUAFU_TIANTI_CD, 
			                                   OnSendSCResetTianTiAttackCd, true, false);
		}
		uint OnSendSCResetTianTiAttackCd (object ipacket, bool bSuccess)
		{
			NetCustom data= SocketNetCustomDic.Instance.GetDataAndRemove (MSG_SC_RESET_KUAFU_TIANTI_CD);
			if (bSuccess) {
				SCResetTianTiAttackCd msg = (SCResetTianTiAttackCd)ipacket;
				// Besides storing the count, this sets the cooldown end time to 0.
				m_TiantiInfo.UpdateResetAttackCD(msg.resetCdCount);
				if(data.customDelegate!=null){
					((LogicDelegate)data.customDelegate)(LogicCommon.SUCCESS_CODE, null, data.customObj);
				}
			}
			return 0;
		}
		#endregion
		#region 战报
		void SendCSGetTianTiBattleLogs(NetCustom netCustom)
		{
			CSGetTianTiBattleLogs sendMsg = new  CSGetTianTiBattleLogs ();
			sendMsg.tiantiType=TiantiInfo.TiantiType;
			SocketNetCustomDic.Instance.AddData (MSG_SC_GET_TIANTI_BATTLE_LOGS, netCustom);
			MainSocketController.Instance.Send (MSG_CS_GET_TIANTI_BATTLE_LOGS,
			                                   sendMsg,
			                                   MSG_SC_GET_TIANTI_BATTLE_LOGS, 
			                                   OnSendSCGetTianTiBattleLogs, true, false);
		}
		uint OnSendSCGetTianTiBattleLogs (object ipacket, bool bSuccess)
		{
			NetCustom data= SocketNetCustomDic.Instance.GetDataAndRemove (MSG_SC_GET_TIANTI_BATTLE_LOGS);
			if (bSuccess) {
				SCGetTianTiBattleLogs msg = (SCGetTianTiBattleLogs)ipacket;
				// Each PB log is wrapped in an ArenaBattleLog, and the list becomes the callback's
				// payload; nothing is kept here. An empty logs list yields an empty list.
				List<ArenaBattleLog> logs=new List<ArenaBattleLog>();
				for(int i=0;i<msg.logs.Count;i++)
				{
					ArenaBattleLog arenaBL=new ArenaBattleLog();
					arenaBL.InitData(msg.logs[i]);
					logs.Add(arenaBL);
				}
				if(data.customDelegate!=null){
					((LogicDelegate)data.customDelegate)(LogicCommon.SUCCESS_CODE, logs, data.customObj);
				}
			}
			return 0;
		}
		#endregion
		void SendCSTianTiAttack(long enmId,int enmRank,NetCustom netCustom)
		{
			CSTianTiAttack sendMsg = new  CSTianTiAttack ();
			sendMsg.tiantiType = TiantiInfo.TiantiType;
			// The team comes from KuaFuManager, which InitData filled from the enter reply. Each
			// hero is stamped as in KuafuTeamInfo, with the current player's Uid and isDead and
			// isEmp set to 0.
			foreach (int roleType in KuaFuManager.Instance.KuafuTeam.KuafuTeam.Keys) {
				CysaVel.PB.BattleHero team=new CysaVel.PB.BattleHero();
				team.heroId =KuaFuManager.Instance.KuafuTeam.KuafuTeam[roleType];
				team.isDead = 0;
				team.isEmp = 0;
				team.playerId = UserManager.Instance.CurPlayer.Uid;
				team.roleType = roleType;
				sendMsg.myTeam.Add (team);
			}

			// The player's own rank as of the last enter reply.
			sendMsg.myRank = TiantiInfo.CurRank;
			sendMsg.otherPlayerId = enmId;
			sendMsg.enmRank = enmRank;
			sendMsg.version = string.Empty;
			SocketNetCustomDic.Instance.AddData (MSG_SC_TIANTI_ATTCK, netCustom);
			MainSocketController.Instance.Send (MSG_CS_TIANTI_ATTCK,
			                                   sendMsg,
			                                   MSG_SC_TIANTI_ATTCK, 
			                                   OnSendSCTianTiAttack, true, false);
		}
		uint OnSendSCTianTiAttack (object ipacket, bool bSuccess)
		{
			NetCustom data= SocketNetCustomDic.Instance.GetDataAndRemove (MSG_SC_TIANTI_ATTCK);
			if (bSuccess) {
				SCTianTiAttack msg = (SCTianTiAttack)ipacket;
				// Each attack gets a new TIANTI battle info, holding the reply's seeds, both
				// player infos and the checkBattle flag.
				m_TiantiBattleInfo=new ArenaBattleInfo(ArenaBattleInfoEnum.TIANTI);
				m_TiantiBattleInfo.IsRecordPlay=false;
				m_TiantiBattleInfo.Randomseed = msg.randomSeed;
				m_TiantiBattleInfo.Seed = msg.seed;
				m_TiantiBattleInfo.attackedPlayerInfo = msg.attackedPlayerInfo;
				m_TiantiBattleInfo.attackPlayerInfo = msg.attackPlayerInfo;
				m_TiantiBattleInfo.IsCheckBattle=msg.checkBattle;
				// Kept only so that SendCSTianTiResult can echo it.
				m_PARId=msg.PARId;
				if(data.customDelegate!=null){
					((LogicDelegate)data.customDelegate)(LogicCommon.SUCCESS_CODE, null, data.customObj);
				}
			}
			return 0;
		}

		#region 战斗结果
		void SendCSTianTiResult(bool iswin,NetCustom netCustom)
		{
			CSTianTiResult sendMsg = new  CSTianTiResult ();
			sendMsg.tiantiType=TiantiInfo.TiantiType;
			// A win is sent as 1 and a loss as 0, together with the seeds and PARId from the
			// attack reply.
			sendMsg.result=iswin==false?0:1;
			sendMsg.seed = m_TiantiBattleInfo.Seed;
			sendMsg.randomSeed = m_TiantiBattleInfo.Randomseed;
			sendMsg.PARId = m_PARId;
			// Check data from the battle engine is attached only on a win.
			if (iswin) 
			{
				sendMsg.checkData=(PB.ArenaBattleCheckData)SceneManager.Instance.m_battleEngine.battleTypeInterface.GetCheckBattleData();
			}
			SocketNetCustomDic.Instance.AddData (MSG_SC_TIANTI_RESULT, netCustom);
			MainSocketController.Instance.Send (MSG_CS_TIANTI_RESULT,
			                                   sendMsg,
			                                   MSG_SC_TIANTI_RESULT, 
			                                   OnSendSCTianTiResult, true, true);
		}
		uint OnSendSCTianTiResult (object ipacket, bool bSuccess)
		{
			NetCustom data= SocketNetCustomDic.Instance.GetDataAndRemove (MSG_SC_TIANTI_RESULT);
			if (bSuccess) {
				SCTianTiResult msg = (SCTianTiResult)ipacket;
				OldRankNum=msg.beforeRank;
				CurRankNum=msg.afterRank;

				// IsWin follows the server's result, not the flag that was sent.
				m_TiantiBattleInfo.IsWin = msg.result != 0;
				if(data.customDelegate!=null){
					((LogicDelegate)data.customDelegate)(LogicCommon.SUCCESS_CODE, null, data.customObj);

				}
				// Runs after the callback, and only on success.
				SceneManager.Instance.m_battleView.viewBattleTypeInterface.SetServerResult();
			}else
			{
				// On failure the same NetCustom is sent again, with the win flag still in
				// customObj, and re-registered under the reply id. This repeats until a reply
				// succeeds.
				bool iswin=(bool)data.customObj;
				SendCSTianTiResult(iswin,data);
			}
			return 0;
		}
		#endregion
		void SendCSTiantiWorshipPlayer(long playerid,NetCustom netCustom)
		{
			CSTiantiWorshipPlayer sendMsg = new  CSTiantiWorshipPlayer ();
			sendMsg.tiantiType=TiantiInfo.TiantiType;
			sendMsg.playerId=playerid;
			SocketNetCustomDic.Instance.AddData (MSG_SC_TIANTI_WORSHIP_PLAYER, netCustom);
			MainSocketController.Instance.Send (MSG_CS_TIANTI_WORSHIP_PLAYER,
			                                   sendMsg,
			                                   MSG_SC_TIANTI_WORSHIP_PLAYER, 
			                                   OnSendSCTiantiWorshipPlayer, true, false);
		}
		uint OnSendSCTiantiWorshipPlayer (object ipacket, bool bSuccess)
		{
			NetCustom data= SocketNetCustomDic.Instance.GetDataAndRemove (MSG_SC_TIANTI_WORSHIP_PLAYER);
			if (bSuccess) {
				SCTiantiWorshipPlayer msg = (SCTiantiWorshipPlayer)ipacket;
				// The remaining worship count and the worshipped list come from the reply. The
				// callback's payload is msg.getCoin.
				m_TiantiInfo.UpdateWordShip(msg.leftWordshipCount,msg.wordShipedPlayers);
				if(data.customDelegate!=null){
					((LogicDelegate)data.customDelegate)(LogicCommon.SUCCESS_CODE,msg.getCoin, data.customObj);
					
				}
			}
			return 0;
		}
	}
	
}
