/*
 * Lazily created singleton that drives the damage task on the client. It picks the damage table
 * row for the player's country and level and walks the player to that row's NPC. On arrival it
 * asks the team to confirm, or opens a team page or a tip box. It also fetches the daily counts
 * and cooldown over HTTP into a DamageInfo, sends the start and finish messages over the main
 * socket, walks to an enemy-camp point, and spawns a pooled effect at the point linked to the last
 * camp position id. Each walking flag is set before its route starts and cleared by the route
 * callbacks.
 */
using System;
using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;
using Battle;
using UnityEngine;

namespace CysaVel
{    
    /// <summary>
    /// 破坏管理
    /// </summary>
    public class DamageManager
    {
        private static DamageManager m_instance;
        //破坏任务进度信息
        private DamageInfo m_damageInfo;
        //传表数据
        private DictDamage.Model m_damageModel;
        //为了检测有没有在寻路过程中。
        private bool m_isGotoNpcing = false;
        //为了检测有没有在寻路敌方营中。
        private bool m_isGotoEnemycamping = false;
        /// <summary>
        /// Target of the last GotoEnemycamp route, built from the scene point coordinates.
        /// </summary>
        private Vector3 m_enemyCampVec = Vector3.zero;

        /// <summary>
        /// Position id from the last GotoEnemycamp call. CreateEffect uses it to find the damage
        /// row and effect point, so GotoEnemycamp must run first.
        /// </summary>
        private int m_damagePosId;

        public static DamageManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new DamageManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }
        
        /// <summary>
        /// Calls Destory on the current instance and then clears it. The next Instance access
        /// therefore creates and inits a new one.
        /// </summary>
        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }       
        
        private void Init()
        {
        }
        
        private void Destory()
        {       
        }

        public DamageInfo damageInfo
        {
            get{ return m_damageInfo;}
            set{ m_damageInfo = value;}
        }

        public DictDamage.Model damageModel
        {
            get{ return m_damageModel;}
            set{ m_damageModel = value;}
        }

        public bool isGotoNpcing
        {
            get{ return m_isGotoNpcing;}
            set{ m_isGotoNpcing = value;}
        }

        public bool isGotoEnemycamping
        {
            get{ return m_isGotoEnemycamping;}
            set{ m_isGotoEnemycamping = value;}
        }       

        public Vector3 enemyCampVec
        {
            get{ return m_enemyCampVec;}
            set{ m_enemyCampVec = value;}
        }

        /// <summary>
        /// 发送破坏指引
        /// </summary>
        public void OnDamageGuide()
        {
            // Refreshes the cached model, so CheckDamageTask later uses the same row that chose
            // the NPC.
            m_damageModel = GetDamageModel();
           
            if(m_damageModel != null)
            {
                // The flag and team status are set before routing. CheckDamageTask only clears the
                // flag, while the lambda passed last clears the flag and also sets the status back
                // to Wait.
                isGotoNpcing = true;
                TeamManager.Instance.CurTeamStatus = TeamStatus.Damage;
                RouteManager.Inst.GoToNPC(m_damageModel.npcId, CheckDamageTask, () =>
                {
                    isGotoNpcing = false;
                    TeamManager.Instance.CurTeamStatus = TeamStatus.Wait;
                });                
            }
            else
            {
                // Logs the country that has no row; no route or status change happens.
                LogFact.Inst().LogError("Error! DictDamage.Model is null! Country:" + UserManager.Instance.CurPlayer.MyCountryInfo.CountryType);
            }

            
        }
       
        /// <summary>
        /// Also refreshes the cached model. Returns false and logs when no row matches.
        /// </summary>
        public bool IsNearDamageNpc()
        {
            m_damageModel = GetDamageModel();
            if(m_damageModel !=null)
            {
                return RouteManager.Inst.IsNearNpc(m_damageModel.npcId);
            }
            else
            {
                LogFact.Inst().LogError("Error! DictDamage.Model is null! Country:" + UserManager.Instance.CurPlayer.MyCountryInfo.CountryType);
            }
            return false;
        }

        /// <summary>
		///根据等级和国家寻找影响系数表中内容
		/// </summary>
		/// <returns>The damage model.</returns>
		public DictDamage.Model GetDamageModel() {
			List<DictDamage.Model> dictList = new List<DictDamage.Model>();
			dictList = DictDataManager.Instance.dictDamage.GetDestroyByCountryType(UserManager.Instance.CurPlayer.MyCountryInfo.CountryType);
			//获取本国掌管破坏行为最高级别
			int curUpLevel = UpLevel(dictList);

			// Returns the first row whose level equals the highest level the player has reached.
			// For example, rows at 10, 20 and 30 with player level 25 give the level 20 row. If
			// every row is above the player level, UpLevel gives 0, and null comes back unless
			// some row has level 0.
			foreach (DictDamage.Model dictModel in dictList) {
				if(dictModel.level ==curUpLevel) {
					return dictModel;					
				}
			}
			return null;
		}

		/// <summary>
		/// Highest row level not above the player's current level, starting from 0. An empty list
		/// gives 0.
		/// </summary>
		private int UpLevel(List<DictDamage.Model> dictModelList) {
			int upLevel = 0;
			int curLevel =0;
			foreach (DictDamage.Model dictModel in dictModelList) {
				if(dictModel.level <= UserManager.Instance.CurPlayer.Level) {
					curLevel = dictModel.level;
					if(curLevel > upLevel) {
						upLevel = curLevel;
					}
				}
			}
			return upLevel;
		}

        /// <summary>
        /// 获取破坏信息
        /// </summary>
        public void GetDamageInfo(LogicDelegate callBack, System.Object customData = null)
        {  
            // Wraps the callback and custom data so OnSendHttpGetDamageInfo can get them back from
            // the response's userCustomData.
            NetCustom cusTom = new NetCustom();
            cusTom.customDelegate = callBack;
            cusTom.customObj = customData;
            SendHttpGetDamageInfo(cusTom);
        }

        public void SendHttpGetDamageInfo(NetCustom custom)
        {
            CSDamageTimesCdInfo msg=new CSDamageTimesCdInfo();
            NetManager.Instance.SendHttp(OpDefine.CSDamageTimesCdInfo, msg, OnSendHttpGetDamageInfo, custom);
        }

        public void OnSendHttpGetDamageInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            // On success, a new DamageInfo replaces the old one before the callback runs. The
            // callback gets code 0, the new info and the caller's custom object. On failure, the
            // same wrapper goes to the shared net error handler.
            NetCustom cus = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCDamageTimesCdInfo msg = (SCDamageTimesCdInfo)receiveData.GetPacketBody(OpDefine.SCDamageTimesCdInfo);
                damageInfo =new DamageInfo();
                damageInfo.Init(msg);
                if (cus.customDelegate != null)
                {
                    ((LogicDelegate)cus.customDelegate)(0, damageInfo, cus.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, cus);
            }
        }

        /// <summary>
        ///检测是否在移动过程中。
        /// </summary>
        public void CheckDamageTask()
        {
            // Does nothing when no NPC route is in progress. It clears the flag, so a repeated
            // call also does nothing.
            if(!isGotoNpcing)
            {
                return;
            }
            if (isGotoNpcing)
            {
                isGotoNpcing = false;
            }
            if(m_damageModel != null)
            {
                // Compares the player object's current position with the NPC's scene point; if the
                // player is not there, nothing further happens.
                Vector3 _npcPos = ViewTools.GetPointVet(m_damageModel.npcId);
                bool isArrive = ViewTools.IsGotoTargetPoint(SceneManager.Instance.m_battleView.PlayerObjCtrl.gameObject.transform.position,_npcPos);
                if (isArrive)
                {
                    // A team leader sends a task confirmation only when all members are gathered
                    // and in trust mode; otherwise the leader gets the team page with the destroy
                    // purpose. A member who is not the leader gets nothing, and a player without a
                    // team gets the tip box.
                    if (TeamManager.Instance.IsInTeam)
                    {
                        if (TeamManager.Instance.IsMyselfLeader())
                        {
                            if(TeamManager.Instance.IsAllMemberTogather()&&TeamManager.Instance.IsAllMemberTrustMode())
                            {
                                TeamManager.Instance.SendTeamConfirm(TeamConfirmType.Task,(int)DictTeamPurposeEnum.Destroy_The_Enemy);
                            }
                            else
                            {
                                OpenTeamPage(string.Empty);
                            }
                        }
                    }
                    else
                    {
                        OpenTipBox(string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// While no UI page is current, this schedules itself again after 1000 ms, so the team page
        /// opens once a current page exists.
        /// </summary>
        private void OpenTeamPage(string str)
        {
            if (UI.UIPageManager.Instance.CurPage == null)
            {
                TimerFactory.GetInstance().CreateAndStart(1000, OpenTeamPage, false, false, true);
            }
            else
            {
                // The query string passes the destroy purpose as an int and ready=1.
                UI.UIPageManager.Instance.OpenPage("Team/UITeamPage", "purpose=" + (int)DictTeamPurposeEnum.Destroy_The_Enemy + "&ready=1");
            }        
        }

        /// <summary>
        /// Same deferral as OpenTeamPage, then opens the self-task member option box for the
        /// destroy purpose.
        /// </summary>
        private void OpenTipBox(string str)
        {
            if (UI.UIPageManager.Instance.CurPage == null)
            {
                TimerFactory.GetInstance().CreateAndStart(1000, OpenTipBox, false, false, true);
            }
            else
            {
                UI.BoxManager.intance.CreateTeamMemberOptionTipBox(TeamMsgBoxType.SelfTask, (int)DictTeamPurposeEnum.Destroy_The_Enemy);
            }
        }
        /// <summary>
        /// Same deferral, then shows a yes/no box built from team language texts. Its callback
        /// sends a gather confirmation when confirm is false.
        /// </summary>
        private void OpenTipBox2(string str)
        {
            if (UI.UIPageManager.Instance.CurPage == null)
            {
                TimerFactory.GetInstance().CreateAndStart(1000, OpenTipBox2, false, false, true);
            }
            else
            {
                UI.BoxManager.intance.CreatYesAndNoBox(LanguageManager.Instance.GetText("team",
                                    "cancel"), LanguageManager.Instance.GetText("team",
                                    "gather"), LanguageManager.Instance.GetText("team",
                                    "leaderTaskTip"), (confirm) => {
                                        if (confirm == false)
                                        {
                                            TeamManager.Instance.SendTeamConfirm(TeamConfirmType.Gather, 0);
                                        }
                                    }, false);
            }
            
        }
   

        /// <summary>
        /// 发送执行破坏
        /// </summary>
        public void SendGenerateDamage()
        {
            // The request carries no fields.
            CSGenerateDamage csInfo = new CSGenerateDamage();
            MainSocketController.Instance.Send(OpDefine.CSGenerateDamage, csInfo);
        }

        /// <summary>
        ///寻路去敌方军营 
        /// </summary>
        public void GotoEnemycamp(int posId)
        {
            // Stored before the lookup, so it changes even when the point is missing and the
            // method returns early.
            m_damagePosId = posId;

            // Scene points are looked up by the current scene's resource id together with the
            // position id.
            string res_id = DictDataManager.Instance.dictScene.GetModel(SceneManager.Instance.GetCurMmoSceneData().sence_id).sence_res_id;

            DictScenePointManager.Model pointModel = DictScenePointManager.Instance.GetModel(res_id, posId);
            if(pointModel == null) {
                LogFact.Inst().LogError("GotoEnemycamp() Error! DictScenePoint.Model Is Null position_id:" + posId);
                return;
            }
           
            m_enemyCampVec = new Vector3(pointModel.positionx, pointModel.PositionY, pointModel.positionz);
            // Set before routing; CheckIsGotoEnemycamp and the last callback both clear it.
            isGotoEnemycamping = true;
            RouteManager.Inst.GoToTarget(m_enemyCampVec, CheckIsGotoEnemycamp, delegate()
                {
                    isGotoEnemycamping = false;
                });                
        }

        public void CheckIsGotoEnemycamp()
        {
            // Same guard as CheckDamageTask: it acts once per route and clears the flag.
            if(!isGotoEnemycamping)
            {
                return;
            }
            if (isGotoEnemycamping)
            {
                isGotoEnemycamping = false;
            }
            if (m_damageModel != null)
            {
            }                        
        }

        /// <summary>
        /// 发送破坏完成
        /// </summary>
        public void SendDamageFinish()
        {
            // Sends an empty finish message over the main socket, as SendGenerateDamage does for
            // the start.
            CSDamageFinish finish = new CSDamageFinish();
            MainSocketController.Instance.Send(OpDefine.CSDamageFinish, finish);
        }

        /// <summary>
        /// 触发特效
        /// </summary>
        public void CreateEffect()
        {
            string res_id = DictDataManager.Instance.dictScene.GetModel(SceneManager.Instance.GetCurMmoSceneData().sence_id).sence_res_id;

			// Finds the damage row by country and the saved position id, then the effect point
			// from that row's effect_position_id in the current scene. A miss at either step logs
			// and returns.
			DictDamage.Model _damageModel = DictDataManager.Instance.dictDamage.GetDamageModelByCountryAndPosId(UserManager.Instance.CurPlayer.MyCountryInfo.CountryType, m_damagePosId);
			if(_damageModel == null) {
				LogFact.Inst().LogError("CreateEffect() Error! _damageModel Is Null");
				return;
			}

			DictScenePointManager.Model pointModel = DictScenePointManager.Instance.GetModel(res_id, _damageModel.effect_position_id);
            if (pointModel == null)
            {
				LogFact.Inst().LogError("CreateEffect() Error! DictScenePoint.Model Is Null effect_position_id:" + _damageModel.effect_position_id);
                return;
            }

            Vector3 pos = new Vector3(pointModel.positionx, pointModel.PositionY, pointModel.positionz);

			DictCommonEffect.Model df_effectModel = DictDataManager.Instance.dictCommonEffect.GetModel((int)DictCommonEffectEnum.DamageEffect);
            string res_path = df_effectModel.resValue;
            // The pooled object is parented under the battle view's anchor and placed by local
            // position, so the point coordinates are relative to that anchor. After the fire sound
            // plays, it is handed to Unspawn with 10f.
            GameObject df_effectObj = GameObjectPoolManager.Instance.GetGameObjectDirect(res_path, true);
            df_effectObj.transform.parent = SceneManager.Instance.m_battleView.noneMountObjAnchor.transform;
            df_effectObj.transform.localPosition = pos;
            df_effectObj.transform.localEulerAngles = Vector3.zero;
            df_effectObj.transform.localScale = Vector3.one;
            GameAudioMgr.Inst.Play("fire");
            GameObjectPoolManager.Instance.Unspawn(df_effectObj, 10f);
        }
    }
}
