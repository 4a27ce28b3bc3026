/*
 * Guides the player to the convoy NPC that fits their country and level, starts the convoy task on
 * arrival, and fetches the daily convoy counts and cooldown into a TruckInfo. OnTruckGuide and
 * IsNearTruckNpc both store the chosen dictionary model in m_truckModel, which CheckTruckTask
 * later reads to find the NPC. The m_isGotoNpcing flag ties a guide request to its single arrival
 * check. On arrival the player starts the task alone, asks the team to confirm, or opens the team
 * page, depending on team state.
 */
using System;
using System.Collections.Generic;
using CysaVel.PB;
using Battle;
using UnityEngine;
using Battle.Engine;
using CysaVel.UI;

namespace CysaVel
{
    public class TruckManager
    {
        static TruckManager m_instance;

        TruckInfo m_truckInfo;
        /// <summary>
        /// Set when a guide starts and cleared by the arrival check or by the route's second
        /// callback, so CheckTruckTask acts only after a guide request.
        /// </summary>
        private bool m_isGotoNpcing = false;
        private bool m_isShowCdTime = false;
        /// <summary>
        /// Last model picked by GetTruckModel; CheckTruckTask uses it, so it reflects whichever of
        /// OnTruckGuide or IsNearTruckNpc ran most recently.
        /// </summary>
        private DictTruck.Model m_truckModel; 
            /*静态成员*/

        #region 静态成员

        public static TruckManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new TruckManager();
                    m_instance.Init();
                }

                return m_instance;
            }
        }

        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }

            m_instance = null;
        }

        #endregion

        private void Init()
        {
        }

        private void Destory()
        {
        }


        public TruckInfo truckInfo
        {
            get { return m_truckInfo; }
            set { m_truckInfo = value; }
        }

        public bool isGotoNpcing
        {
            get { return m_isGotoNpcing; }
            set { m_isGotoNpcing = value; }
        }

        public bool IsShowCdTime
        {
            get { return m_isShowCdTime; }
            set { m_isShowCdTime = value; }
        }

        public void OnTruckGuide()
        {
            int targetNpcId = -1;
            m_truckModel = GetTruckModel();
            if (m_truckModel != null)
            {
                targetNpcId = m_truckModel.npcId;
            }

            if (targetNpcId != -1)
            {
                isGotoNpcing = true;
                TeamManager.Instance.CurTeamStatus = TeamStatus.Truck;
                // CheckTruckTask is the first callback; the lambda resets the flag and puts the
                // team status back to Wait.
                RouteManager.Inst.GoToNPC(targetNpcId, CheckTruckTask, () =>
                {
                    isGotoNpcing = false;
                    TeamManager.Instance.CurTeamStatus = TeamStatus.Wait;
                });
            }
        }

        public bool IsNearTruckNpc()
        {
            int targetNpcId = -1;
            m_truckModel = GetTruckModel();
            if (m_truckModel != null)
            {
                targetNpcId = m_truckModel.npcId;
            }

            if (targetNpcId != -1)
            {
                return RouteManager.Inst.IsNearNpc(targetNpcId);
            }

            return false;
        }

        /// <summary>
        /// Among the models for the player's country type, picks the first whose level equals the
        /// highest level not above the player's. With levels 10, 30 and 50 and a player at 35, it
        /// returns the level-30 model. A player below every level yields 0, which matches only a
        /// level-0 entry; otherwise the result is null.
        /// </summary>
        public DictTruck.Model GetTruckModel()
        {
            List<DictTruck.Model> dictModelList = new List<DictTruck.Model>();
            dictModelList = DictDataManager.Instance.dictTruck.GetDestroyByCountryType(
                UserManager.Instance.CurPlayer.MyCountryInfo.CountryType);
            int level = UpLevel(dictModelList);
            foreach (var dict in dictModelList)
            {
                if (dict.level == level)
                {
                    return dict;
                }
            }

            return null;
        }

        /// <summary>
        /// 升序取不大于玩家等级的最大等级
        /// </summary>
        /// <param name="dictModelList"></param>
        /// <returns></returns>
        private int UpLevel(List<DictTruck.Model> dictModelList)
        {
            // Stays 0 when no model's level is at or below the player's level.
            var maxLevel = 0;
            var tempLevel = 0;
            foreach (var dict in dictModelList)
            {
                if (dict.level <= UserManager.Instance.CurPlayer.Level)
                {
                    tempLevel = dict.level;
                    if (tempLevel > maxLevel)
                    {
                        maxLevel = tempLevel;
                    }
                }
            }

            return maxLevel;
        }

        public void GetTruckInfo(LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpGetTruckInfo(custom);
        }

        public void SendHttpGetTruckInfo(NetCustom custom)
        {
            CSConvoyTimesCdInfo msg = new CSConvoyTimesCdInfo();
            NetManager.Instance.SendHttp(OpDefine.CSConvoyTimesCdInfo, msg, OnSendHttpGetTruckInfo,
                custom);
        }

        /// <summary>
        /// Each successful reply replaces m_truckInfo with a new TruckInfo instead of updating the
        /// old one.
        /// </summary>
        public void OnSendHttpGetTruckInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            // 获取数据包
            NetCustom custom = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCConvoyTimesCdInfo msg = (SCConvoyTimesCdInfo) receiveData.GetPacketBody(OpDefine.SCConvoyTimesCdInfo);
                m_truckInfo = new TruckInfo();
                m_truckInfo.Init(msg);
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate) custom.customDelegate)(0, m_truckInfo, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        public void CheckTruckTask()  //寻路结束后出发护送任务
        {
            // The flag is cleared before the position check, so one guide request triggers at most
            // one attempt, even if the player is not yet close enough.
            if (!isGotoNpcing)
            {
                return;
            }

            if (isGotoNpcing)
            {
                isGotoNpcing = false;
            }

            int targetNpcId = -1;
            if (m_truckModel != null)
            {
                targetNpcId = m_truckModel.npcId;
            }

            if (targetNpcId != -1)
            {
                // The NPC position is passed through PositionValidate and then compared with the
                // player object's current position.
                Vector3 truckNpcPos = ViewTools.GetPointVet(targetNpcId);
                CommonUtil.PositionValidate(truckNpcPos, out truckNpcPos);
                var isArrive = ViewTools.IsGotoTargetPoint(SceneManager.Instance.m_battleView.PlayerObjCtrl.gameObject.transform.position, truckNpcPos);
                
                if (isArrive)
                {
                    // In a team only the leader acts. With every member gathered and in trust mode
                    // it sends a task confirmation; otherwise it opens the team page. Other
                    // members do nothing here.
                    if (TeamManager.Instance.IsInTeam)
                    {
                        if (TeamManager.Instance.IsMyselfLeader())
                        {
                            if (TeamManager.Instance.IsAllMemberTogather() && TeamManager.Instance.IsAllMemberTrustMode())
                            {
                                TeamManager.Instance.SendTeamConfirm(TeamConfirmType.Task, 1);
                            }
                            else
                            {
                                OpenTeamPage(String.Empty);
                            }
                        }

                    }
                    else
                    {
                        // Without a team, a tip box for a solo task is shown.
                        BoxManager.intance.CreateTeamMemberOptionTipBox(TeamMsgBoxType.SelfTask, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps rescheduling itself through a 1000 timer while no page is open, then opens the
        /// team page with the convoy purpose and ready=1 as parameters.
        /// </summary>
        void OpenTeamPage(string str)
        {
            if (UIPageManager.Instance.CurPage == null)
            {
                TimerFactory.GetInstance().CreateAndStart(1000, OpenTeamPage, false, false, true);
            }
            else
            {
                UIPageManager.Instance.OpenPage("Team/UITeamPage", "purpose=" + (int) DictTeamPurposeEnum.Convoy + "&ready=1", true);
            }
        }

        /// <summary>
        /// Sent over the main socket as an empty request with no callback, unlike the HTTP info
        /// request.
        /// </summary>
        public void SendGenerateTruck()
        {
            var cs = new CSGenerateTruck();
            MainSocketController.Instance.Send(OpDefine.CSGenerateTruck, cs);
        }
        
    }
}
