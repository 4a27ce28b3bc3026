/*
 * Manages team death and revival during multi-player battle scenes through a lazily created
 * singleton. UpdateTeamInfo caches each hero's death flag, and the HaveHeroDie, IsAllDie and
 * DieCoolTime properties are derived from that cache. Revival starts at OnRebornCallBack, which
 * picks a path by battle type and option index. The paid path fetches a cost, asks the player to
 * confirm, checks rubies and then sends a per-battle-type reborn message. Server replies come back
 * through handler methods that read the shared callback fields, so a later request replaces the
 * callback of an earlier one.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel
{
		public class MMOTeamDieManager
		{
				private static MMOTeamDieManager m_instance;

				public MMOTeamDieManager ()
				{
	
				}

		public const int DoctorEpiId = 84915;

				/// <summary>
				/// Init runs once, right after lazy creation. After Release, the next access builds
				/// a fresh instance with no cached team info.
				/// </summary>
				public static MMOTeamDieManager Instance {
						get {
								if (m_instance == null) {
										m_instance = new MMOTeamDieManager ();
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
		/// The option indexes passed to OnRebornCallBack and SendRebornMsg use these numbers: 1 in
		/// place, 2 at a save point, 3 back to town.
		/// </summary>
		public enum RebornType
		{
			InsplaceReborn = 1,
			SaveReborn = 2,
			BackTownReborn = 3
		}

		/// <summary>
		/// Stays null until UpdateTeamInfo is first called; the properties below treat null
		/// separately from an empty list.
		/// </summary>
		List<TeamHeroInfo> m_TeamInfo;

		public List<TeamHeroInfo> TeamInfo {
						get {
								return m_TeamInfo;
						}
				}

		/// <summary>
		/// Holds the cost from the latest standing-reborn reply; SendLocalRebornMsg checks rubies
		/// against it.
		/// </summary>
		private long m_rebornMoney;

		public long RebornMoney {
			get {
				return m_rebornMoney;
			}
			set {
				m_rebornMoney = value;
			}
		}

		/// <summary>
		/// True as soon as any hero is flagged dead. Both an empty list and a null list give false,
		/// and only the null case logs a warning.
		/// </summary>
		public bool HaveHeroDie {
				get {
					if (m_TeamInfo != null) {
						foreach (TeamHeroInfo b in m_TeamInfo) {
							if (b.isDie == true) {
									return true;
							}
						}
												return false;
					} else {
						LogFact.Inst().LogWarning(" m_TeamInfo is null.");
						return false;
					}
			}
		}

		/// <summary>
		/// An empty list counts as all dead (true), while a null list gives false.
		/// </summary>
		public bool IsAllDie {
				get {
						if (m_TeamInfo != null) {
								foreach (TeamHeroInfo b in m_TeamInfo) {
										if (b.isDie == false) {
												return false;
										}
								}
								return true;
						} else {
								return false;
						}
				}
		}

    /// <summary>
    /// Both cool-down values are integer config entries widened to float; DieCoolTime picks between
    /// them.
    /// </summary>
    public float AllDieCoolTime
    {
        get
        {
            return ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.SafeRebornMaxTime);
        }
    }

    public float NoAllDieCoolTime
    {
        get
        {
			return ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.DispatchOtherHeroMaxTime);
        }
    }

		/// <summary>
		/// True for exactly six battle types.
		/// </summary>
		public bool IsCanMMOTeamReborn {
						get {
								return SceneManager.Instance.battleType == DictBattleTypeEnum.MMO ||
										SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle || 
											SceneManager.Instance.battleType == DictBattleTypeEnum.WorldBoss || 
											SceneManager.Instance.battleType == DictBattleTypeEnum.RexueBattle ||
												SceneManager.Instance.battleType == DictBattleTypeEnum.DragonTreasure ||
												    SceneManager.Instance.battleType == DictBattleTypeEnum.QieCuo; // 且磋 
						}
		}

		public bool IsFubenChangeHero {
			get{
				return m_isfubenChangeHero;
				}
			set{
				m_isfubenChangeHero = value;
				}
			}

		public void UpdateTeamInfo (List<BattleHero> bs)
		{
			m_TeamInfo = new List<TeamHeroInfo> ();
			// Sorts the caller's list in place by roleType before copying it, so the caller sees
			// the new order. The cache is then rebuilt from scratch, not merged.
			bs.Sort ((m1,m2) => UITools.SortFromSmallToBig (m1.roleType, m2.roleType));
			foreach (BattleHero a in bs) {
				TeamHeroInfo b = new TeamHeroInfo (a);
				m_TeamInfo.Add (b);	
			}
		}

		public float DieCoolTime {
			get {
				if (IsAllDie==true) {
					return  AllDieCoolTime;
				} else
					return NoAllDieCoolTime;
			}
		}


		/// <summary>
		/// Uses the current MMO scene id to find the doctor NPC, walks the player to it, and plays
		/// the doctor episode when the route completes. A result of 0 logs here as well as inside
		/// GetCurSceneDoctorNpcId.
		/// </summary>
		public void EnterSavePointReborn (){
				int a = Instance.GetCurSceneDoctorNpcId(SceneManager.Instance.m_curMmoSceneId);
			if(a!=0){
						RouteManager.Inst.GoToNPC (a, NpcDone);
				}else{
					LogFact.Inst().LogError("策划此场景没填医官，请填写");
				}
			
		}



				private void NpcDone ()
				{
		DialogManager.Instance.PlayEpisode (DoctorEpiId, EpisodeType.REBORN_DOCTOR);

				}

				public void OpenRebornAni (float time)
				{
						//时间由上面传   可以修改的
						UIMaskPanel p = BoxManager.intance.CreatMaskPanel (UIMaskPanel.MaskType.BlackToWhite, time);

				}
					
				
				
				/// <summary>
				/// Returns the npcid of the first row whose scene matches and whose countrytype
				/// list contains the current player's country type; otherwise it logs and returns
				/// 0.
				/// </summary>
				public int GetCurSceneDoctorNpcId(int curscene){
				int a = 0;
				foreach(DictSceneDoctorNpc.Model b in DictDataManager.Instance.dictSceneDoctorNpc.Dict.Values){
					if(b.sceneid == curscene){
										foreach(int c in b.countrytype){
												if(c == (int )UserManager.Instance.CurPlayer.MyCountryInfo.CountryType){
													a = b.npcid;
													return a;
												}
										}
					}
				}
				
				LogFact.Inst().LogError("策划没填写医馆  希望填写一下sceneid  "+curscene+"country"+(int )UserManager.Instance.CurPlayer.MyCountryInfo.CountryType);
				return 0;
			}



				/// <summary>
				/// A hero id not found in the cache, or a null cache, reads as alive (false).
				/// </summary>
				public bool IsDieByHeroid (int heroid)
				{
						if (m_TeamInfo != null) {
			
								foreach (TeamHeroInfo teamHeroInfo in m_TeamInfo) {
						if (teamHeroInfo.heroid == heroid)
							return teamHeroInfo.isDie;
								}
						} else {
								LogFact.Inst ().LogWarning ("服务器大哥void IsDieByHeroid  m_TeamInfo =null");
						}
						
						return false;
				}

				/// <summary>
				/// The callback is stored in m_callBack and also registered under the response PID.
				/// The reply handler removes that registration, and on a network error it is passed
				/// to HandleNetError.
				/// </summary>
				public void GetTeamDieInfo (LogicDelegate callBack)
				{
			m_callBack = callBack;
			CSGetMMOTeamDieInfo m = new CSGetMMOTeamDieInfo ();
			NetCustom socketCustom = new NetCustom ();
			socketCustom.customDelegate = callBack;
			socketCustom.customObj = null;
			SocketNetCustomDic.Instance.AddData (SCGetMMOTeamDieInfo.PID, socketCustom);
			MainSocketController.Instance.Send (CSGetMMOTeamDieInfo.PID, m, SCGetMMOTeamDieInfo.PID, OnSendGetMMOTeamDieInfo);
				}

				private uint OnSendGetMMOTeamDieInfo (object ipacket, bool success)
				{
			NetCustom socketCustom = SocketNetCustomDic.Instance.GetDataAndRemove (SCGetMMOTeamDieInfo.PID);
						if (success) {
								SCGetMMOTeamDieInfo a = (SCGetMMOTeamDieInfo)ipacket;
								if (m_callBack != null) {
										m_callBack (0, a, null);
								}
						} else {
			LogicCommon.HandleNetError (socketCustom);
						}

						return 0;
				}

				/// <summary>
				/// Each dictionary entry becomes one BattleHero, with the key as roleType and the
				/// value as heroId.
				/// </summary>
				public void ChangeTeamInfo (Dictionary<int, int> team, LogicDelegate callBack)
				{
						m_callBack = null;
						m_callBack = callBack;
						CSChangePveTeam m = new CSChangePveTeam ();
						foreach (KeyValuePair<int, int> id in team) {
								BattleHero heroInfo = new BattleHero ();
								heroInfo.roleType = id.Key;
								heroInfo.heroId = id.Value;
								m.pveTeam.Add (heroInfo);
						}
						MainSocketController.Instance.Send (CSChangePveTeam.PID, m, SCChangePveTeam.PID, OnChangeTeamDone, true, false);
				}

				/// <summary>
				/// On failure nothing is called, so the stored callback never fires for that
				/// request.
				/// </summary>
				private uint OnChangeTeamDone (object ipacket, bool success)
				{
						if (success) {
								SCChangePveTeam om = (SCChangePveTeam)ipacket;
								if (m_callBack != null) {
										m_callBack (0, om, null);
								}

						}
						return 0;
				}

		/// <summary>
		/// Option 1 fetches the in-place cost, which leads to a confirmation box; option 2 asks for
		/// a save-point reborn; option 3 makes FubenTeam[0] the MMO captain before requesting a
		/// town reborn. Only MMO, WorldBoss and QieCuo forward SaveRebornType; the other battle
		/// types send 0.
		/// </summary>
		public void OnRebornCallBack (int index, int SaveRebornType = 0)
		{
			DictBattleTypeEnum curBattleType = SceneManager.Instance.battleType;
			switch (curBattleType) {
			case DictBattleTypeEnum.MMO:
			case DictBattleTypeEnum.WorldBoss:
			case DictBattleTypeEnum.QieCuo:
				switch (index) {
					case 1:
						//World Boss / MMO 复活逻辑
						GetRebornMoney ();
						break;				
					case 2:
						//World Boss / MMO Save复活逻辑
						SendRebornMsg (2, SaveRebornType);
						break;
						
					case 3:
						//World Boss / MMO 回城复活逻辑
						UserManager.Instance.CurPlayer.UpdateMMOCaptainHeroId (UserManager.Instance.CurPlayer.FubenTeam [0]);
						SceneManager.Instance.RequestRebornToTown ();
						break;
						
					default:
						break;
				}
				
				break;
			case DictBattleTypeEnum.RexueBattle:
				switch (index) {


				case 1:
					GetRebornMoney ();
					break;				
				case 2:
					SendRebornMsg (2,0);
					break;
						
				case 3:
					UserManager.Instance.CurPlayer.UpdateMMOCaptainHeroId (UserManager.Instance.CurPlayer.FubenTeam [0]);
					SceneManager.Instance.RequsetTownRebornInBlood ();
					break;
						
				default:
					break;
				}
				
				break;
			case DictBattleTypeEnum.CountryBattle:
				switch (index) {
				case 1:
					GetRebornMoney ();
					break;				
				case 2:
					SendRebornMsg (2, 0);
					break;
						
				case 3:
						UserManager.Instance.CurPlayer.UpdateMMOCaptainHeroId (UserManager.Instance.CurPlayer.FubenTeam [0]);
					SceneManager.Instance.RequsetTownRebornInBlood ();
						break;
						
					default:
						break;
				}
				
				break;
			// DragonTreasure has no town reborn, so index 3 only logs an error.
			case DictBattleTypeEnum.DragonTreasure:
				switch (index) {
				case 1:
					GetRebornMoney ();
					break;				
				case 2:
					SendRebornMsg (2, 0);
					break;
				default:
					LogFact.Inst ().LogError ("There is no BackTownReborn in DragonTreasure");
					break;
				}
				break;
			default:
				break;
			}
		}

				/// <summary>
				/// Shows the hero-dead pop-up before sending the request.
				/// </summary>
				public void GetHeroIsAllDie (AllDieCallBack c)
				{
						CSGetMMOTeamDieInfo m = new CSGetMMOTeamDieInfo ();
			m_isAllDieCallBack = c;
						BoxManager.intance.CreatPopMsgBox (LanguageManager.Instance.GetText("breakThrough","yourHeroDead")); 
						MainSocketController.Instance.Send (CSGetMMOTeamDieInfo.PID, m, SCGetMMOTeamDieInfo.PID, OnSendIsAllDie, true, true);
				}

				private uint OnSendIsAllDie (object ipacket, bool success)
			{
			if (success)
			{
				SCGetMMOTeamDieInfo om = (SCGetMMOTeamDieInfo)ipacket;
				// If the main player hero exists and is alive, the reply is dropped without
				// calling back.
				if (SceneManager.Instance.m_battleEngine != null && SceneManager.Instance.m_battleEngine.mainPlayerHero != null && SceneManager.Instance.m_battleEngine.mainPlayerHero.isDead == false)
				{
						return 0;
				}

				if (m_isAllDieCallBack != null)
				{
                    // Passes IsAllDie as computed from m_TeamInfo, the list last built by
                    // UpdateTeamInfo, not from this reply packet.
                    m_isAllDieCallBack(IsAllDie);
									
				} else {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("breakThrough", "yourHeroDead"));
					LogFact.Inst().LogError("死亡  请求是否都死亡了  返回出错");

				}
			}
			else
			{
						// Each failed reply sends a new request with the same callback, which
						// shows the pop-up again.
						GetHeroIsAllDie (m_isAllDieCallBack);
					}
						return 0;
				}

         /// <summary>
         /// Shared by GetTeamDieInfo and ChangeTeamInfo, so whichever reply arrives invokes the
         /// callback stored by the most recent of those calls.
         /// </summary>
         LogicDelegate m_callBack;
			AllDieCallBack m_isAllDieCallBack;

			bool m_isfubenChangeHero = false;

			public delegate void AllDieCallBack (bool isAllDie);

		



				public long GetRebornMoney ()
				{
						CSStandingRebornPanelMessage c = new CSStandingRebornPanelMessage ();
			NetCustom socketCustom = new NetCustom ();
			socketCustom.customDelegate = null;
			socketCustom.customObj = null;
			SocketNetCustomDic.Instance.AddData (CSStandingRebornPanelMessage.PID, socketCustom);
						MainSocketController.Instance.Send (CSStandingRebornPanelMessage.PID, c, SCStandingRebornPanelMessage.PID, OnReceiveRebornMoney);

						// Returns RebornMoney as it stands when called; OnReceiveRebornMoney
						// replaces it once the reply is handled.
						return RebornMoney;
			
				}

				private uint OnReceiveRebornMoney (object ipacket, bool success)
				{
			NetCustom socketCustom = SocketNetCustomDic.Instance.GetDataAndRemove (SCStandingRebornPanelMessage.PID);
						if (success) {
								SCStandingRebornPanelMessage a = (SCStandingRebornPanelMessage)ipacket;
								RebornMoney = a.curTimesCost;

				// Hides the world boss reborn page while the confirmation box is shown.
				// Cancelling, or failing the ruby check, reopens it.
				WordBossRebornPage p = (MonoBehaviour)UIPageManager.Instance.GetPage ("WorldBoss/WordBossRebornPage") as WordBossRebornPage;
				if (p != null) {
					p.TwoOpen(false);
				}

				// The cost is cast to int for display. Confirming asks for an in-place reborn
				// (type 1) through the ruby check.
				BoxManager.intance.CreatYesAndNoBoxForReborn (LanguageManager.Instance.GetText("common","OKSpace"),LanguageManager.Instance.GetText("common","cancelSpace"), string.Format(LanguageManager.Instance.GetText("battle","diamond_reborn"),(int)RebornMoney), delegate (bool b) {
					if (b) {
						SendLocalRebornMsg (1);
					} else {
						if (p != null) {
							p.TwoOpen(true);
						}
					}
				},false);
						} else {
			LogicCommon.HandleNetError (socketCustom);
						}

						return 0;
				}

				void SendLocalRebornMsg (int rebornType)
				{
						long diamond = UserManager.Instance.GetCurPlayerEconomy (EconomyEnum.Ruby);
						// Example: with 50 rubies and a cost of 30, the request is sent. With 20
						// rubies, the not-enough message appears and the reborn page reopens.
						if (diamond >= RebornMoney) {
								SendRebornMsg (rebornType);
						} else {
					BoxManager.intance.CreatPopMsgBox (LanguageManager.Instance.GetText("battle","diamondNotEnough"));
								WordBossRebornPage p = (MonoBehaviour)UIPageManager.Instance.GetPage ("WorldBoss/WordBossRebornPage") as WordBossRebornPage;
								if (p != null) {
									p.TwoOpen(true);
								}
						}
				}

				/// <summary>
				/// Picks the message type by battle type and the reply PID by rebornType. Types
				/// other than 1 or 2, and battle types not listed, send nothing.
				/// </summary>
				private void SendRebornMsg (int rebornType, int SaveRebornType = 0)
				{
						switch (SceneManager.Instance.battleType) {
						case DictBattleTypeEnum.MMO:
						case DictBattleTypeEnum.WorldBoss:
						case DictBattleTypeEnum.DragonTreasure:
						case DictBattleTypeEnum.QieCuo:
								CSScenePlayerRequestReborn c = new CSScenePlayerRequestReborn ();
								c.rebornType = rebornType;
								c.SaveRebornType = SaveRebornType;
								switch (rebornType) {
								case 1:
										MainSocketController.Instance.Send (CSScenePlayerRequestReborn.PID, c, CSScenePlayerRequestReborn.PID_InplaceReborn);
										break;
								case 2:
										MainSocketController.Instance.Send (CSScenePlayerRequestReborn.PID, c, CSScenePlayerRequestReborn.PID_Save);
										break;
								}
								break;
						case DictBattleTypeEnum.RexueBattle:
								CSBloodBattleWarPlayerReborn a = new CSBloodBattleWarPlayerReborn ();
								a.rebornType = rebornType;
								switch (rebornType) {
								case 1:
										MainSocketController.Instance.Send (CSBloodBattleWarPlayerReborn.PID, a, CSScenePlayerRequestReborn.PID_InplaceReborn);
										break;
								case 2:
										MainSocketController.Instance.Send (CSBloodBattleWarPlayerReborn.PID, a, CSBloodBattleWarPlayerReborn.PID_BackTownReborn);
										break;
								}
								break;
						case DictBattleTypeEnum.CountryBattle:
								CSCountryWarPlayerReborn a1 = new CSCountryWarPlayerReborn ();
								a1.rebornType = rebornType;
								switch (rebornType) {
								case 1:
										MainSocketController.Instance.Send (CSCountryWarPlayerReborn.PID, a1, CSScenePlayerRequestReborn.PID_InplaceReborn);
										break;
								case 2:
										MainSocketController.Instance.Send (CSCountryWarPlayerReborn.PID, a1, CSCountryWarPlayerReborn.PID_BackTownReborn);
										break;
								}
								break;
						// UnionFuben handles only in-place reborn; type 2 sends nothing here.
						case DictBattleTypeEnum.UnionFuben:
								CSTeamFubenReborn d = new CSTeamFubenReborn ();
								d.rebornType = rebornType;
								switch (rebornType) {
								case 1:
										MainSocketController.Instance.Send (CSTeamFubenReborn.PID, d, CSScenePlayerRequestReborn.PID_InplaceReborn);
										break;
								}
								break;
						}
				}
		}

		public class TeamHeroInfo
		{
				public int heroid;
				public bool isDie;
				public int roleType;

				public TeamHeroInfo (BattleHero b)
				{
						heroid = b.heroId;
						// A hero counts as dead only when isDead is exactly 1.
						isDie = b.isDead == 1;
						roleType = b.roleType;
				}
		}
}
