/*
 * Shows battle visual effects in response to scene events. The constructor registers handlers with
 * SceneEventManager and creates a hidden battle-tips object, and Release undoes all of it: it
 * unregisters the handlers, destroys spawned drops and word tips, cancels pending timers and
 * restores the camera and time scale. Drop events spawn gold or box objects under the actor's
 * anchor and keep them in a shared list. In MMO scenes, word tips and team-dead swords are limited
 * by wait and loaded counters checked against configured caps. Camera slow motion and the
 * ultra-skill black screen run on TimerFactory timers, and their ids are kept in fields so a
 * repeat event or Release can cancel them and run the end callbacks.
 */
using System.Collections.Generic;
using CysaVel;


using CysaVel.UI;
using Battle;
using CysaVel.PB;
using EZCameraShake;
using UnityEngine;

namespace CysaVel
{
    public class BattleEffectManager
    {
        /// <summary>
        /// Created by the constructor under the other-words anchor and kept inactive; the all-enemy
        /// and strong-enemy handlers only pass their calls to it.
        /// </summary>
        Battle.BattleTips m_battleTips = null;
        /// <summary>
        /// Timer id of the running slow motion, or -1 when none is running; OnCameraSlow ends an
        /// active one before starting another.
        /// </summary>
        int m_cameraSlowTimeId = -1; //相机慢动作(时间渐变)
        /// <summary>
        /// Every gold drop, box drop and return-anger object spawned here; Release calls Destroy on
        /// each and destroys its GameObject.
        /// </summary>
        List<Battle.DropBase> m_BattleDropList = new List<Battle.DropBase>();
        /// <summary>
        /// Word tips whose load finished while their actor was still set; Release destroys each
        /// one.
        /// </summary>
        List<Battle.WordsTip> m_WordsTip = new List<Battle.WordsTip>();

        /// <summary>
        /// Word tip loads that were requested and have not called back yet; raised in
        /// CreateWordsTipsPrefab and lowered, never below zero, in the load callback.
        /// </summary>
        private int m_wordsWaitLoadCount;
        /// <summary>
        /// Word tips loaded so far. Only the callback raises it, and only Release or the public
        /// property lowers it; IsCanCreateWords tests it against the MMO cap.
        /// </summary>
        private int m_curLoadWordsCount;

        /// <summary>
        /// Sword counters checked by IsCanCreateSword. TeamDead raises the wait count; the
        /// properties let other code change both, and Release resets them.
        /// </summary>
        private int m_swordWaitLoadCount;
        private int m_curLoadswordCount;

        /// <summary>
        /// Background page opened for the black screen; the fade-out callback fades it and the end
        /// callback closes it.
        /// </summary>
        private UIUltraSkillBgPage m_ultraBgPage = null;

        /// <summary>
        /// Stays null unless the current language is something other than _VN, which is the only
        /// case where the screen page is opened.
        /// </summary>
        private UIUltraSkillScreen m_screenPage = null;

        /// <summary>
        /// Camera state, height and axis rotation saved when a black screen begins, so
        /// UltraBlackFadeOutCall can restore them; an overlapping event does not overwrite them
        /// while the screen is black.
        /// </summary>
        private Battle.CameraState m_origCameraState;
        private float m_origCameraPositionZ;
        private Vector3 m_origCameraRotaion = Vector3.zero;

        /// <summary>
        /// True from the start of a black screen until UltraBlackEndCall runs.
        /// </summary>
        private bool m_ultraBlack = false;

        /// <summary>
        /// Ids of the pending fade-out and end timers, or -1 when nothing is pending; each callback
        /// resets its own id.
        /// </summary>
        private int m_ultraBlackFadeOutTimerId = -1;
        private int m_ultraBlackEndTimerId = -1;

        /// <summary>
        /// Skill id of the latest black-screen event; it is not reset when the screen ends.
        /// </summary>
        private int m_ultraSkillId = -1;


        
        /// <summary>
        /// Needs SceneManager.Instance.m_battleView to exist already, because the tips prefab is
        /// parented to its other-words anchor.
        /// </summary>
        public BattleEffectManager()
        {
            
            RegisterEffectEvents();
            
            GameObject tmp = AddCtrlChild("UI/Pages/BattleUI/BattleTips", SceneManager.Instance.m_battleView.WordTipMoveWordsOtherAnthor);
            m_battleTips = tmp.GetComponent<Battle.BattleTips>();
            tmp.SetActive(false);
            
        }

        /// <summary>
        /// Each Register here needs a matching UnRegister below; otherwise the handler keeps
        /// receiving events after Release.
        /// </summary>
        void RegisterEffectEvents()
        {
            SceneEventManager.Register(SceneEvent.Type.AllEnemyShowTips, OnAllEnemyEvt);
            SceneEventManager.Register(SceneEvent.Type.StrongEnemyTips, OnStrongEnemyEvt);
            SceneEventManager.Register(SceneEvent.Type.DropItem, OnDropItem);
            SceneEventManager.Register(SceneEvent.Type.GetDropItem, OnGetDropItem);
            SceneEventManager.Register(SceneEvent.Type.CameraSlow, OnCameraSlow);
            SceneEventManager.Register(SceneEvent.Type.WordsTips, OnWordsTips);
            SceneEventManager.Register(SceneEvent.Type.CreateAngerEffect, OnCreateAngerEffect);
            SceneEventManager.Register(SceneEvent.Type.SEvt_UltraSKillBlackScreen, OnUltraSkillBlackScreen);
        }
        void UnRegisterEffectEvents()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.AllEnemyShowTips, OnAllEnemyEvt);
            SceneEventManager.UnRegister(SceneEvent.Type.StrongEnemyTips, OnStrongEnemyEvt);
            SceneEventManager.UnRegister(SceneEvent.Type.DropItem, OnDropItem);
            SceneEventManager.UnRegister(SceneEvent.Type.GetDropItem, OnGetDropItem);
            SceneEventManager.UnRegister(SceneEvent.Type.CameraSlow, OnCameraSlow);
            SceneEventManager.UnRegister(SceneEvent.Type.WordsTips, OnWordsTips);
            SceneEventManager.UnRegister(SceneEvent.Type.CreateAngerEffect, OnCreateAngerEffect);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UltraSKillBlackScreen, OnUltraSkillBlackScreen);
        }

        public void OrderUpdate(double deltaTime)
        {
        }


        /// <summary>
        /// Order: drops and word tips are destroyed, the counters are zeroed, the pending
        /// black-screen timers are removed, and then slow motion is ended unconditionally before
        /// the events are unregistered.
        /// </summary>
        public void Release()
        {
            if (m_battleTips != null)
            {
                m_battleTips.Destroy();
            }
            foreach (Battle.DropBase tmpItem in m_BattleDropList)
            {
                if (null != tmpItem)
                {
                    tmpItem.Destroy();
                    GameObject.Destroy(tmpItem.gameObject);
                }
            }
            if (null != m_BattleDropList) m_BattleDropList.Clear();

            if (null != m_WordsTip && m_WordsTip.Count > 0)
            {
                for (int i = 0; i < m_WordsTip.Count; i++)
                {
                    Battle.WordsTip tmpItem = m_WordsTip[i];
                    if (tmpItem != null)
                    {
                        tmpItem.Destroy();
                    }
                }
                m_WordsTip.Clear();
            }
            m_wordsWaitLoadCount = 0;
            m_curLoadWordsCount = 0;
            m_swordWaitLoadCount = 0;
            m_curLoadswordCount = 0;

            // Timer ids are tested with > 0, so -1 means no timer is pending.
            if (m_ultraBlackFadeOutTimerId > 0)
            {
                TimerFactory.GetInstance().Remove(m_ultraBlackFadeOutTimerId);
                m_ultraBlackFadeOutTimerId = -1;
            }
            // Removing only the timer would leave the ultra-skill camera and pages in place, so
            // the end callback runs here right away.
            if (m_ultraBlackEndTimerId > 0)
            {
                TimerFactory.GetInstance().Remove(m_ultraBlackEndTimerId);
                UltraBlackEndCall();
            }

            // Runs even when no slow motion is active, so the time scale, motion blur and camera
            // shaker always return to normal.
            CameraSlowOverCall();
            Destory();
        }
        void Destory()
        {
            UnRegisterEffectEvents();
        }
        #region 生命周期
        /// <summary>
        /// Instantiates the prefab at res and parents it to parentGo.
        /// </summary>
        GameObject AddCtrlChild(string res, GameObject parentGo)
        {
            GameObject item = UITools.CreatObj(res);
            UITools.AddChild(item, parentGo);
            return item;
        }
        #endregion

        #region
        /// <summary>
        /// The local player's effects are always shown; other actors' effects are hidden only in
        /// CountryBattle when the IsNotShowBattleEffect setting is on.
        /// </summary>
        public bool IsCanShowEffect(Battle.ViewActor ctrl)
        {
            if (ctrl.isLocalPlayer)
            {
                return true;
            }
            else
            {
                if (SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle)
                {
                    if (BaseSetDataManager.Instance.IsNotShowBattleEffect)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        #endregion

        #region 全敌提示
        void OnAllEnemyEvt(SceneEvent aEvt)
        {
            m_battleTips.SetAllEnemyTipInfo();
        }

        void OnStrongEnemyEvt(SceneEvent aEvt)
        {
            m_battleTips.SetStrongEnemyTipInfo();
        }

        #endregion


        /// <summary>
        /// Drops are looked up in the current battle's DropDict by the actor's copy_enemy_id;
        /// nothing happens if the actor, the battle info or the dictionary is missing.
        /// </summary>
        void OnDropItem(SceneEvent aEvt)
        {
            Battle_DropItem evt = aEvt as Battle_DropItem;

            Battle.ViewActor _viewActor = SceneManager.Instance.m_battleView.GetSceneObjCtrl(evt.actorId);

            if (null != _viewActor && FubenManager.Instance.CurBattleInfo != null && FubenManager.Instance.CurBattleInfo.DropDict != null)
            {
                List<FubenDropItem> commonDrops = new List<FubenDropItem>();
                // An enemy with no entry keeps the new empty list, so DropShow spawns nothing for
                // it.
                if (FubenManager.Instance.CurBattleInfo.DropDict.ContainsKey(_viewActor.instHeroData.copy_enemy_id))
                {
                    commonDrops = FubenManager.Instance.CurBattleInfo.DropDict[_viewActor.instHeroData.copy_enemy_id];
                }
                DropShow(commonDrops, _viewActor);
            }
        }

        void DropShow(List<FubenDropItem> commonDrops, Battle.ViewActor _viewActor)
        {
            foreach (var item in commonDrops)
            {
                SetDropItme(item, _viewActor);
            }
        }

        /// <summary>
        /// Server boss drops are spawned at the view actor of the boss player's first hero, always
        /// as picked up by self; nothing happens if the boss guid is unknown.
        /// </summary>
        public void SceneBossDropShow(CysaVel.PB.SCSceneBossDropItem sceneBossDropItem)
        {
            List<Reward> rewardItems = new List<Reward>();
            Battle.Engine.EnginePlayer player = SceneManager.Instance.m_battleEngine.GetPlayerByGuid(sceneBossDropItem.bossGuid);
            if (player == null)
                return;
            ViewActor actor = SceneManager.Instance.m_battleView.GetSceneObjCtrl(player.heros[0].guid);
            foreach (CysaVel.PB.SelectedItem item in sceneBossDropItem.dropItems)
            {
                Item tmpI = new Item(item.classId, item.objId, item.number);
                rewardItems.Add(new Reward(item.classId, item.objId, item.number));
                // An isEmailSend of 0 becomes true and any other value becomes false.
                SetDropItme(tmpI, actor, true, sceneBossDropItem.isEmailSend == 0 ? true : false);
            }
        }

        /// <summary>
        /// Same flow as SceneBossDropShow, except that the message's isSelf decides whether the
        /// drop counts as picked up by the local side.
        /// </summary>
        public void SceneDropShow(CysaVel.PB.SCSceneDropItem sceneDropItem)
        {
            List<Reward> rewardItems = new List<Reward>();
            Battle.Engine.EnginePlayer player = SceneManager.Instance.m_battleEngine.GetPlayerByGuid(sceneDropItem.guid);
            if (player == null)
                return;
            ViewActor actor = SceneManager.Instance.m_battleView.GetSceneObjCtrl(player.heros[0].guid);
            foreach (CysaVel.PB.SelectedItem item in sceneDropItem.dropItems)
            {
                Item tmpI = new Item(item.classId, item.objId, item.number);
                rewardItems.Add(new Reward(item.classId, item.objId, item.number));
                SetDropItme(tmpI, actor, sceneDropItem.isSelf, sceneDropItem.isEmailSend == 0 ? true : false);
            }
        }


        /// <summary>
        /// ClassId 0 makes a gold drop and ClassId 2 makes a box drop; any other class spawns
        /// nothing. Init runs before parenting, and each object is added to m_BattleDropList so
        /// Release can destroy it.
        /// </summary>
        void SetDropItme(Item item, Battle.ViewActor actor, bool isSelfGetDrop = true, bool isEmailSend = false) { 
            if (item.ClassId == 0)//金币直接发奖
            {
                Battle.GoldDrop goldDrop = new GameObject("jinbiDropObj").AddComponent<Battle.GoldDrop>();
                Battle.ViewTools.SetViewObjLayer(goldDrop.gameObject, "Battle", true);
                goldDrop.Init(item, actor, isSelfGetDrop, isEmailSend);
                goldDrop.transform.parent = actor.manager.noneMountObjAnchor.transform;
                // World position is set to zero, while rotation and scale are set locally under
                // the anchor.
                goldDrop.transform.position = Vector3.zero;
                goldDrop.transform.localEulerAngles = Vector3.zero;
                goldDrop.transform.localScale = Vector3.one;
                m_BattleDropList.Add(goldDrop);
            }
            else if (item.ClassId == 2)//宝箱道具
            {
                Battle.BoxDrop boxDrop = new GameObject("cubeDropObj").AddComponent<Battle.BoxDrop>();
                Battle.ViewTools.SetViewObjLayer(boxDrop.gameObject, "Battle", true);
                boxDrop.Init(item, actor, isSelfGetDrop, isEmailSend);
                boxDrop.transform.parent = actor.manager.noneMountObjAnchor.transform;
                boxDrop.transform.position = Vector3.zero;
                boxDrop.transform.localEulerAngles = Vector3.zero;
                boxDrop.transform.localScale = Vector3.one;
                m_BattleDropList.Add(boxDrop);
            }

        }

        /// <summary>
        /// Passes the pick-up event to the drop-item page, if BoxManager has one open.
        /// </summary>
        void OnGetDropItem(SceneEvent aEvt)
        {
            Battle_GetDropItem evwt = aEvt as Battle_GetDropItem;
            DropItemPage _dropItem = BoxManager.intance.GetDropItemPage();
            if (null != _dropItem)
            {
                _dropItem.SetDropItemInfo(evwt);
            }
        }

        /// <summary>
        /// Plays the level-up effect only when the battle view has its pending level-up flag set
        /// and the battle type is MMO.
        /// </summary>
        public void CheckActorUpLevelEffect()
        {
            CheckUpLevelEvt();
        }

        private void CheckUpLevelEvt()
        {
            if (SceneManager.Instance.m_battleView.isHaveUpLevelEvt && SceneManager.Instance.battleType == DictBattleTypeEnum.MMO)
            {
                PlayerLevelEffect();
            }
        }

        void PlayerLevelEffect()
        {
            // The flag is cleared first, so each time it is set the effect plays once.
            SceneManager.Instance.m_battleView.isHaveUpLevelEvt = false;
            DictCommonEffect.Model effectModel = DictDataManager.Instance.dictCommonEffect.GetModel((int)DictCommonEffectEnum.PlayerLevelUp);
            string path = effectModel.resValue;
            GameObject go = GameObjectPoolManager.Instance.GetGameObjectDirect(path);
            Battle.ViewTools.SetViewObjLayer(go, "Battle", true);
            go.transform.parent = SceneManager.Instance.m_battleView.PlayerObjCtrl.transform;
            go.transform.localPosition = new Vector3(0, 0, 0);
            go.transform.localEulerAngles = Vector3.zero;
            go.transform.localScale = Vector3.one;

            // The effect returns to the pool with the argument 10, after being attached at the
            // player's local origin.
            GameObjectPoolManager.Instance.Unspawn(go, 10);
        }


        #region 相机慢动作

        /// <summary>
        /// A slow motion already running is ended first, so that its timer cannot restore the time
        /// scale partway through the new one.
        /// </summary>
        void OnCameraSlow(SceneEvent evt)
        {

            if (m_cameraSlowTimeId != -1)
            {
                CameraSlowOverCall();
            }

            // The time scale stays at 0.2 until the timer calls CameraSlowOverCall after
            // continueTime.
            SceneManager.Instance.SetTimeScale(0.2f);
            Camera_Slow tmp = evt as Camera_Slow;
            m_cameraSlowTimeId = TimerFactory.GetInstance().CreateAndStart(tmp.continueTime, CameraSlowOverCall, false, false);
            SceneCameraMgr.Instance.OnMotionBlur(true, tmp.slowVal);
            CameraShaker.Instance.enabled = false;
        }

        /// <summary>
        /// Undoes every step of OnCameraSlow. The string parameter fits the timer callback
        /// signature and is not read.
        /// </summary>
        void CameraSlowOverCall(string a = "")
        {
            TimerFactory.GetInstance().Stop(m_cameraSlowTimeId);
            TimerFactory.GetInstance().Remove(m_cameraSlowTimeId);
            m_cameraSlowTimeId = -1;
            SceneManager.Instance.ResumeTimeScale();
            SceneCameraMgr.Instance.OnMotionBlur(false);
            CameraShaker.Instance.enabled = true;
        }
        #endregion

        #region 台词
        public int curLoadWordsCount
        {
            get { return m_curLoadWordsCount; }
            set { m_curLoadWordsCount = value; }
        }

        /// <summary>
        /// The battle-type interface can veto the tip. In the callback the loaded count rises and
        /// the wait count falls; the tip is shown and kept only if the event actor is still set,
        /// otherwise it is destroyed.
        /// </summary>
        void OnWordsTips(SceneEvent _evt)
        {
            WordsTips _tip = _evt as WordsTips;
            if (!SceneManager.Instance.m_battleView.viewBattleTypeInterface.IsShowWordsTips(_tip))
            {
                return;
            }
            CreateWordsTipsPrefab(_tip.actor, (obj) =>
            {
                m_curLoadWordsCount++;
                if (m_wordsWaitLoadCount > 0)
                {
                    m_wordsWaitLoadCount--;
                }
                WordsTip wordsTip = obj as WordsTip;
                if (null != wordsTip)
                {
                    if (null != _tip.actor)
                    {
                        wordsTip.ShowPicWord(_tip);
                        m_WordsTip.Add(wordsTip);
                    }
                    else
                    {
                        wordsTip.Destroy();
                    }
                }
            });
        }

        /// <summary>
        /// The prefab path is read before the cap check, and the wait count is raised before the
        /// async load. If the load yields no GameObject, the error is logged and finCB is not
        /// called, so the wait count is not lowered.
        /// </summary>
        void CreateWordsTipsPrefab(Battle.ViewActor actor, Void_Object finCB)
        {
            string _path = string.Empty;
            DictCommonEffect.Model _WordsTipsModel = DictDataManager.Instance.dictCommonEffect.GetModel((int)DictCommonEffectEnum.WordTip);
            _path = _WordsTipsModel.resValue;

            if (!IsCanCreateWords())
            {
                return;
            }
            m_wordsWaitLoadCount++;

            GameObjectPoolManager.Instance.GetGameObjectAsync(_path, (obj) =>
            {
                GameObject wordstips = obj as GameObject;
                if (null == wordstips)
                {
                    LogFact.Inst().LogError("Load WordsTips Prefab Failed! path:" + _path);
                    return;
                }
                Battle.ViewTools.SetViewObjLayer(wordstips, "UI", true);
                // An attacking player actor is parented under the player anchor; every other actor
                // goes under the enemy anchor.
                if (actor.isPlayer && actor.IsAttacker)
                {
                    if (null != SceneManager.Instance.m_battleView.WordTipMoveWordsPlayerAnthor)
                    {
                        wordstips.transform.SetParent(SceneManager.Instance.m_battleView.WordTipMoveWordsPlayerAnthor.transform);
                    }

                }
                else
                {
                    if (null != SceneManager.Instance.m_battleView.WordTipMoveWordsPlayerAnthor)
                    {
                        wordstips.transform.SetParent(SceneManager.Instance.m_battleView.WordTipMoveWordsEnemyAnthor.transform);
                    }
                }
                wordstips.transform.localPosition = Vector3.one;
                wordstips.transform.eulerAngles = Vector3.zero;
                wordstips.transform.localScale = Vector3.one;
                Battle.WordsTip tip = wordstips.GetComponent<Battle.WordsTip>();
                if (finCB != null)
                    finCB(tip);
            });
        }

        /// <summary>
        /// In MMO scenes, creation is refused only when a counter exceeds the cap. For example,
        /// with a cap of 5, a wait count of 5 and a loaded count of 3 still pass, while a wait
        /// count of 6 fails. Other scene types have no limit.
        /// </summary>
        bool IsCanCreateWords()
        {
            if (SceneManager.Instance.sceneType == SceneType.MMO)
            {
                int maxCount = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.MmoBattleWordsCount);
                if (m_wordsWaitLoadCount > maxCount || m_curLoadWordsCount > maxCount)
                {
                    return false;
                }
                return true;
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region 剑
        public int swordWaitLoadCount
        {
            get { return m_swordWaitLoadCount; }
            set { m_swordWaitLoadCount = value; }
        }
        public int curLoadswordCount
        {
            get { return m_curLoadswordCount; }
            set { m_curLoadswordCount = value; }
        }
        /// <summary>
        /// Does nothing once the sword cap is exceeded. Otherwise it removes the actor's current
        /// sword effect, hides the actor and switches it to dead, and raises the wait count before
        /// loading the team-dead sword effect.
        /// </summary>
        public void TeamDead(Battle.ViewActor actor)
        {
            if (!IsCanCreateSword())
            {
                return;
            }

            actor.UnloadSwordEffect();
            actor.Hide();
            actor.OnSwitchDead();


            swordWaitLoadCount += 1;
            actor.LoadTeamDeadSwordEffect();

        }

        /// <summary>
        /// Same rule as IsCanCreateWords, using the sword counters and the MmoBattleSwordount cap.
        /// </summary>
        bool IsCanCreateSword()
        {
            if (SceneManager.Instance.sceneType == SceneType.MMO)
            {
                int maxCount = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.MmoBattleSwordount);
                if (m_swordWaitLoadCount > maxCount || m_curLoadswordCount > maxCount)
                {
                    return false;
                }
                return true;
            }
            else
            {
                return true;
            }
        }



        #endregion

        #region 返还能量
        /// <summary>
        /// Finds the actor by the event's id and spawns the return-anger object on it.
        /// </summary>
        void OnCreateAngerEffect(SceneEvent _evt)
        {
            DeadCreateAngerEffect tmpEvt = _evt as DeadCreateAngerEffect;
            Battle.ViewActor _viewActor = SceneManager.Instance.m_battleView.GetSceneObjCtrl(tmpEvt.actorId);
            CreateAngerEffect(_viewActor);
        }

        private void CreateAngerEffect(Battle.ViewActor _viewActor)
        {
            // Kept in m_BattleDropList so Release destroys it along with the drops.
            Battle.DeadReturnAnger anger = new GameObject("ReturnAngerObj").AddComponent<Battle.DeadReturnAnger>();
            Battle.ViewTools.SetViewObjLayer(anger.gameObject, "Battle", true);
            anger.Init(_viewActor);
            anger.transform.parent = _viewActor.manager.noneMountObjAnchor.transform;
            anger.transform.position = Vector3.zero;
            anger.transform.localEulerAngles = Vector3.zero;
            anger.transform.localScale = Vector3.one;
            m_BattleDropList.Add(anger);
        }

        /// <summary>
        /// Each release row for the skill gets a timer after releasetime plus the skill's
        /// beforceTime, in seconds converted to ms. For example, 0.5 and 0.3 give 800 ms. A missing
        /// skill model is logged and adds no delay.
        /// </summary>
        public void OnCreateTerrainEffects(int skillId, Battle.ViewActor viewActor)
        {
            List<DictHeroSkillRelease.Model> modelList = DictDataManager.Instance.dictHeroSkillRelease.GetDataBySkillId(skillId, "terrainEffectId");
            for (int i = 0; i < modelList.Count; i++)
            {
                double delay = 0;
                DictHeroSkill.Model skillModel = DictDataManager.Instance.dictHeroSkill.GetModel(skillId);
                if (skillModel == null)
                {
                    CysaVel.LogFact.Inst().LogError("OnPlaySkill() DictHeroSkill Not Find Model:" + skillId);
                }
                else
                {
                    delay = skillModel.beforceTime;
                }



                // The callback receives the user data string and splits it back into id, distance
                // and angle.
                int _timerId = TimerFactory.GetInstance().CreateAndStart((int)((modelList[i].releasetime + delay) * 1000), (a) =>
                {
                    if (null == viewActor)
                    {
                        return;
                    }
                    string[] parts = a.Split(';');
                    int terrainEffectId = int.Parse(parts[0]);
                    float effectRangeOffsetDistance = float.Parse(parts[1]);
                    float effectRangeOffsetAngle = float.Parse(parts[2]);
                    AddTerrainEffect(terrainEffectId, effectRangeOffsetDistance, effectRangeOffsetAngle, viewActor);
                }, false, true);
                // Packed as "id;distance;angle" and attached to the timer just after it starts.
                string userData = modelList[i].terrainEffectId + ";" + modelList[i].effectRangeOffsetDistance + ";" + modelList[i].effectRangeOffsetAngle;
                TimerFactory.GetInstance().SetUserData(_timerId, userData);
            }


        }

        /// <summary>
        /// Ids of 0 or below are ignored and unknown ids log a warning. The caster's facing is
        /// turned by angle around Y, and the effect is placed distance along it. For example, a
        /// caster at the origin facing +Z with angle 90 and distance 2 places the effect at
        /// (2,0,0), facing +X.
        /// </summary>
        private void AddTerrainEffect(int terrainEffectId, float effectRangeOffsetDistance, float effectRangeOffsetAngle, Battle.ViewActor srcActor)
        {
            if (terrainEffectId <= 0)
            {
                return;
            }
            DictAnimationResource.Model ani = DictDataManager.Instance.dictAnimationResource.GetModel(terrainEffectId);
            if (ani == null)
            {
                LogFact.Inst().LogWarning("error! find invalid id=" + terrainEffectId + " when search table AnimationResource!");
                return;
            }
            Vector3 casterPos = srcActor.transform.position;
            Quaternion casterRot = srcActor.transform.rotation;
            float distance = (float)effectRangeOffsetDistance;
            float angle = (float)effectRangeOffsetAngle;
            Quaternion offsetRot = casterRot * Quaternion.Euler(0, angle, 0);
            Vector3 offsetPos = casterPos + offsetRot * Vector3.forward * distance;
            AddEffect(srcActor, terrainEffectId, offsetPos, offsetRot, (float)ani.duration);

        }

        /// <summary>
        /// Returns the url from the animation resource table, or an empty string for an unknown id.
        /// </summary>
        private string GetEffectName(int effectId)
        {
            string path = string.Empty;
            DictAnimationResource.Model model = DictDataManager.Instance.dictAnimationResource.GetModel(effectId);
            if (model != null)
            {
                path = model.url;
            }
            return path;
        }
        /// <summary>
        /// A duration below float.Epsilon, meaning zero or negative, becomes 10. The effect loads
        /// from "Effect/" plus the table url and is parented to the battle view's anchor.
        /// </summary>
        private void AddEffect(Battle.ViewActor actor, int terrainEffectId, Vector3 targetPos, Quaternion targetRot, float duration = 10)
        {
            if (float.Epsilon > duration)
            {
                duration = 10;
            }
            string path = string.Empty;
            string name = GetEffectName(terrainEffectId);
            path = "Effect/" + name;
            GameObject go = GameObjectPoolManager.Instance.GetGameObjectDirect(path);
            if (null == go)
            {
                return;
            }
            Battle.ViewTools.SetViewObjLayer(go, "Battle", true);
            go.transform.parent = SceneManager.Instance.m_battleView.noneMountObjAnchor.transform;
            go.transform.position = targetPos;
            go.transform.rotation = targetRot;
            go.transform.localScale = Vector3.one;
            // Turning the object off and on again makes a reused pooled object go through
            // OnDisable and OnEnable.
            go.SetActive(false);
            go.SetActive(true);
            ViewEffectBase eff = go.GetComponent<ViewEffectBase>();
            if (eff == null)
            {
                eff = go.AddComponent<ViewEffectBase>();
            }
            // A ViewEffectBase is added if the prefab lacks one, then initialised with the
            // duration and stored in the actor's EffectList.
            eff.Init(duration);
            actor.EffectList.Add(eff);
        }
        #endregion

        public bool UltraBlack
        {
            get { return m_ultraBlack; }
        }

        public int UltraSkillId
        {
            get
            {
                return m_ultraSkillId;
            }
        }

        /// <summary>
        /// Runs only when the battle-type interface allows ultra skills and the current page is the
        /// home, battle or exp battle page.
        /// </summary>
        public void OnUltraSkillBlackScreen(SceneEvent evt)
        {
            if (!SceneManager.Instance.m_battleView.viewBattleTypeInterface.IsUltraSkill())
            {
                return;
            }

            if (!(UIPageManager.Instance.CurPage is UIHomePage) && !(UIPageManager.Instance.CurPage is UIBattlePage) && !(UIPageManager.Instance.CurPage is UIExpBattlePage))
            {
                return;
            }
            SEvt_UltraSkillBlackScreen sEvt_UltraSkillBlackScreen = evt as SEvt_UltraSkillBlackScreen;

            m_ultraSkillId = sEvt_UltraSkillBlackScreen.skillId;

            if (!m_ultraBlack)
            {
                m_origCameraState = SceneCameraMgr.Instance.sceneCamera.camerBase.GetCurrentStateType();
                m_origCameraPositionZ = SceneCameraMgr.Instance.sceneCamera.normalCameraPositionZ;
                m_origCameraRotaion = SceneCameraMgr.Instance.sceneCamera.targetAxis.localEulerAngles;
            }

            // The old timers are removed and their callbacks run at once, which closes the
            // previous pages before the new ones open.
            if (m_ultraBlack)
            {
                //现在是黑屏，调用结束方法用来清除计时器
                LogFact.Inst().LogWarning("STill Black !!!");
                if (m_ultraBlackFadeOutTimerId > 0)
                {
                    TimerFactory.GetInstance().Remove(m_ultraBlackFadeOutTimerId);
                    UltraBlackFadeOutCall();
                }
                if (m_ultraBlackEndTimerId > 0)
                {
                    TimerFactory.GetInstance().Remove(m_ultraBlackEndTimerId);
                    UltraBlackEndCall();
                }
            }


            // Set after the branch above because UltraBlackEndCall clears it.
            m_ultraBlack = true;

            SceneCameraMgr.Instance.sceneCamera.camerBase.SwitchState(Battle.CameraState.MmoUltraSkill);

            UIManager.Instance.UltraBgCamera.gameObject.SetActive(true);
            UIManager.Instance.UltraBgCamera.enabled = true;

            // The page hidden here is shown again by UltraBlackEndCall.
            UIPageManager.Instance.HideOpenningPage();
            UIUltraSkillBgPage ultraBgPage = UIPageManager.Instance.OpenPage("UltraSkill/UIUltraSkillBgPage") as UIUltraSkillBgPage;
            ultraBgPage.SetSkillBg(m_ultraSkillId);

            UITools.SetLayer(ultraBgPage.gameObject, "UIUltraBg", true);
            m_ultraBgPage = ultraBgPage;


            if (!Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN))
            {
                m_screenPage = UIPageManager.Instance.OpenPage("UltraSkill/UIUltraSkillScreen", "skillId=" + m_ultraSkillId) as UIUltraSkillScreen;
                m_screenPage.CreateEffect();
            }

            SceneManager.Instance.m_battleView.viewBattleTypeInterface.SwitchUltraSkillCamera(true);
            // Fade-out is scheduled 310 ms before the skill ends, and the end 10 ms before; a
            // skillTime of 2 gives 1690 ms and 1990 ms.
            m_ultraBlackFadeOutTimerId = TimerFactory.GetInstance().CreateAndStart((int)(sEvt_UltraSkillBlackScreen.skillTime * 1000 - 310), (a) =>
            {
                UltraBlackFadeOutCall();
            }, false, true);

            m_ultraBlackEndTimerId = TimerFactory.GetInstance().CreateAndStart((int)(sEvt_UltraSkillBlackScreen.skillTime * 1000 - 10), (a) =>
            {
                UltraBlackEndCall();
            }, false, true);
        }

        /// <summary>
        /// Restores the saved camera state and aims the camera at the player with the saved
        /// rotation and height. The background page only starts to fade here; it closes in
        /// UltraBlackEndCall.
        /// </summary>
        private void UltraBlackFadeOutCall()
        {
            m_ultraBlackFadeOutTimerId = -1;

            SceneCameraMgr.Instance.sceneCamera.camerBase.SwitchState(m_origCameraState);

            SceneCameraMgr.Instance.sceneCamera.BattleTargetPos(SceneManager.Instance.m_battleView.PlayerObjCtrl.transform.position, m_origCameraRotaion, m_origCameraPositionZ, false);
            if (m_ultraBgPage != null)
            {
                m_ultraBgPage.FadeBeforeClose();
            }
        }

        /// <summary>
        /// Reverses the black-screen setup: it hides the background camera, switches the interface
        /// camera back, closes and clears both pages, shows the opening page again and clears the
        /// black flag.
        /// </summary>
        private void UltraBlackEndCall()
        {
            m_ultraBlackEndTimerId = -1;

            UIManager.Instance.UltraBgCamera.gameObject.SetActive(false);


            SceneManager.Instance.m_battleView.viewBattleTypeInterface.SwitchUltraSkillCamera(false);

            if (m_screenPage != null)
            {
                m_screenPage.Close();
                m_screenPage = null;
            }

            if (m_ultraBgPage != null)
            {
                m_ultraBgPage.Close();
                m_ultraBgPage = null;
            }

            UIPageManager.Instance.ShowOpenningPage();

            m_ultraBlack = false;
        }
    }
}
