/*
 * Decides whether each configured game module is unlocked and tells the player when one opens. A
 * lazily created singleton registers for level-up, copy-pass and task-finish events. Each handler
 * rescans the module table, re-runs IsUnlock for modules whose requirement matches the event and
 * sends SEvt_Module_Unlock for each one that passes. It then either announces them at once through
 * AttentionNewFunction or queues them in m_tmpList until TryAttentionNewFunction is called.
 * Separately, it fetches a server on/off list over HTTP and answers IsModuleOnOrOff from that
 * cache.
 */
using System;
using CysaVel;
using CysaVel.PB;
using System.Collections.Generic;

namespace CysaVel
{
    public class ModuleManager
    {
        private static ModuleManager m_instance;
        private bool m_all_module_unlock = false;
        /// <summary>
        /// Holds unlocks made outside the MMO battle type, and every copy-pass unlock.
        /// TryAttentionNewFunction shows and then empties it.
        /// </summary>
        List<DictModule.Model> m_tmpList = new List<DictModule.Model>(); //用来过渡MMO和单机 功能开放资源访问时差问题

        public static ModuleManager Instance
        {
            get
            {
                // Init runs once, right after construction, so each instance registers its three
                // handlers exactly once.
                if (m_instance == null)
                {
                    m_instance = new ModuleManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Unregisters the handlers added in Init and clears the reference; the next Instance
        /// access builds a fresh instance and registers again.
        /// </summary>
        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
                m_instance = null;
            }
        }

        /// <summary>
        /// When true, IsUnlock returns true for every module before any table lookup.
        /// </summary>
        public bool IsAllModuleUnlock
        {
            get { return m_all_module_unlock; }
            set { m_all_module_unlock = value; }
        }

        private void Init()
        {
            SceneEventManager.Register(SceneEvent.Type.Player_UpLevel, PlayerLvUpCallBack);
            SceneEventManager.Register(SceneEvent.Type.FubenCopyPass, FubenCopyPassCallBack);
            SceneEventManager.Register(SceneEvent.Type.SEvt_TaskFinish, TaskFinishedCallBack);
        }

        private void Destory()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.Player_UpLevel, PlayerLvUpCallBack);
            SceneEventManager.UnRegister(SceneEvent.Type.FubenCopyPass, FubenCopyPassCallBack);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_TaskFinish,TaskFinishedCallBack);
        }

        /// <summary>
        /// The checks run in order and the first failing one returns false. A module missing from
        /// the table counts as unlocked, and functionClose equal to 1 locks a module whatever its
        /// other conditions.
        /// </summary>
        public bool IsUnlock(DictModuleEnum modelEnum)
        {
            if (m_all_module_unlock)
            {
                return true;
            }

            DictModule.Model model = DictDataManager.Instance.dictModule.GetModel((int)modelEnum);
            if (model == null)
            {
                return true;
            }

            if (model.functionClose == 1)
            {
                return false;
            }

            if (UserManager.Instance.CurPlayerLevel < model.needPlayerLevel)
            {
                return false;
            }

            if (model.needCopyId > 0)
            {
                if (!FubenManager.Instance.IsCopyPass(model.needCopyId))
                {
                    return false;
                }
            }

            // The task list is an any-of requirement: with ids 101 and 102, finishing 102 alone is
            // enough. An empty list imposes nothing.
            if (model.needFinishedTaskId.Count > 0)
            {
                bool bFinish = false;
                for (int j = 0; j < model.needFinishedTaskId.Count; j++)
                {
                    if (TaskManager.Instance().isTaskFinished(model.needFinishedTaskId[j]))
                    {
                        bFinish = true;
                        break;
                    }
                }
                if (!bFinish)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gives the same result as IsUnlock but also pops up the reason through Attention when the
        /// module is locked.
        /// </summary>
        public bool IsUnlockAttention(DictModuleEnum modelEnum)
        {
            bool bL = IsUnlock(modelEnum);
            if (!bL)
            {
                Attention(modelEnum);
            }
            return bL;
        }

        /// <summary>
        /// Builds the locked-reason message from the level, task and copy conditions that are still
        /// unmet. A missing table entry shows nothing; a closed module shows only the generic
        /// not-open text.
        /// </summary>
        public void Attention(DictModuleEnum modelEnum)
        {
            DictModule.Model model = DictDataManager.Instance.dictModule.GetModel((int)modelEnum);
            if (model == null)
            {
                return;
            }

            if (model.functionClose == 1)
            {
                UI.BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("module", "currentNotOpen"));
                return;
            }

            string strDesc = string.Empty;
            bool bF = false;
            // A needPlayerLevel of 0 never adds a level condition.
            if (model.needPlayerLevel > 0 && model.needPlayerLevel > UserManager.Instance.CurPlayerLevel)
            {
                string des = LanguageManager.Instance.GetText("module", "levelLimit");
                strDesc += string.Format(des, model.needPlayerLevel);
                bF = true;
            }

            if (model.needFinishedTaskId.Count > 0)
            {
                bool bFinish = false;
                for (int j = 0; j < model.needFinishedTaskId.Count; j++)
                {
                    if (TaskManager.Instance().isTaskFinished(model.needFinishedTaskId[j]))
                    {
                        bFinish = true;
                        break;
                    }
                }
                if (!bFinish)
                {
                    // A separator goes before the task part or the copy part only when bF is set,
                    // and only the level part sets it.
                    if (bF)
                    {
                        strDesc += LanguageManager.Instance.GetText_Symbol(",");
                    }
                    string curTask = string.Empty;
                    // Only the first listed task is named, even though any listed task would
                    // unlock the module.
                    DictTaskBase.Model curModel = DictDataManager.Instance.dictTaskBase.GetModel(model.needFinishedTaskId[0]);
                    if (curModel != null)
                    {
                        curTask = TaskManager.Instance().GetColoredTypeStr(curModel.taskType);
                        curTask += curModel.title;
                    }
                    string des = LanguageManager.Instance.GetText("module", "taskLimit");
                    strDesc += string.Format(des, curTask);
                }
            }

            if (model.needCopyId > 0)
            {
                if (!FubenManager.Instance.IsCopyPass(model.needCopyId))
                {
                    if (bF)
                    {
                        strDesc += LanguageManager.Instance.GetText_Symbol(",");
                    }
                    strDesc += LanguageManager.Instance.GetText("module", "pass");
                    strDesc += FubenCopy.GetCopySimpleDesc(model.needCopyId);
                }
            }

            // The open text is appended in every case, after whatever conditions were collected.
            strDesc += LanguageManager.Instance.GetText("module", "open");

            UI.BoxManager.intance.CreatPopMsgBox(strDesc);
        }

        /// <summary>
        /// After requesting a scene refresh, rechecks only modules whose needPlayerLevel lies in
        /// (oldLevel, newLevel]. For example, old 9 and new 11 rechecks modules needing 10 or 11.
        /// Each must still pass every other IsUnlock condition.
        /// </summary>
        void PlayerLvUpCallBack(SceneEvent msg)
        {
            LogicSenceConnectNotice.SendRefreshScenePlayerDataMsg();

            Game_Player_UpLevel evt = msg as Game_Player_UpLevel;
            int oldLevel = evt.oldLevel;
            int curLevel = evt.newLevel;

            List<DictModule.Model> list = new List<DictModule.Model>();
            foreach (DictModule.Model data in DictDataManager.Instance.dictModule.Dict.Values)
            {
                if (data.needPlayerLevel > oldLevel && data.needPlayerLevel <= curLevel)
                {
                    if (IsUnlock((DictModuleEnum)data.id))
                    {
                        SendUnlockEvnet((DictModuleEnum)data.id);
                        list.Add(data);
                    }
                }
            }
            // Only in the MMO battle type are new modules announced immediately; otherwise they
            // wait in m_tmpList.
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.MMO)
            {
                AttentionNewFunction(list);
            }
            else
            {
                m_tmpList.AddRange(list);
            }
        }

        /// <summary>
        /// Rechecks modules whose needCopyId equals the passed copy id.
        /// </summary>
        void FubenCopyPassCallBack(SceneEvent msg)
        {
            LogicSenceConnectNotice.SendRefreshScenePlayerDataMsg();

            Game_FubenCopyPass evt = msg as Game_FubenCopyPass;
            int copyId = evt.copyId;

            List<DictModule.Model> list = new List<DictModule.Model>();
            foreach (DictModule.Model data in DictDataManager.Instance.dictModule.Dict.Values)
            {
                if (data.needCopyId == copyId)
                {
                    if (IsUnlock((DictModuleEnum)data.id))
                    {
                        SendUnlockEvnet((DictModuleEnum)data.id);
                        list.Add(data);
                    }
                }
            }
            // Copy-pass unlocks are always queued, whatever the battle type, and shown only on the
            // next TryAttentionNewFunction.
            m_tmpList.AddRange(list);
        }

        /// <summary>
        /// Rechecks every module that lists the finished task id; announcing follows the same MMO
        /// rule as the level handler.
        /// </summary>
        void TaskFinishedCallBack(SceneEvent msg)
        {
            LogicSenceConnectNotice.SendRefreshScenePlayerDataMsg();

            SEvt_TaskFinish evt = msg as SEvt_TaskFinish;
            int taskFinishID = evt.taskId;

            List<DictModule.Model> list = new List<DictModule.Model>();
            foreach (DictModule.Model data in DictDataManager.Instance.dictModule.Dict.Values)
            {
                // Stops at the first matching id, so a module listing the same id twice is checked
                // and announced once.
                for (int j = 0; j < data.needFinishedTaskId.Count; j++)
                {
                    if (data.needFinishedTaskId[j] == taskFinishID)
                    {
                        if (IsUnlock((DictModuleEnum)data.id))
                        {
                            SendUnlockEvnet((DictModuleEnum)data.id);
                            list.Add(data);
                        }
                        break;
                    }
                }
            }
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.MMO)
            {
                AttentionNewFunction(list);
            }
            else
            {
                m_tmpList.AddRange(list);
            }
        }

        /// <summary>
        /// Shows everything queued and then clears the queue; nothing happens when it is empty.
        /// </summary>
        public void TryAttentionNewFunction()
        {
            if (null != m_tmpList && m_tmpList.Count > 0)
            {
                AttentionNewFunction(m_tmpList);
                m_tmpList.Clear();
            }
        }

        /// <summary>
        /// Attributes are refreshed before any dialog appears. Every module goes through
        /// CheckAttribute, but only those with a non-empty iconName get an open dialog.
        /// </summary>
        void AttentionNewFunction(List<DictModule.Model> models) 
        {
            CheckAttribute(models);
            for (int i = 0; i < models.Count; ++i)
            {
                if (models[i].iconName.Length > 0)
                {
                    UI.BoxManager.intance.CreatModuleOpen(models[i]);
                }
            }
        }

        void SendUnlockEvnet(DictModuleEnum module)
        {
            SEvt_Module_Unlock evt = new SEvt_Module_Unlock();
            evt.module = module;
            SceneEventManager.SendEvent(evt);
        }

        /// <summary>
        /// Returns unlocked modules whose isExpModule is 1 or more, sorted ascending by that value:
        /// 3, 1, 2 come out as 1, 2, 3. List.Sort is not stable, so ties have no set order.
        /// </summary>
        public List<DictModule.Model> GetExpModuleList()
        {
            List<DictModule.Model> list = new List<DictModule.Model>();
            foreach (var v in DictDataManager.Instance.dictModule.Dict)
            {
                if (v.Value.isExpModule >= 1 && IsUnlock((DictModuleEnum)(v.Value.id)))
                {
                    list.Add(v.Value);
                }
            }

            list.Sort((a, b) =>
            {
                if (a.isExpModule < b.isExpModule) return -1;
                else if (a.isExpModule > b.isExpModule) return 1;
                else return 0;
            });

            return list;
        }

        /// <summary>
        /// Recomputes the stats that newly opened modules feed. The hero-wide recompute runs at
        /// most once at the end, even when several modules need it. RIDE, POSITION and unlisted ids
        /// change nothing.
        /// </summary>
        void CheckAttribute(List<DictModule.Model> modules)
        {
            bool needResetHeroAttr = false;
            for (int i = 0; i < modules.Count; ++i)
            {
                DictModuleEnum id = (DictModuleEnum)modules[i].id;
                switch (id)
                {
                    case DictModuleEnum.HERO_EQUIP:
                        EquipManager.Instance.UpdateAllEquipsAttr();
                        needResetHeroAttr = true;
                        break;
                    case DictModuleEnum.Meridians:
                        ChongXueManager.Instance.UpdateAllHeroXuesAttr();
                        needResetHeroAttr = true;
                        break;
                    case DictModuleEnum.GRADE:
                         TitleManager.Instance.GetCurPlayerTitle().UpdateAttribute();
                        needResetHeroAttr = true;
                        break;
                    case DictModuleEnum.RIDE:
                        break;
                    case DictModuleEnum.POSITION:
                        break;
                    case DictModuleEnum.HERO_LIST:
                        needResetHeroAttr = true;
                        break;
                }
            }

            if (needResetHeroAttr)
            {
                UserManager.Instance.UpdateAllHeroAttr();
            }
        }

        /// <summary>
        /// The callback and its extra data travel in a NetCustom as the request's custom data. They
        /// come back to RecvGetModuleOnOffList through ReceivedPacket.userCustomData.
        /// </summary>
        public void SendGetModuleOnOffList(LogicDelegate callback, object customData = null)
        {
            CysaVel.NetCustom custom = new CysaVel.NetCustom();
            custom.customDelegate = callback;
            custom.customObj = customData;
            CSGetModulesOnOffList m = new CSGetModulesOnOffList();
            NetManager.Instance.SendHttp(OpDefine.CSGetModulesOnOffList, m, this.RecvGetModuleOnOffList, custom, true, true);
        }

        List<ModuleOnOffInfo> m_moduleOnOffList = new List<ModuleOnOffInfo>();

        /// <summary>
        /// On failure the cached list is left as it was and the callback is not invoked.
        /// </summary>
        void RecvGetModuleOnOffList(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCGetModulesOnOffList msg = (SCGetModulesOnOffList)receiveData.GetPacketBody(OpDefine.SCGetModulesOnOffList);

                // The cache is replaced wholesale, so ids the server no longer sends stop
                // reporting open.
                m_moduleOnOffList.Clear();
                for (int i=0; i<msg.modulesOnOffList.Count; i++)
                {
                    ModuleOnOffInfo info = new ModuleOnOffInfo();
                    info.Init(msg.modulesOnOffList[i]);
                    m_moduleOnOffList.Add(info);
                }

                // The callback receives 0 and null as its first two arguments and the caller's
                // customData as the third.
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, null, custom.customObj);
                }
            }
        }

        /// <summary>
        /// Scans the list linearly, and the first entry with a matching id decides. An id not in
        /// the list reports false, which covers every id before the first successful response.
        /// </summary>
        public bool IsModuleOnOrOff(DictOnoffEnum module)
        {
            for (int i = 0; i < m_moduleOnOffList.Count; ++i)
            {
                if (m_moduleOnOffList[i].m_id == (int)module)
                    return m_moduleOnOffList[i].m_isOpen;
            }
            return false;
        }
    }

    public class ModuleOnOffInfo
    {
        public int m_id;//模块ID
        public bool m_isOpen;//是不是开启   发送消息 false  不发送消息 true
        /// <summary>
        /// Open only when nameValue compares equal to "1"; any other value, including "0" or
        /// "true", counts as closed.
        /// </summary>
        public void Init(ModulesOnOff data)
        {
            m_id = data.id;
            m_isOpen = (data.nameValue.CompareTo("1") == 0);
        }
    }
}
