/*
 * Keeps the player's dungeon progress as a map from chapter id to FubenChapter and drives dungeon
 * battles through HTTP requests to the server. GenerateFubenChapter builds that map from server
 * records, InitData installs it, and RefreshData derives two things per chapter type: the furthest
 * chapter reached and the copy to aim at next. A battle starts with FightCopy, which creates the
 * shared m_curFubenBattleInfo, sends the begin request and on success switches stage.
 * CheckCopyResult later sends the end request, whose reply updates star counts and can unlock the
 * next chapter. Each public request wraps its callback and user object in a NetCustom; the reply
 * handler reads it back and calls the callback with SUCCESS_CODE, or passes it to
 * LogicCommon.HandleNetError on failure.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

using CysaVel;
using CysaVel.PB;

namespace CysaVel
{
    public class FubenManager
    {
        /// <summary>
        /// Created lazily by Instance. Release clears it, so the next access builds a new manager
        /// with empty state.
        /// </summary>
        private static FubenManager m_instance;
        /// <summary>
        /// Records whether the copy given to SaveCopyIsPass was already passed at that moment. It
        /// starts true, so IsFirstPassCopy stays false until SaveCopyIsPass has been called.
        /// </summary>
        private bool m_bcurCopyPass = true;
        /// <summary>
        /// Maps chapter id to chapter. InitData sets it, and RefreshData adds to it when a type's
        /// last chapter is passed. Lookups that miss do not add to it.
        /// </summary>
        private Dictionary<int, FubenChapter > m_chapers;
        /// <summary>
        /// For each chapter type, the id of the highest-order chapter held in m_chapers, or 0 if
        /// there is none. The chapter walks stop at this id.
        /// </summary>
        private Dictionary<FubenChapterEnum, int> m_lastChapterId;
        /// <summary>
        /// For each chapter type, the copy id the player should aim for next. RefreshData fills it,
        /// and FightCopy overwrites it with the copy just started.
        /// </summary>
        private Dictionary<FubenChapterEnum, int> m_curTargetCopyId;
        /// <summary>
        /// State of the battle in progress. FightCopy or FightExercise write it; the begin and end
        /// requests and their replies read and fill it. It is null until the first battle.
        /// </summary>
        private FubenBattleInfo m_curFubenBattleInfo;
        /// <summary>
        /// Team reward counters from the last successful refresh reply. Both stay 0 until
        /// ReciveHttpFubenCurInfo succeeds.
        /// </summary>
        public int m_leftNum;
        public int m_totalNum;

        public static FubenManager Instance
        {
            get
            {
                if (FubenManager.m_instance == null)
                {
                    // Init runs right after construction, so event registration happens once per
                    // instance.
                    FubenManager.m_instance = new FubenManager();
                    FubenManager.m_instance.Init();
                }
                return FubenManager.m_instance;
            }
        }

        public static void Release()
        {
            if (FubenManager.m_instance != null)
                FubenManager.m_instance.Destory();
            FubenManager.m_instance = null;
        }

		private void Init()
		{
            RegisterEvent();
        }

        private void Destory()
        {
            UnRegiesterEvent();
        }

        public int LeftNum
        {
            get { return m_leftNum; }
        }

        public int TotalNum
        {
            get { return m_totalNum; }
        }

        /// <summary>
        /// Stores the dictionary reference itself, so the next chapters that RefreshData adds also
        /// appear in the caller's dictionary. This must run before the lookups below, which read
        /// m_chapers and the per-type maps that RefreshData fills.
        /// </summary>
        public void InitData(Dictionary<int, FubenChapter> fubenChapter)
        {
            m_chapers = fubenChapter;
            RefreshData();
        }

        /// <summary>
        /// Rebuilds both per-type maps in three passes. The first finds each type's highest-order
        /// chapter, the second adds the following chapter when that one is passed, and the third
        /// picks the target copy from the last chapter that can be shown. Example: type T holds
        /// chapters of order 1 and 2, and the order-2 chapter is 1002. If 1002 is passed and
        /// NextFubenChapterId(1002) gives 1003, then 1003 is added and becomes T's last chapter id.
        /// </summary>
        private void RefreshData()
        {
            m_lastChapterId = new Dictionary<FubenChapterEnum, int>();
            m_curTargetCopyId = new Dictionary<FubenChapterEnum, int>();
            Dictionary<FubenChapterEnum, int> orderMaxChapterId = new Dictionary<FubenChapterEnum, int>();
            // Every type in 0..MAX-1 gets a 0 entry, so later indexing by type finds a key, and 0
            // means no chapter.
            for (int i = 0; i < (int)FubenChapterEnum.MAX; ++i)
            {
                m_lastChapterId.Add((FubenChapterEnum)i, 0);
                m_curTargetCopyId.Add((FubenChapterEnum)i, 0);
                orderMaxChapterId.Add((FubenChapterEnum)i, 0);
            }

            foreach (FubenChapter chapter in m_chapers.Values)
            {
                int order = chapter.GetOrder();
                // The comparison is strict and starts from 0. A chapter with order 0 or below
                // never becomes the last one, and when two orders are equal the first chapter met
                // keeps the slot. Chapters whose Type lies outside 0..MAX-1 fail ContainsKey and
                // are skipped.
                if (orderMaxChapterId.ContainsKey(chapter.Type) && orderMaxChapterId[chapter.Type] < order)
                {
                    orderMaxChapterId[chapter.Type] = order;
                    m_lastChapterId[chapter.Type] = chapter.Id;
                }
            }

            for (int i = 0; i < (int)FubenChapterEnum.MAX; ++i)
            {
                FubenChapterEnum type = (FubenChapterEnum)i;
                int lastId = m_lastChapterId[type];
                FubenChapter lastChapter = GetFubenChapter(lastId);
                // GetFubenChapter returns null for id 0, so a type with no chapters is skipped
                // here.
                if (lastChapter != null && lastChapter.IsPass())
                {
                    // A next id of 0 means there is no following chapter, and the last chapter
                    // stays as it is.
                    int nextId = FubenChapter.NextFubenChapterId(lastId);
                    if (nextId != 0)
                    {
                        // Only one chapter per type is added on each refresh. The chapter after it
                        // appears on a later refresh, once that chapter is passed.
                        m_chapers.Add(nextId, new FubenChapter(nextId));
                        m_lastChapterId[type] = nextId;
                    }
                }
            }

            for (int i = 0; i < (int)FubenChapterEnum.MAX; ++i)
            {
                FubenChapterEnum type = (FubenChapterEnum)i;
                // The target comes from the last chapter the player can see. A task lock can stop
                // this short of the type's last chapter. A type whose chapter has no target copy
                // keeps 0.
                int chapterId = FindLastShowChapterId((FubenChapterEnum)i);
                FubenChapter chapter = GetFubenChapter(chapterId);
                if (chapter != null)
                {
                    FubenCopy targetCopy = chapter.GetTargetCopy();
                    if (targetCopy != null)
                    {
                        m_curTargetCopyId[type] = targetCopy.Id;
                    }
                }
            }
        }

        /// <summary>
        /// Walks orders 1..Count of the type's order-to-id table. It returns the id of the last
        /// chapter before the first task-locked one, and stops early at the type's last chapter.
        /// The result is 0 if order 1 is locked or the table is empty. Example: orders 1, 2, 3 map
        /// to A, B, C, B is the last chapter and all are unlocked; the result is B, and C is never
        /// checked.
        /// </summary>
        private int FindLastShowChapterId(FubenChapterEnum type)
        {
            int lastShowId = 0;
            Dictionary< int,int> dict = FubenChapter.GetOrderFubenChapter(type);
            for (int i = 1; i <= dict.Count; ++i)
            {
                // A missing order is logged and skipped. Because the loop only runs to Count, a
                // gap also means the highest order is never visited. Example: orders {1, 2, 4}
                // give Count 3, so order 3 is skipped and order 4 is never reached.
                if (!dict.ContainsKey(i))
                {
                    LogFact.Inst().LogError("GetShowChapters Error: Order Is Missing " + i);
                    continue;
                }

                int chapterId = dict[i];
                FubenChapter chapter = GetFubenChapter(chapterId);
                // A chapter not in m_chapers is still checked, through the new instance that
                // GetFubenChapter builds for it.
                if (!chapter.IsTaskUnlock())
                {
                    break;
                }

                lastShowId = chapterId;

                if (lastShowId == m_lastChapterId[type])
                {
                    break;
                }
            }
            return lastShowId;
        }

        /// <summary>
        /// Builds and returns a new chapter map from the server's copy and box records; m_chapers
        /// is not changed. Copies are loaded first, then star and box totals are computed per
        /// chapter, then the box states are applied.
        /// </summary>
        public Dictionary<int, FubenChapter> GenerateFubenChapter( List<CysaVel.PB.InstPlayerFuben> copys, List<CysaVel.PB.InstPlayerChapterBox> chapterBoxes)
        {
            Dictionary<int, FubenChapter> chapters = new Dictionary<int, FubenChapter>();
            for (int i = 0; i < (int)FubenChapterEnum.MAX; ++i)
            {
                FubenChapterEnum type = (FubenChapterEnum)i;
                // These two types get no first chapter. They appear only if a copy record belongs
                // to one of their chapters.
                if (type == FubenChapterEnum.BIOGRAPHY||type == FubenChapterEnum.RingTask)
                {
                    continue;
                }
                int chapterId = FubenChapter.FirstFubenChapterId(type);
                // FirstFubenChapterId returns 0 when the type has no first chapter.
                if (chapterId != 0)
                {
                    chapters.Add(chapterId, new FubenChapter(chapterId));
                }
            }

            foreach (CysaVel.PB.InstPlayerFuben copyData in copys)
            {
                DictCopy.Model model = FubenCopy.GetModel(copyData.fubenId);
                // A record whose copy id has no table model is ignored.
                if (model == null)
                    continue;

                FubenChapter chapter = null;
                // Chapters are created as needed from the copy's chapter id, so all copy records
                // of one chapter share a single FubenChapter.
                if (chapters.ContainsKey(model.chapterId))
                {
                    chapter = chapters[model.chapterId];
                }
                else
                {
                    chapter = new FubenChapter(model.chapterId);
                    chapters.Add(chapter.Id,chapter);
                }
                chapter.InitCopy(copyData);
            }

            foreach (FubenChapter chapter in  chapters.Values)
            {
                // This runs after every copy record is loaded, so the totals cover all of a
                // chapter's copies.
                chapter.UpdateStarAndBoxInfo();
            }

            foreach (CysaVel.PB.InstPlayerChapterBox boxData in chapterBoxes)
            {
                // A box record is applied only to a chapter already in the map. A box for a
                // chapter that has neither a first-chapter entry nor a copy record is dropped.
                if (chapters.ContainsKey(boxData.chapterId))
                {
                    chapters[boxData.chapterId].InitBox(boxData);
                }
            }

            return chapters;
        }

        /// <summary>
        /// Returns null for id 0. An id missing from m_chapers yields a new FubenChapter that is
        /// not stored, so each call returns a different instance and changes made to it are not
        /// kept.
        /// </summary>
        public FubenChapter GetFubenChapter(int chapterId)
        {
            if (chapterId == 0)
                return null;

            if (m_chapers.ContainsKey(chapterId))
            {
                return m_chapers[chapterId];
            }
            return new FubenChapter(chapterId);
        }

        /// <summary>
        /// Resolves the copy through its chapter id. The result is null when that chapter id is 0;
        /// otherwise it is whatever the chapter's own lookup returns.
        /// </summary>
        public FubenCopy GetFubenCopy(int copyId)
        {
            int chapterId = FubenCopy.GetChapterId(copyId);
            FubenChapter chpater = GetFubenChapter(chapterId);
            if (chpater != null)
            {
                return chpater.GetFubenCopy(copyId);
            }
            return null;
        }

        /// <summary>
        /// Resolves the box through its chapter id. The result is null when that chapter id is 0;
        /// otherwise it is whatever the chapter's own lookup returns.
        /// </summary>
        public FubenChapterBox GetFubenBox(int boxId)
        {
            int chapterId = FubenChapterBox.GetChapterIdByBoxId(boxId);
            FubenChapter chapter = GetFubenChapter(chapterId);
            if (chapter != null)
            {
                return chapter.GetChapterBox(boxId);
            }
            return null;
        }

        /// <summary>
        /// Performs the same walk as FindLastShowChapterId, but collects every chapter up to the
        /// stop point. It returns an empty list when the type is not a key of m_lastChapterId.
        /// </summary>
        public List<FubenChapter> GetShowChapters(FubenChapterEnum type)
        {
            List<FubenChapter> chapters = new List<FubenChapter>();
            if (!m_lastChapterId.ContainsKey(type))
            {
                return chapters;
            }

            Dictionary<int,int> dict = FubenChapter.GetOrderFubenChapter(type);

            for (int i = 1; i <= dict.Count; ++i)
            {
                if (!dict.ContainsKey(i))
                {
                    LogFact.Inst().LogError("GetShowChapters Error: Order Is Missing " + i);
                    continue;
                }
                
                int chapterId = dict[i];
                FubenChapter chapter = GetFubenChapter(chapterId);
                if (!chapter.IsTaskUnlock())
                {
                    break;
                }

                chapters.Add(chapter);

                if (chapterId == m_lastChapterId[type])
                {
                    break;
                }
            }
            return chapters;
        }

        /// <summary>
        /// Lists the chapters for every order 1..Count, with no lock, gap or last-chapter checks. A
        /// missing order makes the dictionary indexer throw KeyNotFoundException.
        /// </summary>
        public List<FubenChapter> GetShowChaptersTest(FubenChapterEnum type)
        {
            List<FubenChapter> chapters = new List<FubenChapter>();
            Dictionary<int, int> dict = FubenChapter.GetOrderFubenChapter(type);

            for (int i = 1; i <= dict.Count; ++i)
            {
                int chapterId = dict[i];
                chapters.Add(GetFubenChapter(chapterId));
            }
            return chapters;
        }

        /// <summary>
        /// Returns false for id 0; otherwise it gives the chapter's own pass state.
        /// </summary>
        public bool IsChapterPass(int chapterId)
        {
            FubenChapter chapter = GetFubenChapter(chapterId);
            if (chapter == null)
                return false;
            return chapter.IsPass();
        }

        /// <summary>
        /// Returns false when the copy cannot be resolved through its chapter.
        /// </summary>
        public bool IsCopyPass(int copyId)
        {
            FubenCopy copy = GetFubenCopy(copyId);
            if (copy == null)
                return false;
            return copy.IsPass();
        }

        /// <summary>
        /// Throws KeyNotFoundException for a type outside the seeded range. A value of 0 means the
        /// type has no target.
        /// </summary>
        public int GetCurTargetCopyId (FubenChapterEnum type)
        {
            return m_curTargetCopyId[type];
        }

        /// <summary>
        /// The chapter is derived from the target copy id, so a type with no target passes 0 to
        /// GetChapterId.
        /// </summary>
        public int GetCurTargetChapterId(FubenChapterEnum type)
        {
            return FubenCopy.GetChapterId(m_curTargetCopyId[type]);
        }

        public void RegisterEvent()
        {
        }


        public void UnRegiesterEvent()
        {

        }


        /// <summary>
        /// Handles the battle-over scene event. It stores the win flag and WinCondiMgr's condition
        /// output in the current battle, then sends the end request. Exercise battles are the
        /// exception: FightExercise starts them without a begin request, and no end request is sent
        /// for them.
        /// </summary>
        public void OnSenceEvent_PVEBattleCondiStar(SceneEvent sceneEvent)
        {
            Battle_LogicToSence_PVEBattleOver data = sceneEvent as Battle_LogicToSence_PVEBattleOver;
            m_curFubenBattleInfo.IsWin = data.attackWin;
            m_curFubenBattleInfo.SetTargetResult(WinCondiMgr.Inst().GetCondiOut());

            if (!m_curFubenBattleInfo.IsExcrese)
                CheckCopyResult();
        }

        /// <summary>
        /// Call this before the battle, so IsFirstPassCopy can compare that earlier pass state with
        /// the state after the end reply.
        /// </summary>
        public void SaveCopyIsPass(int copyId)
        {
            if (IsCopyPass(copyId))
            {
                m_bcurCopyPass = true;
            }
            else
            {
                m_bcurCopyPass = false;
            }
        }

        /// <summary>
        /// True only when the saved state was unpassed and the current fight copy is passed now.
        /// Example: SaveCopyIsPass(5) sees copy 5 unpassed, the end reply then marks it passed, and
        /// with CurFightCopyId 5 this returns true.
        /// </summary>
        public bool IsFirstPassCopy
        {
            get
            {
                if (!m_bcurCopyPass && IsCopyPass(this.CurFightCopyId))//之前是false,pass在改value
                {
                    return true;                       
                }
                return false;
            }
        }

        /// <summary>
        /// Returns 0 when no battle has been started.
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

        /// <summary>
        /// Returns an empty string when the current copy has no table model.
        /// </summary>
        public string CurFubenSceneRes
        {
            get
            {
                string sceneRes=string.Empty;
                DictCopy.Model copy = DictDataManager.Instance.dictCopy.GetModel(CurFightCopyId);
                if (copy != null)
                {
                    DictScene.Model sceneModel = DictDataManager.Instance.dictScene.GetModel(copy.copy_senceID);
                    sceneRes = sceneModel.sence_res_id;
                }
                return sceneRes;
            }
        }

        /// <summary>
        /// Returns 0 when the current copy has no table model.
        /// </summary>
        public int CurFubenSceneId
        {
            get
            {
                int  fubenSceneId = 0;
                DictCopy.Model copy = DictDataManager.Instance.dictCopy.GetModel(CurFightCopyId);
                if (copy != null)
                {
                    DictScene.Model sceneModel = DictDataManager.Instance.dictScene.GetModel(copy.copy_senceID);
                    fubenSceneId = sceneModel.sence_id;
                }
                return fubenSceneId;
            }
        }

        /// <summary>
        /// Returns an empty string when the current copy has no table model.
        /// </summary>
        public string CurFubenSceneName
        {
            get
            {
                string sceneRes = string.Empty;
                DictCopy.Model copy = DictDataManager.Instance.dictCopy.GetModel(CurFightCopyId);
                if (copy != null)
                {
                    sceneRes = copy.scene_name;
                }
                return sceneRes;
            }
        }

        /// <summary>
        /// On success the player's team is replaced with the team the server returns, not the
        /// dictionary that was sent.
        /// </summary>
        public void SyncFubenTeamInfo(Dictionary<int, int> team, LogicDelegate callBack, object customData)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpChangeFubenTeam(team, custom);

        }

        /// <summary>
        /// Setting this replaces the battle state that the end request, the pass check and the
        /// scene getters read.
        /// </summary>
        public FubenBattleInfo CurBattleInfo
        {
            get { return m_curFubenBattleInfo; }
            set { m_curFubenBattleInfo = value; }
        }

        /// <summary>
        /// Sends a reset of an elite copy's times. The callback receives the updated FubenCopy, or
        /// null if the copy cannot be resolved.
        /// </summary>
        public void ResetCopyCount(int copyId, LogicDelegate callBack = null, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpResetCopyCount(copyId, custom);
        }

        /// <summary>
        /// num is sent as battleNum. The callback receives one FubenJumpInfo for each result in the
        /// reply.
        /// </summary>
        public void JumpCopy(int copyId, int num, LogicDelegate callBack = null, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpJumpCopy(copyId, num, custom);
        }

        /// <summary>
        /// Does nothing when the copy cannot be resolved, and the callback is not called. The
        /// battle info is filled before the request because SendHttpBeginFubenBattle reads its
        /// CopyId and the reply writes seeds into it. PreHeros takes a snapshot of the team before
        /// the fight.
        /// </summary>
        public void FightCopy(int copyId, LogicDelegate callBack = null, object customData = null)
        {
            FubenCopy copy=GetFubenCopy(copyId);
            if (copy == null)
                return ;
            m_curTargetCopyId[copy.Type] = copyId;
            m_curFubenBattleInfo = new FubenBattleInfo(copyId);
            m_curFubenBattleInfo.PreHeros = FubenBattleInfo.CloneTeamHerosSimpleInfo();
            m_curFubenBattleInfo.Targets = copy.GetFubenTargets();
            
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpBeginFubenBattle(custom);
        }

        /// <summary>
        /// In the MMO battle stage this asks the scene manager to leave the MMO scene. In any other
        /// stage it switches straight to the dungeon battle stage.
        /// </summary>
        private void OnEnterFubenBattle()
        {
            if (StageMgr.Inst().GetCurStageType() == EStageType.eStageMMoBattle)
            {
                SceneManager.Instance.RequestLeaveMmoSceneForFuben();
            }
            else
            {
                StageMgr.Inst().ChangeStage(EStageType.eStageFubenBattle, true);
            }
        }

        /// <summary>
        /// Requires a current battle, because the request is built from m_curFubenBattleInfo.
        /// </summary>
        public void CheckCopyResult(LogicDelegate callBack = null, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpEndFubenBattle(custom);
        }

        /// <summary>
        /// Acts only when stars rose. Any rise refreshes the chapter totals and its red-dot tip. A
        /// rise from 0 is a first clear, so RefreshData recomputes the targets, which may add the
        /// next chapter, and a Game_FubenCopyPass event is sent. Example: going from 0 to 2 stars
        /// does both; going from 2 to 3 does only the first.
        /// </summary>
        private void OnCheckCopyResult(FubenCopy copy,int preStar, int endStar)
        {
            if (endStar > preStar)
            {
                FubenChapter chapter = GetFubenChapter(copy.ChapterId);
                if (chapter != null)
                {
                    chapter.UpdateStarAndBoxInfo();
                    TipRedManager.Instance.DoUpdateFubenTipRedState(chapter.Id);
                }

                if (preStar == 0)
                {
                    RefreshData();
                    Game_FubenCopyPass msg = new Game_FubenCopyPass();
                    msg.copyId = copy.Id;

                    SceneEventManager.SendEvent(msg);
                }
            }
        }

        public void ReceiveRewardBox(int rewardBoxId, LogicDelegate callBack, object customData=null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;  
            SendHttpRecieveRewardBox(rewardBoxId, custom);
        }

        /// <summary>
        /// The value given as fubenId is sent as the chapterId of the refresh request.
        /// </summary>
        public void RefreshFubenCurInfo(int fubenId, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendHttpFubenCurInfo(fubenId, custom);
        }



        #region Net

        /// <summary>
        /// Each entry becomes one BattleHero, with the key as role type and the value as hero id.
        /// </summary>
        public void SendHttpChangeFubenTeam(Dictionary<int, int> team, NetCustom customData)
        {
            CysaVel.PB.CSChangePveTeam reqBody = new CysaVel.PB.CSChangePveTeam();
            foreach (var kv in team)
            {
                CysaVel.PB.BattleHero hero = new CysaVel.PB.BattleHero();
                hero.roleType = kv.Key;
                hero.heroId = kv.Value;
                reqBody.pveTeam.Add(hero);
            }
            NetManager.Instance.SendHttp(OpDefine.CSChangePveTeam, reqBody,
                new HttpHandler(OnSendHttpChangeFubenTeam), customData, true, true);
        }

        public void OnSendHttpChangeFubenTeam(ReceivedPacket receiveData, bool bSuccess)
        {
            // The NetCustom that the send method attached comes back with the reply.
            NetCustom customData = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                PB.SCChangePveTeam kResult = (PB.SCChangePveTeam)receiveData.GetPacketBody(OpDefine.SCChangePveTeam);
                UserManager.Instance.CurPlayer.UpdateFubenTeam(kResult.pveTeam);

                if (customData.customDelegate != null)
                {
                    ((LogicDelegate)customData.customDelegate)(LogicCommon.SUCCESS_CODE, null, customData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, customData);
            }
        }

        private void SendHttpBeginFubenBattle(NetCustom custom)
        {
            CysaVel.PB.CSBeginFubenBattle reqBody = new CysaVel.PB.CSBeginFubenBattle();
            reqBody.fubenId = m_curFubenBattleInfo.CopyId;
            NetManager.Instance.SendHttp(OpDefine.CSBeginFubenBattle, reqBody,
                new HttpHandler(OnSendHttpBeginFubenBattle), custom, true, true);
        }

        private void OnSendHttpBeginFubenBattle(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom customData = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                PB.SCBeginFubenBattle kResult = (PB.SCBeginFubenBattle)receiveData.GetPacketBody(OpDefine.SCBeginFubenBattle);
                // The seeds, check flag and drops are stored before the callback runs and before
                // the stage changes, so both can read them.
                m_curFubenBattleInfo.BattleSeed = kResult.battleRandomSeed;

                m_curFubenBattleInfo.Seed = kResult.seed;
                m_curFubenBattleInfo.IsCheckBattle = kResult.checkBattle;
                m_curFubenBattleInfo.ParseDrops(kResult.drops);


                if (customData.customDelegate != null)
                {
                    ((LogicDelegate)customData.customDelegate)(LogicCommon.SUCCESS_CODE, null, customData.customObj);
                }

                // The battle stage is entered only after a successful begin reply.
                OnEnterFubenBattle();
            }
            else
            {
                LogicCommon.HandleNetError(receiveData,customData);
            }
        }

        private void SendHttpEndFubenBattle(NetCustom custom)
        {
            CysaVel.PB.CSEndFubenBattle reqBody = new CysaVel.PB.CSEndFubenBattle();
            reqBody.fubenId = m_curFubenBattleInfo.CopyId;
            reqBody.seed = m_curFubenBattleInfo.Seed;
            reqBody.isWin = m_curFubenBattleInfo.IsWin;


            // Each target's index is its position in the list, so Targets must keep the order
            // FightCopy gave it.
            List<FubenTarget> targets = m_curFubenBattleInfo.Targets;
            for (int i = 0; i < targets.Count; ++i)
            {
                PB.FubenTarget target = new CysaVel.PB.FubenTarget();
                target.index = i;
                target.isFinished = targets[i].IsFinished?1:0;
                reqBody.targets.Add(target);
            }

            // Only heroes owned by the current player are reported; other attackers in the room
            // are left out.
            foreach (var engineHero in SceneManager.Instance.m_roomData.attacker)
            {
                if (engineHero.player.playerID == UserManager.Instance.CurPlayer.Uid)
                {
                    CysaVel.PB.BattleHero kHero = new CysaVel.PB.BattleHero();
                    kHero.heroId = engineHero.heroId;
                    kHero.isDead = engineHero.isDead ? 1 : 0;
                    kHero.isEmp = 0;
                    kHero.playerId = UserManager.Instance.CurPlayer.Uid;
                    kHero.roleType = (int)engineHero.heroTeamPos;
                    reqBody.battleHeros.Add(kHero);
                }
            }


            // Battle check data is attached only when the battle is reported as a win.
            if (reqBody.isWin)
            {
                reqBody.checkData = (PB.FubenBattleCheckData)SceneManager.Instance.m_battleEngine.battleTypeInterface.GetCheckBattleData();
            }
            NetManager.Instance.SendHttp(OpDefine.CSEndFubenBattle, reqBody,
                new HttpHandler(OnSendHttpEndFubenBattle), custom, true, true);
        }

        private void OnSendHttpEndFubenBattle(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom customData = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                PB.SCEndFubenBattle kResult = (PB.SCEndFubenBattle)receiveData.GetPacketBody(OpDefine.SCEndFubenBattle);

                // The server's isWin replaces the value set locally by the battle-over handler.
                m_curFubenBattleInfo.IsWin = kResult.isWin;
                int preStar = 0;
                int endStar = 0;
                FubenCopy copy = GetFubenCopy(kResult.InstPlayerFuben.fubenId);
                if (copy != null)
                {
                    // Stars are read before and after UpdateData, so OnCheckCopyResult can see
                    // whether a copy was first cleared or improved.
                    preStar = copy.StarNum;
                    copy.UpdateData(kResult.InstPlayerFuben);
                    endStar = copy.StarNum;
                    OnCheckCopyResult(copy,preStar, endStar);
                }

                m_curFubenBattleInfo.ParseDrops(kResult.drops);
                HeroManager.Instance.UpdateHerosAndSkills(kResult.heroAndSkills);
                // EndHeros is taken after UpdateHerosAndSkills, so it holds the post-battle hero
                // data. It pairs with the PreHeros snapshot taken in FightCopy.
                m_curFubenBattleInfo.EndHeros = FubenBattleInfo.CloneTeamHerosSimpleInfo();

                // The fail event is raised only on a loss.
                SendPushPayFubenFail(kResult.InstPlayerFuben.fubenId,kResult.isWin);            

                if (customData.customDelegate != null)
                {
                    ((LogicDelegate)customData.customDelegate)(LogicCommon.SUCCESS_CODE, null, customData.customObj);
                }

                ShopManager.Instance.UpdateMysteryShopState(kResult.MysteryShopStatus, kResult.MysteryShopEndTime);

                // The battle view is told that the server result has arrived once all manager
                // state above is updated.
                SceneManager.Instance.m_battleView.viewBattleTypeInterface.SetServerResult();
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, customData);
            }
        }

        private void SendPushPayFubenFail(int fubenid, bool isWin)
        {
            if (!isWin)
            {
                SEVT_PushPayCondition_FubenFail data = new SEVT_PushPayCondition_FubenFail();
                data.fubenid = fubenid;
                SceneEventManager.SendEvent(data);
            }
        }

        private void SendHttpRecieveRewardBox(int rewardBoxId, NetCustom custom)
        {
            CysaVel.PB.CSGetChapterBoxReward reqBody = new CysaVel.PB.CSGetChapterBoxReward();
            reqBody.chapterBoxId = rewardBoxId;
            NetManager.Instance.SendHttp(OpDefine.CSGetChapterBoxReward, reqBody,
                new HttpHandler(OnSendHttpRecieveRewardBox), custom, true, true);
        }

        private void OnSendHttpRecieveRewardBox(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom customData = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                PB.SCGetChapterBoxReward kResult = (PB.SCGetChapterBoxReward)receiveData.GetPacketBody(OpDefine.SCGetChapterBoxReward);
                List<Reward> rewards = UserManager.Instance.SyncSingleObject(kResult.displayGotItem);
                // The box id is read back from the request body that was sent, not from the reply.
                int boxId = ((PB.CSGetChapterBoxReward)receiveData.sendPackt.kBody).chapterBoxId;
                FubenChapterBox chapterBox = GetFubenBox(boxId);
                if (chapterBox != null)
                {
                    // The box is marked as collected only if it resolves through its chapter.
                    chapterBox.UpdaStateHaveGot();
                }

                if (customData.customDelegate != null)
                {
                    ((LogicDelegate)customData.customDelegate)(LogicCommon.SUCCESS_CODE, rewards, customData.customObj);
                }

                // This is the unboxing that requires ReceiveRewardBox's customData to be an int.
                TipRedManager.Instance.DoUpdateFubenTipRedState((int)customData.customObj);
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, customData);
            }
        }

        private void SendHttpResetCopyCount(int copyId, NetCustom custom)
        {
            PB.CSResetEliteFubenTimes reqBody = new PB.CSResetEliteFubenTimes();
            reqBody.fubenId = copyId;
            NetManager.Instance.SendHttp(OpDefine.CSResetEliteFubenTimes, reqBody,
                new HttpHandler(OnSendHttpResetCopyCount), custom, true, true);
        }

        private void OnSendHttpResetCopyCount(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom customData = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                PB.SCResetEliteFubenTimes kResult = (PB.SCResetEliteFubenTimes)receiveData.GetPacketBody(OpDefine.SCResetEliteFubenTimes);
                FubenCopy copy = GetFubenCopy(kResult.fubenInfo.fubenId);
                if (copy != null)
                {
                    copy.UpdateData(kResult.fubenInfo);
                }

                if (customData.customDelegate != null)
                {
                    ((LogicDelegate)customData.customDelegate)(LogicCommon.SUCCESS_CODE, copy, customData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, customData);
            }
        }

        private void SendHttpJumpCopy(int copyId, int num, NetCustom custom)
        {
            PB.CSJumpFuben reqBody = new PB.CSJumpFuben();
            reqBody.fubenId = copyId;
            reqBody.battleNum = num;
            NetManager.Instance.SendHttp(OpDefine.CSJumpFuben, reqBody,
                new HttpHandler(OnSendHttpJumpCopy), custom, true, true);
        }

        private void OnSendHttpJumpCopy(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom customData = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                PB.SCJumpFuben kResult = (PB.SCJumpFuben)receiveData.GetPacketBody(OpDefine.SCJumpFuben);

                List<FubenJumpInfo> jumpInfo = new List<FubenJumpInfo>();
                foreach (PB.JumpFubenResult result in kResult.jumpResult)
                {
                    FubenJumpInfo info = new FubenJumpInfo();
                    info.ParseData(result);
                    jumpInfo.Add(info);
                }

                FubenCopy copy = GetFubenCopy(kResult.instPlayerFuben.fubenId);
                if (copy != null)
                {
                    // Only the copy named in instPlayerFuben is updated, not one copy per jump
                    // result.
                    copy.UpdateData(kResult.instPlayerFuben);
                }

                ShopManager.Instance.UpdateMysteryShopState(kResult.MysteryShopStatus, kResult.MysteryShopEndTime);
                if (customData.customDelegate != null)
                {
                    ((LogicDelegate)customData.customDelegate)(LogicCommon.SUCCESS_CODE, jumpInfo, customData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, customData);
            }
        }

        public void SendHttpFubenCurInfo(int chapterId,NetCustom custom)
        {
            CysaVel.PB.CSRefreshFubenInfo reqBody = new CysaVel.PB.CSRefreshFubenInfo();
            reqBody.chapterId = chapterId;
            NetManager.Instance.SendHttp(OpDefine.CSRefreshFubenInfo, reqBody,
                new HttpHandler(ReciveHttpFubenCurInfo), custom, true, true);

        }

        /// <summary>
        /// Stores the team reward counters, and updates only the daily times and daily reset times
        /// of each listed copy, through the three-argument UpdateData.
        /// </summary>
        public void ReciveHttpFubenCurInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom customData = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                PB.SCRefreshFubenInfo kResult = (PB.SCRefreshFubenInfo)receiveData.GetPacketBody(OpDefine.SCRefreshFubenInfo);
                m_leftNum = kResult.teamRewardLeftNum;
                m_totalNum = kResult.teamRewardTotalNum;

                foreach (PB.InstPlayerFuben fuben in kResult.fubens)
                {
                    FubenCopy copy = GetFubenCopy(fuben.fubenId);
                    if (copy != null)
                    {
                        copy.UpdateData(fuben.fubenId,fuben.dailyTimes,fuben.dailyResetTimes);
                    }
                }
                if (customData.customDelegate != null)
                {
                    ((LogicDelegate)customData.customDelegate)(LogicCommon.SUCCESS_CODE, null, customData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, customData);
            }
        }


        public void TeamFubenInfoReq(LogicDelegate callBack, object customData = null)
        {
            // The request body is sent with no fields set.
            CysaVel.PB.CSTeamFubenTimesInfo reqBody = new CysaVel.PB.CSTeamFubenTimesInfo();
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            NetManager.Instance.SendHttp(OpDefine.CSTeamFubenTimesInfo, reqBody,
                new HttpHandler(TeamFubenInfoResp), custom, true, true);
        }

        public void TeamFubenInfoResp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom customData = (NetCustom)receiveData.userCustomData;
            if (!bSuccess)
            {
                LogicCommon.HandleNetError(receiveData, customData);
            }
        }
        #endregion

        #region 试炼

        /// <summary>
        /// Starts a local exercise battle with no server request. The seed is the current tick
        /// count as text, and IsExcrese makes the battle-over handler skip the end request.
        /// </summary>
        public void FightExercise(int copyId, int heroID)
        {
            m_curFubenBattleInfo = new FubenBattleInfo(copyId);
            m_curFubenBattleInfo.Seed = System.DateTime.Now.Ticks.ToString();
            m_curFubenBattleInfo.IsExcrese = true;
            m_curFubenBattleInfo.ExcreseHeroID = heroID;
            OnEnterFubenBattle();
        }
        #endregion
    }
}
