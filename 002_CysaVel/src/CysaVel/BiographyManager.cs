/*
 * Keeps the client cache of biography chapters and copies, and runs the server exchanges that fill
 * it: chapter list, mission list, reward claims, and battle start and end. Each public action
 * wraps the caller's callback and data in a NetCustom, and a private Send method posts the request
 * through NetManager.SendHttp. The matching On handler updates the cached chapters on success and
 * calls back with code 0, or passes failures to LogicCommon.HandleNetError. Battle state lives in
 * m_curFubenBattleInfo, which BeginBiographyBattle creates and later steps fill in.
 */
using System.Collections.Generic;
using CysaVel.PB;
using UnityEngine.SocialPlatforms;
using Battle.Engine;
/// <summary>
/// 名将管理器
/// </summary>
namespace CysaVel
{
	public class BiographyManager
	{
        #region MemberVariable
		private static BiographyManager m_instance = null;
        private Dictionary<int, BiographyChapterInfo> m_biographyChapterList;               //名将活动 章节信息列表
        private FubenBattleInfo m_curFubenBattleInfo;
        #endregion

        #region Prop
        /// <summary>
        /// The instance is created lazily on first access, which also runs Init to build the
        /// chapter list. After Release, the next access builds a fresh instance whose chapters hold
        /// no server data yet.
        /// </summary>
        public static BiographyManager Instance
		{
            get
            {
                if (m_instance == null)
                {
                    m_instance = new BiographyManager();
                    m_instance.Init();
                }
                return m_instance;
            }
		}
        //名将活动 章节信息列表
        public Dictionary<int, BiographyChapterInfo> BiographyChapterList
        {
            get { return m_biographyChapterList; }
        }

        /// <summary>
        /// 0 when no battle has been started.
        /// </summary>
        public int CurFightCopyId
        {
            get
            {
                if (m_curFubenBattleInfo != null)
                    return m_curFubenBattleInfo.CopyId;
                return 0;
            }
        }

        public FubenBattleInfo CurFubenBattleInfo
        {
            get { return m_curFubenBattleInfo; }
        }

        public string CurFubenSceneRes
        {
            get
            {
                // Resolves in two steps: the copy row gives a scene id, and the scene row gives
                // the resource id.
                DictCopy.Model dictCopyData = DictDataManager.Instance.dictCopy.GetModel(CurFightCopyId);
                DictScene.Model dictSceneData = DictDataManager.Instance.dictScene.GetModel(dictCopyData.copy_senceID);
                return dictSceneData.sence_res_id;
            }
        }
        public int CurFubenSceneId
        {
            get
            {
                DictCopy.Model dictCopyData = DictDataManager.Instance.dictCopy.GetModel(CurFightCopyId);
                return dictCopyData.copy_senceID;
            }
        }
        #endregion

        #region InitAndRelease
        public static void Release()
		{
			if (m_instance != null)
			{
				m_instance.Destory();
			}
			m_instance = null;
		}
        /// <summary>
        /// 初始化章节和关卡数据
        /// </summary>
		private void Init()
        {
            // Only chapter rows whose fubenClassId is 72 become biography chapters. Each chapter
            // is built from the table key, which also creates its copy entries, and is stored
            // under the row's chapterId. A repeated chapterId makes Add throw ArgumentException.
            m_biographyChapterList = new Dictionary<int, BiographyChapterInfo>();
            //生成章节列表
            foreach (var kvp in DictDataManager.Instance.dictFubenChapter.Dict)
            {
                if (kvp.Value.fubenClassId == 72)
                {
                    BiographyChapterInfo biographyChapter = new BiographyChapterInfo(kvp.Key);
                    m_biographyChapterList.Add(kvp.Value.chapterId, biographyChapter);
                }
            }
        }

		private void Destory()
        {

        }
        #endregion

        #region Action
        #region Chapter

        public void GetBiographyChapterList(LogicDelegate callBack, object customData)
        {
            // The NetCustom travels with the request and comes back as userCustomData, which is
            // how the handler finds the caller's callback.
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendGetBiographyChapterList(custom);
        }

        private void SendGetBiographyChapterList(object netCustom)
        {
            CSGetBiographyChapterList request = new CSGetBiographyChapterList();

            NetManager.Instance.SendHttp(OpDefine.CSGetBiographyChapterList, request,
                new HttpHandler(OnGetBiographyChapterList), netCustom, true, true);
        }

        private void OnGetBiographyChapterList(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;

            if (bSuccess)
            {
                SCGetBiographyChapterList response =
                   (SCGetBiographyChapterList)receiveData.GetPacketBody(OpDefine.SCGetBiographyChapterList);

                foreach (var chapterData in response.chapterList)
                {
                    // Every chapter id in the response must already be a key from Init, because
                    // the indexer throws for any other id. Chapters absent from the response keep
                    // their old values.
                    m_biographyChapterList[chapterData.bioChapterId].UpdateData(chapterData);
                }
                // The callback runs only after the cache is updated, so it can read fresh values.
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

	    #endregion Chapter

        #region Copy

        public void GetBiographyCopyList(int chapterId, LogicDelegate callBack, object customData)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendGetBiographyCopyList(chapterId, custom);
        }

        private void SendGetBiographyCopyList(int chapterId, object netCustom)
        {
            CSGetBiographyMissionList request = new CSGetBiographyMissionList();
            request.bioChapterId = chapterId;

            NetManager.Instance.SendHttp(OpDefine.CSGetBiographyMissionList, request,
                new HttpHandler(OnGetBiographyCopyList), netCustom, true, true);
        }

        private void OnGetBiographyCopyList(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;

            if (bSuccess)
            {
                SCGetBiographyMissionList response =
                   (SCGetBiographyMissionList)receiveData.GetPacketBody(OpDefine.SCGetBiographyMissionList);

                // The chapter id is read back from the request that was sent.
                int chapterId = (receiveData.sendPackt.kBody as CSGetBiographyMissionList).bioChapterId;
                // An unknown chapter or a null mission list skips the update, but the callback
                // still runs with code 0.
                if (m_biographyChapterList.ContainsKey(chapterId) && response.missionList != null)
                {
                    m_biographyChapterList[chapterId].UpdateCopyList(response.missionList);
                }

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        #endregion Copy

        #region Reward

        public void GetChapterReward(int chapterId, LogicDelegate callBack, object customData)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendGetChapterReward(chapterId, custom);
        }

        private void SendGetChapterReward(int chapterId, object customData)
        {
            CSClaimBiographyMissionReward request = new CSClaimBiographyMissionReward();
            request.bioChapterId = chapterId;
            // Mission id 0 with type 3 claims the chapter box. GetCopyPassReward sends the same
            // request type with a real mission id and type 1 or 2.
            request.bioMissionId = 0;
            request.type = 3;

            NetManager.Instance.SendHttp(OpDefine.CSClaimBiographyMissionReward, request,
                new HttpHandler(OnGetChapterReward), customData, true, true);
        }

        private void OnGetChapterReward(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;

            if (bSuccess)
            {
                SCClaimBiographyMissionReward response =
                   (SCClaimBiographyMissionReward)receiveData.GetPacketBody(OpDefine.SCClaimBiographyMissionReward);

                // Rewards are applied to the player through UserManager, and the returned value
                // becomes the callback's second argument.
                var rewards = UserManager.Instance.SyncSingleObject(response.singleObject);

                // The response's chapter record replaces the cached star and box bitmasks.
                m_biographyChapterList[response.chapter.bioChapterId].UpdateData(response.chapter);

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, rewards, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }


        public void GetCopyPassReward(int chapterId, int copyId, int type, LogicDelegate callBack, object customData)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendGetCopyPassReward(chapterId, copyId, type, custom);
        }

        private void SendGetCopyPassReward(int chapterId, int copyId, int type, object customData)
        {
            CSClaimBiographyMissionReward request = new CSClaimBiographyMissionReward();
            request.bioChapterId = chapterId;
            request.bioMissionId = copyId;
            request.type = type;

            NetManager.Instance.SendHttp(OpDefine.CSClaimBiographyMissionReward, request,
                new HttpHandler(OnGetCopyPassReward), customData, true, true);
        }

        private void OnGetCopyPassReward(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;

            if (bSuccess)
            {
                SCClaimBiographyMissionReward response =
                   (SCClaimBiographyMissionReward)receiveData.GetPacketBody(OpDefine.SCClaimBiographyMissionReward);

                var rewards = UserManager.Instance.SyncSingleObject(response.singleObject);

                // The sent request's type decides which status becomes GETTED: 1 sets first-pass
                // and 2 sets all-star. Any other type changes no local status but still syncs
                // rewards and calls back. The chapter and mission must both be cached, or the
                // indexers throw.
                CSClaimBiographyMissionReward request = receiveData.sendPackt.kBody as CSClaimBiographyMissionReward;
                if (request.type == 1)
                {
                    m_biographyChapterList[request.bioChapterId].CopyList[request.bioMissionId].FistPassStatus = (int)RewardGetStatus.GETTED;
                }
                else if (request.type == 2)
                {
                    m_biographyChapterList[request.bioChapterId].CopyList[request.bioMissionId].AllstarPassStatus = (int)RewardGetStatus.GETTED;
                }

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, rewards, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        #endregion Reward
        #endregion

        #region Battle

        public void BeginBiographyBattle(int copyId, LogicDelegate callBack = null, object customData = null)
        {
            FubenCopy fubenCopy = FubenManager.Instance.GetFubenCopy(copyId);
            // An unknown copy id returns without sending anything, so the callback is never
            // called.
            if (fubenCopy == null)
            {
                return;
            }

            // The battle record is created before the request goes out and snapshots the team
            // heroes and the copy's targets. The response handler writes seeds and drops into this
            // same object, so a second call before the reply replaces it.
            m_curFubenBattleInfo = new FubenBattleInfo(copyId);
            m_curFubenBattleInfo.PreHeros = FubenBattleInfo.CloneTeamHerosSimpleInfo();
            m_curFubenBattleInfo.Targets = fubenCopy.GetFubenTargets();

            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendBegineBiographyBattle(copyId, custom);
        }

        private void SendBegineBiographyBattle(int copyId, object customData)
        {
            CSBeginBiographiesBattle request = new CSBeginBiographiesBattle();
            request.fubenId = copyId;

            NetManager.Instance.SendHttp(OpDefine.CSBeginBiographiesBattle, request,
                new HttpHandler(OnBegineBiographyBattleRecv), customData, true, true);
        }

        private void OnBegineBiographyBattleRecv(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;

            if (bSuccess)
            {
                SCBeginBiographiesBattle response =
                   (SCBeginBiographiesBattle)receiveData.GetPacketBody(OpDefine.SCBeginBiographiesBattle);

                m_curFubenBattleInfo.BattleSeed = response.battleRandomSeed;
                m_curFubenBattleInfo.Seed = response.seed;
                m_curFubenBattleInfo.ParseDrops(response.drops);
                m_curFubenBattleInfo.IsCheckBattle = response.checkBattle;//服务器是否推送验证数据

                // The callback runs before OnEnterFubenBattle changes stage.
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, null, custom.customObj);
                }

                OnEnterFubenBattle();
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        public void EndBiographyBattle(LogicDelegate callBack = null, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendEndBiographyBattle(netCustom);
        }

        private void SendEndBiographyBattle(object customData)
        {
            CSEndBiographiesBattle request = new CSEndBiographiesBattle();
            // Needs m_curFubenBattleInfo from BeginBiographyBattle. The seed sent here is the one
            // stored from the start response.
            request.fubenId = m_curFubenBattleInfo.CopyId;
            request.seed = m_curFubenBattleInfo.Seed;
            request.isWin = m_curFubenBattleInfo.IsWin;
            request.star = m_curFubenBattleInfo.StarNum;
            // Only attacker heroes owned by the current player are reported. isDead maps false to
            // 0 and true to 1, and isEmp is always 0.
            foreach (EngineHero fubenHero in SceneManager.Instance.m_roomData.attacker)
            {
                if (fubenHero.player.playerID == UserManager.Instance.CurPlayer.Uid)
                {
                    BattleHero battleHero = new BattleHero();
                    battleHero.heroId = fubenHero.heroId;
                    battleHero.isDead = fubenHero.isDead == false ? 0 : 1;
                    battleHero.isEmp = 0;
                    battleHero.playerId = UserManager.Instance.CurPlayer.Uid;
                    battleHero.roleType = (int)fubenHero.heroTeamPos;

                    request.battleHeros.Add(battleHero);
                }
            }

            // Check data is attached only for a reported win; it is taken from the battle engine
            // and cast to FubenBattleCheckData.
            if (request.isWin == true)
            {
                request.checkData = 
                    (FubenBattleCheckData)SceneManager.Instance.m_battleEngine.battleTypeInterface.GetCheckBattleData();
            }

            NetManager.Instance.SendHttp(OpDefine.CSEndBiographiesBattle, request,
                new HttpHandler(OnEndBiographyBattleRecv), customData, true, true);
        }

        private void OnEndBiographyBattleRecv(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;

            if (bSuccess)
            {
                SCEndBiographiesBattle response =
                   (SCEndBiographiesBattle)receiveData.GetPacketBody(OpDefine.SCEndBiographiesBattle);

                // The server's verdict overwrites the IsWin set from the scene's battle-over
                // event.
                m_curFubenBattleInfo.IsWin = response.isWin;

                // When the chapter record is present, the mission record is read as well, and both
                // ids must already be cached.
                if (response.biographychapter != null)
                {
                    m_biographyChapterList[response.biographychapter.bioChapterId].UpdateData(response.biographychapter);
                    m_biographyChapterList[response.biographychapter.bioChapterId].CopyList[response.biographyMission.bioMissionId]
                        .UpdateData(response.biographyMission);
                }

                m_curFubenBattleInfo.ParseDrops(response.drops);

                // Heroes are updated before EndHeros is cloned, so EndHeros is taken after the
                // server changes, while PreHeros holds the snapshot from battle start.
                HeroManager.Instance.UpdateHerosAndSkills(response.heroAndSkills);
                m_curFubenBattleInfo.EndHeros = FubenBattleInfo.CloneTeamHerosSimpleInfo();

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, null, custom.customObj);
                }

                // Runs after the callback and tells the battle view that the server result has
                // arrived.
                SceneManager.Instance.m_battleView.viewBattleTypeInterface.SetServerResult();
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        private void OnEnterFubenBattle()
        {
            // From an MMO battle stage, the scene is first asked to leave. Otherwise the stage
            // switches straight to the hero biography stage.
            if (StageMgr.Inst().GetCurStageType() == EStageType.eStageMMoBattle)
                SceneManager.Instance.RequestLeaveMmoSceneForBiography();
            else
                StageMgr.Inst().ChangeStage(EStageType.eStageHeroBiography);
        }

        public void OnSenceEvent_PVEBattleCondiStar(SceneEvent sceneEvent)
        {
            // The event is cast to the PVE battle-over type, and its attackWin sets the result
            // that the end request will report.
            Battle_LogicToSence_PVEBattleOver _battle_LogicToSence_PVEBattleOver = sceneEvent as Battle_LogicToSence_PVEBattleOver;
            m_curFubenBattleInfo.IsWin = _battle_LogicToSence_PVEBattleOver.attackWin;

            m_curFubenBattleInfo.SetTargetResult(WinCondiMgr.Inst().GetCondiOut());

            // When IsExcrese is false, the end request is sent at once with no callback.
            if (m_curFubenBattleInfo.IsExcrese == false)
                EndBiographyBattle();
        }

        #endregion Battle


        #region Method


        public BiographyChapterInfo GetChapterInfo(int chapterId)
        {
            // Returns null for an unknown chapter instead of throwing.
            if (m_biographyChapterList.ContainsKey(chapterId))
                return m_biographyChapterList[chapterId];

            return null;
        }

        /// <summary>
        /// 获取章节宝箱的要求总星数
        /// </summary>
        /// <returns></returns>
        public int GetChapterBoxTotalStar(int chapterId)
        {
            // Sums starNum over every box row of the chapter. Boxes needing 3, 6 and 9 stars give
            // 18, and a chapter with no rows gives 0.
            var biographyBoxes = DictDataManager.Instance.dictFubenChapterBoxType.GetList(chapterId);

            int totalStar = 0;
            foreach (var biographyBox in biographyBoxes)
            {
                totalStar += biographyBox.starNum;
            }

            return totalStar;
        }

        public List<DictBiographyReward.Model> GetChapterBoxReward(int chapterId)
        {
            // Returns the raw type-3 table rows whose fubenId equals the chapter id, not Reward
            // objects; an empty list means none matched.
            List<DictBiographyReward.Model> reward = new List<DictBiographyReward.Model>();

            foreach (var kvp in DictDataManager.Instance.dictBiographyReward.Dict)
            {
                if (kvp.Value.fubenId == chapterId && kvp.Value.rewardType == 3)
                {
                    reward.Add(kvp.Value);
                }
            }

            return reward;
        }

        #endregion

        /// <summary>
        /// Matches the 0/1/2 values held in BiographyCopyInfo's first-pass and all-star statuses.
        /// </summary>
        public enum RewardGetStatus
        {
            UNABLE = 0,
            CANGET = 1,
            GETTED = 2
        }
	}

}
