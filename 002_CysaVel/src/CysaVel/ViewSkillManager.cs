/*
 * Decides whose skill effects, hit effects, sounds and camera slowdowns are played, and tracks
 * which skills were cast recently. The constructor registers handlers for the start-skill and
 * role-play-skill scene events, and Release removes them. OnStartSkill limits how many distinct
 * skills non-local actors may show by comparing viewSkillRef with a quality-based cap, and records
 * each cast in viewSkillInfoDict. CheckOutDate expires records that have been idle too long and
 * notes their skill ids in destroyedSkillList, whose count ViewUnloadManager uses to decide when
 * to unload resources.
 */
namespace CysaVel
{
    using System.Collections.Generic;
    using UnityEngine;

    public class ViewSkillManager
    {
        /// <summary>
        /// A record expires once its last cast is more than this many seconds behind the scene
        /// time.
        /// </summary>
        const float TIME_OUTDATE_SECONDS = 10.0f;

        /// <summary>
        /// Scene time of the last expiry sweep. Sweeps run at most once per second of scene time.
        /// </summary>
        private float lastCheckOutdateTime = 0.0f;
        /// <summary>
        /// Reused scratch list of expired keys. Keys are collected here first and removed
        /// afterwards, because the dictionary cannot change while it is being enumerated.
        /// </summary>
        private List<string> outdateList = new List<string>();
        /// <summary>
        /// Ids of timers that will start camera slowdowns; Release removes them so that none of
        /// them fire afterwards.
        /// </summary>
        private List<int> m_skillCameraSlowTimeList = new List<int>();

        /// <summary>
        /// Distinct skill ids whose records have expired since the last ClearDestroyedSkill call.
        /// Key and value are the same id, so Count gives the number of distinct skills.
        /// </summary>
        private Dictionary<int, int> destroyedSkillList = new Dictionary<int, int>();

        //技能引用管理
        private Dictionary<int, int> viewSkillRef = new Dictionary<int, int>();
        /// <summary>
        /// One record per hero and skill pair, keyed "heroGUID:skillId"; viewSkillRef counts how
        /// many of these records exist for each skill id.
        /// </summary>
        private Dictionary<string, ViewSkillInfo> viewSkillInfoDict = new Dictionary<string, ViewSkillInfo>();

        /// <summary>
        /// Blood effect objects in the order they were spawned; GetBlood keeps at most four of them
        /// alive.
        /// </summary>
        private Queue<GameObject> m_bloods = new Queue<GameObject>();

        public ViewSkillManager()
        {
            // Handlers are registered as soon as the object is built, so each instance must be
            // released to unregister them.
            RegisterEffectEvents();
        }

        void RegisterEffectEvents()
        {
            SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_StartSkill, new SceneEventManager.EventHandler(OnStartSkill));
            SceneEventManager.Register(SceneEvent.Type.SEvt_V2V_RolePlaySkill, new SceneEventManager.EventHandler(OnPlaySkill));
        }

        void UnRegisterEffectEvents()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_StartSkill, new SceneEventManager.EventHandler(OnStartSkill));
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_V2V_RolePlaySkill, new SceneEventManager.EventHandler(OnPlaySkill));
        }

        /// <summary>
        /// 当前主机是否可播放技能特效
        /// </summary>
        public bool IsCanReleaseSkill(Battle.ViewActor ctrl, int skillId)
        {
            // Single-player scenes and the local player's own actor always pass, without expiring
            // records or counting against the cap.
            if (SceneManager.Instance.sceneType == SceneType.SINGLE|| ctrl.isLocalPlayer)
            {
                return true;
            }
            
            // Other actors outside the camera view area never show skill effects.
            if (!ctrl.heroInCameraViewArea)
            {
                return false;
            }

            // Stale records are expired first, so the count below covers only skills cast in the
            // last ten seconds.
            CheckOutDate();
            int num = GetMaxNumByQuality();
            // A skill passes if fewer distinct skills than the cap are live, or if this skill is
            // already live. For example, with a cap of 3 and skills 10, 11 and 12 live, skill 11
            // passes and skill 13 is refused.
            if (viewSkillRef.Count < num || viewSkillRef.ContainsKey(skillId))
            {
                return true;
			}
		
			if(viewSkillRef.Count<num)
			{
				return true;
			}
			
            return false;
        }

        /// <summary>
        /// 获取最大允许数量
        /// </summary>
        private int GetMaxNumByQuality()
        {
            // Qualities not listed keep 3. Good gives 20, Best gives 50 and Lowest gives 100,
            // exactly as mapped here.
            int num = 3;
            int quality = SceneSettingMgr.Inst.GetCurQuality();

            switch (quality)
            {
                case (int)SceneSettingEnum.QulityType.Good:
                    num = 20;
                    break;
                case (int)SceneSettingEnum.QulityType.Best:
                    num = 50;
                    break;
                case (int)SceneSettingEnum.QulityType.Lowest:
                    num = 100;
                    break;
                default:
                    break;
            }

            return num;
        }

        /// <summary>
        /// 当技能进入释放时，创建技能信息.
        /// </summary>
        public void CreateSkillInfo(long heroGUID, int skillId)
        {
            // For example, hero 7 casting skill 1001 gives the key "7:1001".
            string key = heroGUID + ":" + skillId;
            if (viewSkillInfoDict.ContainsKey(key))
            {
                // A repeat cast by the same hero only refreshes the time. The skill's count grows
                // only for a new hero and skill pair, so viewSkillRef[skillId] equals the number
                // of heroes holding a live record for that skill.
                viewSkillInfoDict[key].UpdateTime();
            }
            else
            {
                ViewSkillInfo skillInfo = new ViewSkillInfo();
                skillInfo.InitData(heroGUID, skillId);
                viewSkillInfoDict.Add(key, skillInfo);
                if (!viewSkillRef.ContainsKey(skillId))
                {
                    viewSkillRef.Add(skillId, 0);
                }
                viewSkillRef[skillId]++;
            }
        }

        /// <summary>
        /// 回收技能信息
        /// </summary>
        private void DestroySkillInfo(string key)
        {
            // The key must exist; the only caller passes keys collected from this dictionary.
            ViewSkillInfo skillInfo = viewSkillInfoDict[key];
            viewSkillInfoDict.Remove(key);
            skillInfo.Destroy();
            // Decrementing and removing at zero keeps viewSkillRef.Count equal to the number of
            // distinct live skills, which is the value IsCanReleaseSkill compares with the cap.
            viewSkillRef[skillInfo.skillId]--;
            if (viewSkillRef[skillInfo.skillId] == 0)
            {
                viewSkillRef.Remove(skillInfo.skillId);
            }
            // Each skill id is stored once, however many of its records expire.
            if (!destroyedSkillList.ContainsKey(skillInfo.skillId))
            {
                destroyedSkillList.Add(skillInfo.skillId, skillInfo.skillId);
            }
        }
        public void CheckOutDate()
        {
            if (SceneManager.Instance.time - lastCheckOutdateTime < 1.0f)
                return;

            outdateList.Clear();
            // Keys are gathered during enumeration and destroyed only afterwards, because removing
            // entries mid-enumeration would invalidate the enumerator.
            var it = viewSkillInfoDict.GetEnumerator();
            while (it.MoveNext())
            {
                var skillData = it.Current.Value;
                if (SceneManager.Instance.time - skillData.GetRecentCastTime() > TIME_OUTDATE_SECONDS)
                {
                    outdateList.Add(it.Current.Key);
                }
            }
            for (int i = 0; i < outdateList.Count; i++)
            {
                DestroySkillInfo(outdateList[i]);
            }
            outdateList.Clear();
            lastCheckOutdateTime = SceneManager.Instance.time;
        }

        public int GetDestroyedSkillCout()
        {
            return destroyedSkillList.Count;
        }

        public void ClearDestroyedSkill()
        {
            destroyedSkillList.Clear();
        }

        /// <summary>
        /// 开始释放技能
        /// </summary>
        public void OnStartSkill(object msg)
        {
            SceneEvent_Battle_LogicToScene_StartSkill skillMsg = msg as SceneEvent_Battle_LogicToScene_StartSkill;
            // Messages of any other type are ignored.
            if (skillMsg == null) return;

            Battle.ViewActor ctrl = SceneManager.Instance.m_battleView.GetSceneObjCtrl(skillMsg.heroGUID);

            if (ctrl != null)
            {
                // A simple-model actor only switches to its simple attack. The early return also
                // skips audio and the main-hero progress bar and camera slowdown.
                if (ctrl.IsSimpleModel)
                {
                    ctrl.OnSwitchSimpleModelAttack();
                    return;
                }
                else
                {
                    if (!ctrl.IsCanLoadByModelShow())
                    {
                        return;
                    }
                }

                // Only non-local actors are capped and recorded. If the cap refuses, the skill
                // animation, the sound and the main-hero steps all do not run.
                if (!ctrl.isLocalPlayer)
                {
                    if (IsCanReleaseSkill(ctrl, skillMsg.skillId))
                    {
                        CreateSkillInfo(skillMsg.heroGUID, skillMsg.skillId);
                    }
                    else
                    {
                        return;
                    }
                }

                // A riding actor has its ride state refreshed to 0 before the skill plays. The
                // main hero goes through the view's export method instead of its own ride
                // component.
                if (ctrl.actorRide.IsRiding())
                {
                    if (skillMsg.heroGUID == SceneManager.Instance.m_battleView.MainHeroGUID)
                    {
                        SceneManager.Instance.m_battleView.ExportMainHeroRideState(0);
                    }
                    else
                    {
                        ctrl.actorRide.RefreshState(0);
                    }
                }
                ctrl.OnPlaySkill(skillMsg.skillId, skillMsg.startSkillTime);
                if (ctrl.instHeroData.modelData.heroLogicType == (int)DictHeroLogicTypeEnum.PlayerHero)
                {
                    var model = DictDataManager.Instance.dictHeroSkill.GetModel(skillMsg.skillId);
                    var playerui = (Battle.PlayerUI)ctrl.actorUI;
                    // For player heroes, skill kinds 2 and 3 hide the head info bar when one
                    // exists.
                    if (model.kind == 2 ||
                        model.kind == 3)
                    {

                        if (playerui.headInfoBar != null)
                        {
                            playerui.HideHeadInfo();
                        }
                    }
                }

                PlaySkillAudio(ctrl, skillMsg.skillId);
            }

            //引导技能
            if (skillMsg.heroGUID == SceneManager.Instance.m_battleView.MainHeroGUID)
            {
                // These still run when no actor was found, as long as the GUID matches the main
                // hero.
                SkillProgressUI(skillMsg.skillId);
                SkillCameraSlow(skillMsg.skillId);
            }
        }

        void PlaySkillAudio(Battle.ViewActor ctrl, int skillId)
        {
            // Non-local actors play at the configured factor; the local player plays at full
            // volume.
            var volumnRatio = 1.0f;
            if (!ctrl.isLocalPlayer)
            {
                volumnRatio = ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.OtherPlayerSkillVolumnFactor);
            }

            // In MMO scenes only the local player's skill sound plays; in every other scene type
            // each actor's sound plays.
            if (SceneManager.Instance.sceneType == SceneType.MMO)
            {
                if (ctrl.isLocalPlayer)
                {
                    ctrl.skillAudioId = GameAudioMgr.Inst.PlaySkillAudio(skillId, volumnRatio);
                }
            }
            else
            {
                ctrl.skillAudioId = GameAudioMgr.Inst.PlaySkillAudio(skillId, volumnRatio);
            }
        }

        /// <summary>
        /// 技能需要读条的进度条
        /// </summary>
        void SkillProgressUI(int skillId)
        {
            DictHeroSkill.Model model = DictDataManager.Instance.dictHeroSkill.GetModel(skillId);
            // Only skills with a positive guideTime show the progress bar, which lasts guideTime.
            if (model.guideTime > 0)
            {
                BattleUIGeneralProgress ui = BattleUIMgr.Instance.GetBattleUI(BattleUIType.GeneralProgress) as BattleUIGeneralProgress;
                ui.SetProgressTime((float)model.guideTime);
                ui.Show();
            }
        }

        /// <summary>
        /// 镜头减速
        /// </summary>
        void SkillCameraSlow(int skillId)
        {
            List<DictHeroSkillCameraSlow.Model> lisDatas = DictDataManager.Instance.dictHeroSkillCameraSlow.GetListByskillId(skillId);
            foreach (DictHeroSkillCameraSlow.Model data in lisDatas)
            {
                // Values are packed into the timer's user data as "slow&time". For example,
                // slowVal 0.5 and continueTime 1.2 give "0.5&1.2". The timer is created with
                // startTime multiplied by 1000 and truncated to an int.
                string slowVal = ((float)data.slowVal).ToString();
                string continueTime = ((float)data.continueTime).ToString();
                string parameter = slowVal + "&" + continueTime;
                int timerId = TimerFactory.GetInstance().CreateAndStart((int)(data.startTime * 1000),
                                                                       SkillCameraSlowCall,
                                                                       false, false, true);
                TimerFactory.GetInstance().SetUserData(timerId, parameter);
                if (!m_skillCameraSlowTimeList.Contains(timerId))
                {
                    m_skillCameraSlowTimeList.Add(timerId);
                }
            }
        }
        public void SkillCameraSlowCall(string parameter = "")
        {
            Camera_Slow msg = new Camera_Slow();
            // Unpacks the user data: "0.5&1.2" gives slowVal 0.5 and continueTime 1200. A string
            // without '&' sends the event with the message's default values.
            var strArr = parameter.Split('&');
            if (strArr != null && strArr.LongLength > 1)
            {
                msg.slowVal = float.Parse(strArr[0]);
                msg.continueTime = (int)(float.Parse(strArr[1]) * 1000.0f);
            }

            SceneEventManager.SendEvent(msg);
        }

        /// <summary>
        /// 受击特效
        /// </summary>
        public void OnHitEffect(DictHeroSkillRelease.Model dictModel, Battle.ViewActor ctrl, Battle.ViewActor srcCtrl)
        {
            // The cap is checked against the attacker and its current skillId, and effect
            // visibility against the target being hit.
            if (ctrl == null)
            {
                return;
            }
            if (srcCtrl == null)
            {
                return;
            }
            if(!ctrl.IsCanLoadByModelShow())
            {
                return;
            }
            if (!SceneManager.Instance.m_battleView.m_ViewSkillManager.IsCanReleaseSkill(srcCtrl, srcCtrl.skillId))
            {
                return;
            }
            if (!SceneManager.Instance.m_battleView.m_BattleEffectManager.IsCanShowEffect(ctrl))
            {
                return;
            }

            if (dictModel != null)
            {
                List<DictHeroSkillReleaseEffectBone.Model> eList = DictDataManager.Instance.dictHeroSkillReleaseEffectBone.GetListByReleaseId(dictModel.id);
                // Each bone entry whose effect resource exists creates one hit effect and one
                // sound. Entries without a resource skip their sound as well.
                foreach (var m in eList)
                {
                    var effectModel = DictDataManager.Instance.dictAnimationResource.GetModel(m.beHitEffectId);
                    if (effectModel == null)
                        continue;
                    ctrl.CreateHitEffect(m, srcCtrl, effectModel);
                    PlayHitAudio(m, ctrl, srcCtrl);
                }
            }
        }

        void PlayHitAudio(DictHeroSkillReleaseEffectBone.Model model, Battle.ViewActor ctrl, Battle.ViewActor srcCtrl)
        {
            var volumnRatio = 1.0f;
            if (!srcCtrl.isLocalPlayer)
            {
                volumnRatio = ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.OtherPlayerSkillVolumnFactor);
            }

            if (SceneManager.Instance.sceneType == SceneType.MMO)
            {
                // In MMO scenes a hit sound plays only when the local player is the attacker or
                // the target. Volume is scaled whenever the attacker is not local.
                if (ctrl.isLocalPlayer || srcCtrl.isLocalPlayer)
                {
                    GameAudioMgr.Inst.Play(model.soundId, volumnRatio);
                }
            }
            else
            {
                GameAudioMgr.Inst.Play(model.soundId, volumnRatio);
            }
        }

        public GameObject GetBlood(string name)
        {
            var profix_path = "Effect/" + name;

            // Up to four blood objects stay alive. Once four exist, each new call returns the
            // oldest one to the pool before spawning another; the fifth call, for example,
            // unspawns the first.
            if (m_bloods.Count < 4)
            {
                GameObject obj = GameObjectPoolManager.Instance.GetGameObjectDirect(profix_path, true);
                m_bloods.Enqueue(obj);
                return obj;
            }
            else
            {
                GameObject earliest_blood = m_bloods.Dequeue();
                GameObjectPoolManager.Instance.Unspawn(earliest_blood);

                GameObject obj = GameObjectPoolManager.Instance.GetGameObjectDirect(profix_path, true);
                m_bloods.Enqueue(obj);
                return obj;
            }
        }

        /// <summary>
        /// rolePlay播放技能
        /// </summary>
        private void OnPlaySkill(SceneEvent aMsg)
        {
            // Terrain effects pass through the same load, cap and visibility gates as hit effects
            // before they are created.
            Battle.SEvt_V2V_RolePlaySkill msg = aMsg as Battle.SEvt_V2V_RolePlaySkill;
            if (msg.viewActor == null)
            {
                return;
            }
            if (!msg.viewActor.IsCanLoadByModelShow())
            {
                return;
            }

            if (!SceneManager.Instance.m_battleView.m_ViewSkillManager.IsCanReleaseSkill(msg.viewActor, msg.skillId))
            {
                return;
            }
            if (!SceneManager.Instance.m_battleView.m_BattleEffectManager.IsCanShowEffect(msg.viewActor))
            {
                return;
            }
            SceneManager.Instance.m_battleView.m_BattleEffectManager.OnCreateTerrainEffects(msg.skillId, msg.viewActor);
        }
        public void Release ()
        {
            Destory ();
        }

        /// <summary>
        /// Unregisters the event handlers, removes the pending slowdown timers and drops all cast
        /// records.
        /// </summary>
        void Destory()
        {
            UnRegisterEffectEvents();

            foreach (var timeId in m_skillCameraSlowTimeList)
            {
                TimerFactory.GetInstance().Remove(timeId);
            }
            m_skillCameraSlowTimeList.Clear();

            viewSkillInfoDict.Clear();
        }
    }
}
