/*
 * Presents one battle unit on screen for an engine-side EngineHero. Init caches the transform and
 * builds the unit's sub-modules: model, ride, minimap, UI, sign circle, physics, early-warning
 * effect and AI. The lifecycle methods (Ready, Show, Hide, Clear, Destroy and the two per-frame
 * updates) then call into those modules, each in its own fixed order. Combat events arrive through
 * the OnSwitch* and buff hook methods, which ignore dead actors, switch the AI state machine, and
 * clear skill effects wherever a hit interrupts a cast. Skill, hit, transfer, sword and buff
 * effects are tracked in lists, async loaders and timer ids so that death, hiding and destruction
 * can release them. Init must run before almost anything else, because most members read
 * instHeroData, manager or the modules it creates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Battle.Engine;
using CysaVel;
using UnityEngine;
using CysaVel.UI;

namespace Battle
{
    public class ViewActor : MonoBehaviour
    {
        /// <summary>
        /// Passed as user data through the async load of one skill effect, so that
        /// LoadSkillEffectDone knows which animation resource, effect id and skill start offset the
        /// loaded object belongs to.
        /// </summary>
        public class skillEffectData{
            public DictAnimationResource.Model aniModel;
            public int skillEffectId;
            public double startSkillTime;
        }
        /// <summary>
        /// Id of the skill most recently started by OnPlaySkill, and -1 until then. Delayed skill
        /// effects read this field when their timer fires, not the id they were scheduled with.
        /// </summary>
        private int m_skillId = -1;
        /// <summary>
        /// Engine hero this view mirrors. Only Init assigns it (the setter is private), and nearly
        /// every query property and handler dereferences it.
        /// </summary>
        public EngineHero instHeroData
        {
            get;
            private set;
        }

        public AIBase actorAI;

        public ModelBase actorModel;

        public MiniMapBase actorMiniMap;

        public RideBase actorRide;

        public UIBase actorUI;

        public SginLightCircleBase actorSgin;

        public PhysicsBase actorPhysics;

        public EarlyEffectBase earlyEffect;

        public ViewManager manager;
        public Vector3 relativePos;
        public Void_Void onHpChanged;
        public FloatProtectManager FloatProtectManger
        {
            get
            {
                return floatProtectManger;
            }
        }
        /// <summary>
        /// Created once in Init, ticked each frame by OrderUpdate while aiActive is set, and
        /// released in UnLoadHero. The float, fly, knock-down and down handlers ask it whether the
        /// hit state may be entered.
        /// </summary>
        private FloatProtectManager floatProtectManger;
        /// <summary>
        /// Skill effect components attached by SetSkillEffect. UnloadSkillEffect destroys them and
        /// empties the list. Init allocates it, and the public setter can replace it.
        /// </summary>
        private List<ViewEffectBase> m_effectList = null;
        public List<ViewEffectBase> EffectList
        {
            get
            {
                return m_effectList;
            }
            set
            {
                m_effectList = value;
            }
        }
        /// <summary>
        /// Pooled object. UnloadFloatProtectEffect hands it back to GameObjectPoolManager and then
        /// drops the reference.
        /// </summary>
        private GameObject m_floatProtectEffectObj = null;
        public GameObject floatProtectEffectObj
        {
            get
            {
                return m_floatProtectEffectObj;
            }
            set
            {
                m_floatProtectEffectObj = value;
            }
        }



        /// <summary>
        /// Allocated empty by Init. StopSkillAudio passes the whole list to GameAudioMgr and leaves
        /// it as it is.
        /// </summary>
        private List<int> m_skillAudioId = null;
        public List<int> skillAudioId
        {
            get
            {
                return m_skillAudioId;
            }
            set
            {
                m_skillAudioId = value;
            }
        }
        /// <summary>
        /// Update gates: OrderUpdate reads aiActive, rideActive, signActive and modelActive, and
        /// OrderPreUpdate reads uiActive. Clear sets all five to false, while Ready turns back on
        /// only uiActive and aiActive.
        /// </summary>
        public bool uiActive;
        public bool signActive;
        public bool aiActive;
        public bool rideActive;
        public bool modelActive;

        public double moveTimer = 0;
        
        private Vector2 m_moveDir;
        public Vector2 moveDir
        {
            get
            {
                return m_moveDir;
            }
            set
            {
                m_moveDir = value;
            }
        }

        private BattleOneCastEventData m_BattleOneCastData = null;
        public BattleOneCastEventData battleOnCastData
        {
            get
            {
                return m_BattleOneCastData;
            }
            set
            {
                m_BattleOneCastData = value;
            }
        }

        private FloatBreakEventData m_attackStateEventData = null;
        public FloatBreakEventData attackStateEventData
        {
            get
            {
                return m_attackStateEventData;
            }
            set
            {
                m_attackStateEventData = value;
            }
        }

        private DeadExportData m_deadExportData = null;
        public DeadExportData deadExportData
        {
            get
            {
                return m_deadExportData;
            }
            set
            {
                m_deadExportData = value;
            }
        }

        public int skillId
        {
            get
            {
                return m_skillId;
            }
            set
            {
                m_skillId = value;
            }
        }
        private bool m_isDead;
        public bool IsDead
        {
            get
            {
                return m_isDead;
            }
            set
            {
                m_isDead = value;
            }
        }

        /// <summary>
        /// Requested visibility. Show and Hide write it, CheckLoadModelDone reapplies it once
        /// loading ends, and IsCanLoadByModelShow uses it to allow skill effects.
        /// </summary>
        private bool m_isShow = false;
        public bool IsShow
        {
            get
            {
                return m_isShow;
            }
            set
            {
                m_isShow = value;
            }
        }
        
        /// <summary>
        /// Set while a cloaking buff is applied. It lets IsCanLoadByModelShow keep allowing skill
        /// effects even though the cloaking hook has hidden the actor.
        /// </summary>
        private bool m_isCloakingBuff = false;
        public bool IsCloakingBuff
        {
            get
            {
                return m_isCloakingBuff;
            }
            set
            {
                m_isCloakingBuff = value;
            }
        }


        /// <summary>
        /// True from the moment LoadSwordEffectDone attaches the sword effect until
        /// UnloadSwordEffect runs.
        /// </summary>
        private bool m_isTeamDeadToSword = false;
        public bool IsTeamDeadToSword
        {
            get
            {
                return m_isTeamDeadToSword;
            }
            set
            {
                m_isTeamDeadToSword = value;
            }
        }

        /// <summary>
        /// Set by OnSwitchExchangeTeamOut for a living actor, and reset to false by Ready.
        /// </summary>
        private bool m_isExchangeTeam = false;
        public bool IsExchangeTeam
        {
            get
            {
                return m_isExchangeTeam;
            }
            set
            {
                m_isExchangeTeam = value;
            }
        }


        private bool m_isResult = false;
        public bool IsResult
        {
            get
            {
                return m_isResult;
            }
            set
            {
                m_isResult = value;
            }
        }

        private bool m_isCreateAccountFristEnter = false;
        public bool IsCreateAccountFristEnter
        {
            get
            {
                return m_isCreateAccountFristEnter;
            }
            set
            {
                m_isCreateAccountFristEnter = value;
            }
        }

        private bool m_isPlaybackMoveActive = false;
        public bool IsPlaybackMoveActive
        {
            get
            {
                return m_isPlaybackMoveActive;
            }
            set
            {
                m_isPlaybackMoveActive = value;
            }
        }

        private PlayAnimOnIdle m_playAnimOnIdle;
        public PlayAnimOnIdle playAnimOnIdle
        {
            get
            {
                return m_playAnimOnIdle;
            }
            set
            {
                m_playAnimOnIdle = value;
            }
        }

        /// <summary>
        /// Request consumed by the PLAY_ANIM state: a clip name, play once or loop, and a speed
        /// defaulting to 1. OnSwitchGuard, the stun hook and PlayHeroTaginAni each fill one in and
        /// store it in playAnimOnIdle before switching the AI to PLAY_ANIM.
        /// </summary>
        public class PlayAnimOnIdle
        {
            public string aniName = string.Empty;
            public WrapMode wrapMode;
            public float speed = 1;

            public enum WrapMode
            {
                Once,//只播1遍
                Loop//循环
            }
        }

        /// <summary>
        /// Written by the hit handlers. It is true when the new hit finds the actor already in that
        /// same hit state, or in UPBOBY_BEFORE or UPBOBY_AFTER, and false otherwise. For
        /// OnSwitchDown only DOWN counts.
        /// </summary>
        private bool isCommonHit = false;
        public bool IsCommonHit
        {
            get
            {
                return isCommonHit;
            }
            set
            {
                isCommonHit = value;
            }
        }

        private bool m_isInvicibleDead;
        public bool IsInvicibleDead
        {
            get
            {
                return m_isInvicibleDead;
            }
            set
            {
                m_isInvicibleDead = value;
            }
        }

        /// <summary>
        /// Set by LoadViewModel when the view model manager refuses a full model for an actor not
        /// yet in its model list, so only the model part is loaded.
        /// </summary>
        private bool m_isSimpleModel = false;
        public bool IsSimpleModel
        {
            get
            {
                return m_isSimpleModel;
            }
            set
            {
                m_isSimpleModel = value;
            }
        }

        /// <summary>
        /// True from UnLoadHero until Init or Ready resets it. UnLoadViewModel destroys the
        /// GameObject only while it is set, and ToggleRealShadowShow skips actors that have it set.
        /// </summary>
        private bool m_isDestroy = false;
        public bool IsDestroy
        {
            get
            {
                return m_isDestroy;
            }
        }

        /// <summary>
        /// Cached by Init. The position, rotation and scale properties below dereference it, so
        /// they need Init to have run.
        /// </summary>
        private Transform mTrans;
        public Transform Trans
        {
            get
            {
                return mTrans;
            }
        }

        public Vector3 position
        {
            get{return mTrans.position;}
            set{mTrans.position = value;}
        }

        public Vector3 LocalPosition
        {
            get{return mTrans.localPosition;}
            set{mTrans.localPosition = value;}
        }

        public Vector3 LocalScale
        {
            get{return mTrans.localScale;}
            set{mTrans.localScale = value;}
        }

        public Vector3 Forward
        {
            get{return mTrans.forward;}
            set{mTrans.forward = value;}
        }

        public Quaternion LocalRotation
        {
            get{return mTrans.localRotation;}
            set{mTrans.localRotation = value;}
        }

        public bool isNpc
        {
            get
            {
                return instHeroData.objType == ObjType.NPC;
            }
        }

        /// <summary>
        /// Outside PVE scenes this is always false. In PVE it is true for a MONSTER whose
        /// copyEnemyData enemy_type equals CopyBoss, and a missing copyEnemyData gives false.
        /// </summary>
        public bool isBoss
        {
            get
            {
                if (SceneManager.Instance.sceneType == SceneType.PVE)
                {
                    if (instHeroData.copyEnemyData != null)
                        return instHeroData.objType == ObjType.MONSTER && instHeroData.copyEnemyData.enemy_type==(int)CopyEnemySubType.CopyBoss;
                    else
                        return false;
                    
                }
                return false;
            }
        }

        /// <summary>
        /// Same test as isBoss but against the Monster subtype, so for a given enemy_type at most
        /// one of the two is true.
        /// </summary>
        public bool isMonster
        {
            get
            {
                if (SceneManager.Instance.sceneType == SceneType.PVE)
                {
                    if (instHeroData.copyEnemyData != null)
                        return instHeroData.objType == ObjType.MONSTER && instHeroData.copyEnemyData.enemy_type==(int)CopyEnemySubType.Monster;
                    else
                        return false;
                }
                return false;
            }
        }

        public bool isPlayer
        {
            get
            {
                return instHeroData.objType == ObjType.PLAYER;
            }
        }

        /// <summary>
        /// Compares the hero guid with manager.MainHeroGUID, so it needs the manager set by Init.
        /// isRemotePlayer below is its complement among players, and both are false for
        /// non-players.
        /// </summary>
        public bool isLocalPlayer
        {
            get
            {
                return instHeroData.objType == ObjType.PLAYER && manager.MainHeroGUID == instHeroData.guid;
            }
        }

        public bool isRemotePlayer
        {
            get
            {
                return instHeroData.objType == ObjType.PLAYER && manager.MainHeroGUID != instHeroData.guid;
            }
        }

        //   关卡NPC使用
        public bool isFriendArmy
        {
            // True only for a MONSTER whose CopyEnemy row has friend_type 1. Non-monsters give
            // false. A monster whose copy_enemy_id has no row logs a warning and gives false.
            get
            {
                bool v = this.instHeroData.objType == ObjType.MONSTER;
                if (v)
                {
                    DictCopyEnemyManager.Model copyEnemyModle = DictCopyEnemyManager.Instance.GetModel(this.instHeroData.copy_enemy_id);
                    if (copyEnemyModle == null)
                    {
                        LogFact.Inst().LogWarning("error! can not find copy_enemy_id=" + this.instHeroData.copy_enemy_id + "in CopyEnemy table!");
                        return false;
                    }
                    v = 1 == copyEnemyModle.friend_type;
                }
                return v;
            }
        }

        public bool isNpcArmy
        {
            // Same lookup as isFriendArmy, but it matches friend_type 2 instead. A missing row
            // again logs a warning and gives false.
            get
            {
                bool v = this.instHeroData.objType == ObjType.MONSTER;
                if (v)
                {
                    DictCopyEnemyManager.Model copyEnemyModle = DictCopyEnemyManager.Instance.GetModel(this.instHeroData.copy_enemy_id);
                    if (copyEnemyModle == null)
                    {
                        LogFact.Inst().LogWarning("error! can not find copy_enemy_id=" + this.instHeroData.copy_enemy_id + "in CopyEnemy table!");
                        return false;
                    }
                    v = 2 == copyEnemyModle.friend_type;
                }
                return v;
            }
        }


        //  是否国战/攻城战的旗子
        public bool isCountryFlag
        {
            // Looks up the hero table by heroId. The result is true only when a row exists and its
            // heroLogicType is HERO_FLAG.
            get
            {
                int heroId = this.instHeroData.heroId;
                DictHero.Model heroModel = Hero.GetModel(heroId);
                return heroModel != null && heroModel.heroLogicType == (int)DictHeroLogicTypeEnum.HERO_FLAG;
            }
        }

        public CampType CountryType
        {
            get
            {
                return this.instHeroData.logicCampType;
            }
        }
        public CopyEnemySubType enemySubType
        {
            get
            {
                return instHeroData.copyenemyType;
            }
        }
        public bool IsAttacker
        {
            // Linear scan over the room's init_attackers, comparing each objGuid with the owning
            // player's objGuid. An empty list gives false, and the cost grows with the number of
            // attackers.
            get
            {
                foreach (var item in instHeroData.manager.roomData.init_attackers)
                {
                    if (item.objGuid == instHeroData.player.objGuid)
                    {
                        return true;
                    }
                }
                return false;
            }
        }


        /// <summary>
        /// 是否在相机的视野范围内
        /// </summary>
        /// <value><c>true</c> if hero in camera view area; otherwise, <c>false</c>.</value>
        private bool m_heroInCameraViewArea = true;
        /// <summary>
        /// The setter calls OnActorEnterCameraView on every assignment, even when the value does
        /// not change, so repeated writes re-run the pause or resume decision.
        /// </summary>
        public bool heroInCameraViewArea
        {
            get
            {
                return m_heroInCameraViewArea;
            }
            set
            {
                m_heroInCameraViewArea = value;
                OnActorEnterCameraView(value);
            }
        }
        /// <summary>
        /// The local player and team members (heroTeamPos not None) are skipped, so their animation
        /// is never paused here. On entering view, animation resumes only when
        /// sqrtDis2CameraViewPos is below effectRadius squared: with a radius of 20 the bound is
        /// 400, so 350 resumes and 450 pauses. Leaving view always pauses.
        /// </summary>
        public virtual void OnActorEnterCameraView(bool enterIn)
        {  
            // 必须是活着的才这样做（视角 自己的角色、战斗伙伴等会一直显示 不受此影响）
            if (isLocalPlayer || instHeroData.heroTeamPos!=HeroTeamPos.None)
                return;

            if (enterIn)
            {
                if (sqrtDis2CameraViewPos < SceneSettingMgr.Inst.effectRadius * SceneSettingMgr.Inst.effectRadius)
                    actorModel.ContinueAni();
                else
                    actorModel.PauseAni();
            }
            else
            {
                actorModel.PauseAni();
            }
        }
        public float sqrtDis2CameraViewPos = 0;

        /// <summary>
        /// Camera and actor positions at the last UI refresh. OrderPreUpdate compares against them
        /// to skip refreshes when nothing has moved.
        /// </summary>
        private Vector3 lastCameraPos;
        private Vector3 lastActorPos;

        /// <summary>
        /// Hands this view to the engine hero's path tool, so instHeroData must already be set.
        /// </summary>
        private void ConfigPathTool()
        {
            instHeroData.pathTool.InitNav(this);
        }

        public void Init(EngineHero heroData, ViewManager manager)
        {
            // 缓存物体的 Transfrom Component （这个方法比沙粒的方便，不会重复创建：Trans__的时候会判断是否已经创建）
            mTrans = transform;

            // manager and instHeroData are assigned before the calls below because ConfigPathTool
            // and the factory methods read them through this actor.
            this.manager = manager;
            instHeroData = heroData;

            // 此处必须位于 InitHeroData 后，因为其中用到了该数据
            ConfigPathTool();
            // Each module is built by a factory keyed on hero logic type, or created with new, and
            // then bound to this actor through Init. Clear, Hide, Show and UnLoadHero later call
            // the same modules, each in its own order.
            actorModel = ModelBase.GetModelBaseByHeroLogicType(this);
            actorModel.Init(this);

            actorRide = RideBase.GetRideBaseByHeroLogicType(this);
            actorRide.Init(this);

            actorMiniMap = new MiniMapBase();
            actorMiniMap.Init(this);

            actorUI = UIBase.GetUIBaseByHeroLogicType(this);
            actorUI.Init(this);

            actorSgin = new SginLightCircleBase();
            actorSgin.Init(this);

            actorPhysics = new PhysicsBase();
            actorPhysics.Init(this);

            earlyEffect = EarlyEffectBase.GetModelBaseByHeroLogicType(this);
            earlyEffect.Init(this);

            actorAI = AIBase.GetAIBaseByHeroLogicType(this);
            actorAI.Init(this);

            // The unload methods iterate these lists without null checks, so they can only run
            // after Init has allocated them.
            m_effectList = new List<ViewEffectBase>();
            m_hitEffect = new List<ViewEffectBase>();
            m_transferEffect = new List<ViewEffectBase>();
            m_hitEffectParticaleAni = new List<ParticaleAni>();
            m_skillEffectASyncer = new List<LoadASyncer>();
            m_skillEffectTimeIdList = new List<int>();
            m_skillAudioId = new List<int>();

            // The local player's relativePos is the origin. Every other actor records its local
            // position at Init time.
            if (isLocalPlayer)
            {
                relativePos = new Vector3(0,0,0);
            }
            else
            {
                relativePos = this.LocalPosition;
            }

            // The float protect manager is built only if none exists yet, so a second Init on the
            // same actor keeps the existing one and its state.
            if (floatProtectManger == null)
            {
                floatProtectManger = new FloatProtectManager();
                floatProtectManger.Init(this);
            }
            m_isDestroy = false;
        }

        /// <summary>
        /// Effect object created lazily by ShowJiashaEffect as a child of this actor.
        /// HideJiashaEffect deactivates it and destroys it.
        /// </summary>
        GameObject m_jiashaEffect = null;
        /// <summary>
        /// Does nothing unless forced or the owning player has isHaveKey set. The first call
        /// creates the effect 0.1 above the actor's origin on the Battle layer, and later calls
        /// only reactivate it.
        /// </summary>
        public void ShowJiashaEffect(bool forceshow = false)
        {
            if (!forceshow && !instHeroData.player.isHaveKey) 
            {
                return;
            }

            if (m_jiashaEffect == null)
            {
                m_jiashaEffect = UITools.CreatObj("Effect/gongyong_texiao/diaoluo_jiasha_shen");
                UITools.AddChild(m_jiashaEffect, this.gameObject);
                UITools.SetLayer(m_jiashaEffect, "Battle" ,true);
                m_jiashaEffect.transform.localPosition = new Vector3(0,0.1f,0);
                m_jiashaEffect.transform.localScale = Vector3.one;
            }
            m_jiashaEffect.SetActive(true);
        }

        public void HideJiashaEffect()
        {
            if (m_jiashaEffect != null)
            {
                m_jiashaEffect.SetActive(false);
                GameObject.Destroy(m_jiashaEffect);
            }
        }
        //模块实例化完毕
        public void Reborn()
        {
           
            // Show runs before Ready, so the modules are made visible first. Ready then clears the
            // death and result flags and picks the dead or idle state through OnCheckInitDead.
            Show();
			
			Ready();
        }

        /// <summary>
        /// Resets the status flags, readies every module except AI, and enables UI and AI updates.
        /// The AI state itself is chosen last by OnCheckInitDead, so that call depends on the
        /// modules already being ready.
        /// </summary>
        public void Ready()
        {
            IsDead = false;
            IsResult = false;
            IsExchangeTeam = false;

            actorModel.Ready();
            actorPhysics.Ready();
            actorRide.Ready();
            actorSgin.Ready();
            earlyEffect.Ready();
            actorUI.Ready();
            actorMiniMap.Ready();

            uiActive = true;

            aiActive = true;
			
            m_isDestroy = false;

            OnCheckInitDead();
        }

        /// <summary>
        /// The update flags are cleared before the modules, so OrderUpdate and OrderPreUpdate stop
        /// calling into them. The modules are then cleared with AI first and the model last.
        /// </summary>
        private void Clear()
        {
            uiActive = false;
            signActive = false;
            aiActive = false;
            rideActive = false;
            modelActive = false;
            IsPlaybackMoveActive = false;

            actorAI.Clear();
            actorMiniMap.Clear();
            actorUI.Clear();
            earlyEffect.Clear();
            actorSgin.Clear();
            actorRide.Clear();
            actorPhysics.Clear();
            actorModel.Clear();
        }

        /// <summary>
        /// Clear first stops per-frame work, then UnLoadHero releases resources.
        /// isDelayedUnLoadModel decides whether the model is unloaded later through the manager or
        /// right away.
        /// </summary>
        public void Destroy(bool isDelayedUnLoadModel)
        {
            Clear();

            UnLoadHero(isDelayedUnLoadModel);
        }
        

        // 渲染阶段会调用的更新（每帧）
        public void OrderUpdate()
        {
            //  晚于模型更新,因此在这里更新IK
            if (aiActive) { actorAI.UpdateState(); floatProtectManger.UpdateState(); }
            // Ride, sign and model updates run only while their flags are set. Clear turns all of
            // them off and Ready does not turn these three back on. The AI line above also ticks
            // the float protect manager.
            if (rideActive) { actorRide.OrderUpdate(); }
            if (signActive) { actorSgin.OrderUpdate(); }
            if (modelActive) { actorModel.OrderUpdate();}

			// While StartMovePos has playback movement active, UpdatePos is stepped once per
			// OrderUpdate until EndMovePos turns it off.
			if (IsPlaybackMoveActive)
            {
                UpdatePos();
            }
        }

        public void OrderPreUpdate(Vector3 cameraPos)
        {  
            // 如果位置和角度都不变，则不刷新
            if (Battle.Engine.CommonUtil.SqrtDistanceNoY(lastActorPos,LocalPosition) < 0.0001f && Battle.Engine.CommonUtil.SqrtDistanceNoY(cameraPos, lastCameraPos) < 0.0001f) 
                return;
            
            // Reached only when one of the two SqrtDistanceNoY checks above is at least 0.0001,
            // meaning the actor or the camera has moved since the last stored snapshot.
            if (uiActive) { actorUI.OrderPreUpdate(); }

            // The snapshot is stored even while uiActive is false, so a later frame without
            // movement still skips the refresh.
            lastCameraPos = cameraPos;
            lastActorPos = LocalPosition;
        }

		public void Hide()
        {
            // IsShow is set first so that CheckLoadModelDone, if still polling, applies Hide again
            // once loading ends. Hit effects and the float protect effect are dropped, skill
            // effects stay, and AI and physics are not hidden.
            IsShow = false;
            UnLoadHitEffect();
			UnloadFloatProtectEffect();
			
            actorMiniMap.Hide();
            actorUI.Hide();
            earlyEffect.Hide();
            actorSgin.Hide();
            actorRide.Hide();
            actorModel.Hide();
            HideJiashaEffect();
        }

        public void Show()
        {
            // Modules are shown in the reverse of Hide's order. The jiasha effect returns only
            // when the player holds the key, because ShowJiashaEffect is called unforced.
            IsShow = true;
            actorModel.Show();
            actorRide.Show();
            actorSgin.Show();
            earlyEffect.Show();
            actorUI.Show();
            actorMiniMap.Show();
            ShowJiashaEffect();
		}
        
        private void UnLoadHero(bool isDelayedUnLoadModel)
        {
            // m_isDestroy is set first so that UnLoadViewModel, whether called now or later by the
            // manager, destroys the GameObject. Nav, effects, pending loads, timers, audio, buffs
            // and the sword are released before the module views.
            m_isDestroy = true;
            if (instHeroData != null && instHeroData.pathTool != null)
            {
                instHeroData.pathTool.DestroyNav();
            }
            UnLoadHitEffect();
            UnLoadTransferEffect();
            UnloadSkillEffect();
            StopSkillAudio();
            UnloadBuffEffect();
			UnloadFloatProtectEffect();
            UnloadSwordEffect();
            
            // Only the minimap, UI, early-effect and sign views are destroyed here. Ride, physics
            // and model views are destroyed by UnLoadViewModel.
            actorMiniMap.DestroyModel();
            actorUI.DestroyModel();
            earlyEffect.DestroyModel();
            actorSgin.DestroyModel();
			if(floatProtectManger !=null)
			{ floatProtectManger.Release();}

            if (isDelayedUnLoadModel)
                manager.UnLoadViewModel(this);
            else
                UnLoadViewModel();
        }

        /// <summary>
        /// m_hitEffect holds effects added by CreateHitEffect. m_hitEffectParticaleAni records the
        /// ParticaleAni components touched by ActorHitEffectIsTimeScaleInfluenced and is only ever
        /// emptied together with m_hitEffect.
        /// </summary>
        private List<ViewEffectBase> m_hitEffect = null;
        private List<ViewEffectBase> m_transferEffect = null;    
        private List<ParticaleAni> m_hitEffectParticaleAni = null;
        
        /// <summary>
        /// Destroys every non-null tracked hit effect, then empties both hit lists. Null entries
        /// are skipped but still cleared.
        /// </summary>
        public void UnLoadHitEffect()
        {
            foreach (ViewEffectBase effect in m_hitEffect)
            {
                if (effect != null)
                {
                    effect.Destroy();
                }
            }
            m_hitEffect.Clear();
            m_hitEffectParticaleAni.Clear();
        }

        public void UnLoadTransferEffect()
        {
            foreach (ViewEffectBase effect in m_transferEffect)
            {
                if (effect != null)
                {
                    effect.Destroy();
                }
            }
            m_transferEffect.Clear();
        }

        private List<LoadASyncer> m_skillEffectASyncer = null;
        private List<int> m_skillEffectTimeIdList = null;
        /// <summary>
        /// Three steps in order. Pending async loads are deleted so LoadSkillEffectDone cannot
        /// attach objects later, delay timers are removed so OnSkillEffectTimeEnd does not fire,
        /// and then live effects are destroyed. Death, hit states, team exchange and destruction
        /// all go through here.
        /// </summary>
        public void UnloadSkillEffect()
        {
            foreach (LoadASyncer effect in m_skillEffectASyncer)
            {
                SceneManager.Instance.sceneLoadAsyncManager.DeleteASyncer(effect);
            }
            m_skillEffectASyncer.Clear();

            foreach (int timeId in m_skillEffectTimeIdList)
            {
                TimerFactory.GetInstance().Remove(timeId);
            }
            m_skillEffectTimeIdList.Clear();

            foreach (ViewEffectBase effect in m_effectList)
            {
                if (effect != null)
                {
                    effect.Destroy();
                }
            }
            m_effectList.Clear();
        }

        public void UnloadBuffEffect()
        {
            // Uids are gathered first and unloaded after the loop, so manager.Buffs is not being
            // enumerated while UnloadBuff runs. Several buffs sharing a uid lead to a single
            // UnloadBuff call.
            List<long> uidList = new List<long>();
            foreach (BuffBase buff in manager.Buffs.Values)
            {
                if (buff.m_actorCtrl == this)
                {
                    if (!uidList.Contains(buff.m_buffData.uid))
                    {
                        uidList.Add(buff.m_buffData.uid);
                    }
                }
            }
            foreach (long uid in uidList)
            {
                manager.UnloadBuff(uid);
            }
            uidList.Clear();
        }

        public void UnloadFloatProtectEffect()
        {
            if (floatProtectEffectObj != null)
            {
                GameObjectPoolManager.Instance.Unspawn(floatProtectEffectObj);
                floatProtectEffectObj = null;
            }
        }


        public void StopSkillAudio()
        {
            GameAudioMgr.Inst.StopSkillAudio(m_skillAudioId);
        }
        

        /// <summary>
        /// The battle view loads the model itself. NPCs also get a 1×2×1 box collider centred at
        /// y=1, covering y 0 to 2 above the actor, which gives OnMouseDown something to hit. The
        /// remaining modules are then loaded and a coroutine waits for completion.
        /// </summary>
        public void   LoadModel()
        {
            SceneManager.Instance.m_battleView.LoadViewModel(this);

            if (instHeroData.objType == ObjType.NPC)
            {
                BoxCollider collider = gameObject.AddComponent<BoxCollider>();
                collider.center = new Vector3(0, 1, 0);
                collider.size = new Vector3(1, 2, 1);
            }

            actorSgin.LoadModel();
            earlyEffect.LoadModel();
            actorMiniMap.LoadModel();
            actorUI.LoadModel();
            RunCoroutine.Run(CheckLoadModelDone());
        }

        
        
        private IEnumerator CheckLoadModelDone()
        {   
            // Polls once per frame until both the model and the UI report loaded, then applies
            // IsShow through Show or Hide, so a Hide issued during loading is honoured. It stops
            // early once the actor is destroyed, since Unity's null comparison then succeeds, or
            // once it is disabled.
            while(null != this && this.isActiveAndEnabled)
            {   
                if (actorModel.IsLoadModelDone() && actorUI.IsLoadDone())
                {   
                    if (IsShow) { Show(); } 
                    else        { Hide(); }

                    break;
                }
                yield return null;
            }
        }

        public bool LoadModelComplete()
        {
            return actorModel!=null && actorModel.IsLoadModelDone();
        }

        /// <summary>
        /// Summoned units always pass. Any other unit needs a loaded model and must be either shown
        /// or cloaked: a loaded, hidden, uncloaked actor gets false, which blocks
        /// OnCreateSkillEffects.
        /// </summary>
        public bool IsCanLoadByModelShow()
        {
            if (instHeroData.aiClass == AIClass.SUMMON)
            {
                return true;
            }

            if (LoadModelComplete())
            {
                if (IsShow)
                {
                    return true;
                }

                if (IsCloakingBuff)
                {
                    return true;
                }
            }
            return false;
        }
        
        public void LoadViewModel()
        {
            // When the manager allows a new view model, a full load (model, physics, ride) happens
            // if permitted, and the actor is registered once a model object exists. Otherwise an
            // actor not yet listed is marked simple, loads only its model, and increments the
            // simple model count.
            if (manager.m_ViewModelManager.CanLoadNewViewModel(this))
            {
                if (manager.m_ViewModelManager.IsCanLoadModel(this))
                {
                    actorModel.LoadModel();
                    actorPhysics.LoadModel();
                    actorRide.LoadModel();
                    if (actorModel.IsLoadModelObj())
                    {
                        manager.m_ViewModelManager.AddPlayerToList(this);
                    }
                }
                else
                {
                    if (!manager.m_ViewModelManager.IsAddModelList(this))
                    {
                        IsSimpleModel = true;
                        actorModel.LoadModel();  // 先加载单位的名字 再加载头像 单位以后有一定的机率优先加载到后面 这样产生空白区域
                        if (actorModel.IsLoadModelObj())
                        {
                            manager.m_ViewModelManager.ChangeLoadSimpleModelCount(true);
                        }
                        
                    }
                }
            }
        }

        public void LoadSimpleModel()
        {
            // In country battles only the UI part is loaded for a simple model. Any other battle
            // type does nothing here.
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle) 
            {
                actorUI.LoadModel();
            }
        }

        public void UnLoadViewModel()
        {
            // Without a loaded model object the module views are not touched. In both branches the
            // GameObject is destroyed only once UnLoadHero has set m_isDestroy.
            if (!actorModel.IsLoadModelObj())
            {
                if (m_isDestroy)
                {
                    GameObject.Destroy(gameObject);
                }
                return;
            }

            actorRide.DestroyModel();
            actorPhysics.DestroyModel();
            actorModel.DestroyModel();
            if (m_isDestroy)
            {
                GameObject.Destroy(gameObject);
            }
        }


        /// <summary>
        /// 当创建的时候如果是死亡状态   角色相关逻辑操作
        /// </summary>
        private void OnCheckInitDead()
        {
            // Actors created dead go straight to DEAD through OnSwitchDead, and the team-dead
            // effect plays when the whole team is dead. All others enter IDLE.
            if (instHeroData.initDead)
            {
                OnSwitchDead();
                if (instHeroData.player.isAllTeamDead)
                {
                    manager.m_BattleEffectManager.TeamDead(this);
                }
            }
            else
            {
                OnSwitchIdle();
            }
        }
        /// <summary>
        /// 切换死亡状态   角色相关逻辑操作
        /// </summary>
        public void OnSwitchDead()
        {  
            // IsDead is set first so every later OnSwitch* call returns early. Clear stops updates
            // before effects are removed. UI, sign and ride are hidden but the model is not, and
            // the AI is switched to DEAD last.
            IsDead = true;
            Clear();
			//死亡的时候清除所有特效
            UnloadSkillEffect();
            UnloadBuffEffect();
            UnloadFloatProtectEffect();
            actorUI.Hide();
            actorSgin.Hide();
            actorRide.Hide();
            actorAI.SwitchState(ActorState.DEAD);
        }

        /// <summary>
        /// 玩家被换出队伍 
        /// </summary>
        public void OnSwitchExchangeTeamOut()
        {
            // The exchange flag is set for any living actor, but effects are unloaded and the
            // state changes to EXCHANGE_TEAM_OUT only when the AI is currently IDLE.
            if (!IsDead)
            {
                IsExchangeTeam = true;
                if (actorAI.GetCurrentStateType() == ActorState.IDLE)
                {
                    UnloadSkillEffect();
                    UnloadBuffEffect();
                    actorAI.SwitchState(ActorState.EXCHANGE_TEAM_OUT);
                }
            }
        }

        /// <summary>
        /// 切换飘浮状态   角色相关逻辑操作
        /// </summary>
        public void OnSwitchFloat()
        {
            // IsCommonHit records whether this float hit repeats a HIT_FLOAT or comes during an
            // UPBOBY state. Skill effects are cleared in every case. OnFloatState then runs, and
            // if IsCanFloat refuses, the actor keeps its current state without its skill effects.
            if (!IsDead)
            {
                if (actorAI.GetCurrentStateType() == ActorState.HIT_FLOAT || actorAI.GetCurrentStateType() == ActorState.UPBOBY_BEFORE || actorAI.GetCurrentStateType() == ActorState.UPBOBY_AFTER)
                {
                    IsCommonHit = true;
                }
                else
                {
                    IsCommonHit = false;
                }
                //受击时清除技能特效
                UnloadSkillEffect();
                FloatProtectManger.OnFloatState();
                if (FloatProtectManger.IsCanFloat())
                {
                    actorAI.SwitchState(ActorState.HIT_FLOAT);
                }
            }
        }

        /// <summary>
        /// 飞行特殊 
        /// </summary>
        public void OnSwitchHitFly()
        {
            // Same sequence as OnSwitchFloat, but for HIT_FLY: repeat detection, skill effect
            // clearing, then the float protect check decides whether HIT_FLY is entered.
            if (!IsDead)
            {
                if (actorAI.GetCurrentStateType() == ActorState.HIT_FLY || actorAI.GetCurrentStateType() == ActorState.UPBOBY_BEFORE || actorAI.GetCurrentStateType() == ActorState.UPBOBY_AFTER)
                {
                    IsCommonHit = true;
                }
                else
                {
                    IsCommonHit = false;
                }
                //受击时清除技能特效
                UnloadSkillEffect();
                FloatProtectManger.OnFloatState();
                if (FloatProtectManger.IsCanFloat())
                {
                    actorAI.SwitchState(ActorState.HIT_FLY);
                }
            }
        }

        /// <summary>
        /// 切换大起飘浮状态   角色相关逻辑操作
        /// </summary>
        public void OnSwitchBigFloat()
        {
            // Unlike the other float-type hits, this one does not consult the float protect
            // manager, so a living actor always enters HIT_BIGFLOAT.
            if (!IsDead)
            {
                if (actorAI.GetCurrentStateType() == ActorState.HIT_BIGFLOAT || actorAI.GetCurrentStateType() == ActorState.UPBOBY_BEFORE || actorAI.GetCurrentStateType() == ActorState.UPBOBY_AFTER)
                {
                    IsCommonHit = true;
                }
                else
                {
                    IsCommonHit = false;
                }
                //受击时清除技能特效
                UnloadSkillEffect();
                actorAI.SwitchState(ActorState.HIT_BIGFLOAT);
            }
        }

        /// <summary>
        /// 切换击倒状态   角色相关逻辑操作
        /// </summary>
        public void OnSwitchHitDown()
        {
            // Knock-down follows the float pattern. A repeat of HIT_GOWN or an UPBOBY state marks
            // a common hit, and HIT_GOWN is entered only if IsCanFloat allows it.
            if (!IsDead)
            { 
                if (actorAI.GetCurrentStateType() == ActorState.HIT_GOWN || actorAI.GetCurrentStateType() == ActorState.UPBOBY_BEFORE || actorAI.GetCurrentStateType() == ActorState.UPBOBY_AFTER)
                {
                    IsCommonHit = true;
                }
                else
                {
                    IsCommonHit = false;
                }
                //受击时清除技能特效
                UnloadSkillEffect();
                FloatProtectManger.OnFloatState();
                if (FloatProtectManger.IsCanFloat())
                {
                    actorAI.SwitchState(ActorState.HIT_GOWN);
                }
            }
        }

        /// <summary>
        /// 倒地   
        /// </summary>
        public void OnSwitchDown()
        {
            // Only an existing DOWN state counts as a repeat here, and UPBOBY states do not.
            // Entering DOWN is still gated by the float protect manager.
            if (!IsDead)
            {
                if (actorAI.GetCurrentStateType() == ActorState.DOWN)
                {
                    IsCommonHit = true;
                }
                else
                {
                    IsCommonHit = false;
                }
                //受击时清除技能特效
                UnloadSkillEffect();
                FloatProtectManger.OnFloatState();
                if (FloatProtectManger.IsCanFloat())
                {
                    actorAI.SwitchState(ActorState.DOWN);
                }
            }
        }

        /// <summary>
        /// 上钩前   角色相关逻辑操作
        /// </summary>
        public void OnSwitchUpBobyBefore()
        {
            // These UPBOBY transitions neither clear skill effects nor consult the float protect
            // manager.
            if (!IsDead)
            {
                actorAI.SwitchState(ActorState.UPBOBY_BEFORE);
            }
        }
        /// <summary>
        /// 上钩后   角色相关逻辑操作
        /// </summary>
        public void OnSwitchUpBobyAfter()
        {
            if (!IsDead)
            {
                actorAI.SwitchState(ActorState.UPBOBY_AFTER);
            }
        }
        /// <summary>
        /// 切换攻击状态   角色相关逻辑操作
        /// </summary>
        public void OnSwitchAttack()
        {
            if (!IsDead)
            {
                actorAI.SwitchState(ActorState.ATTACKING);
            }
        }

        /// <summary>
        /// 执行播放技能
        /// </summary>
        public void OnPlaySkill(int _skillId, double startSkillTime)
        {
            // Order matters. Hit effects are cleared, skillId is recorded for any delayed effects,
            // the skill row is looked up (a missing row is logged and execution continues), the
            // play-skill event is broadcast, then ATTACKING is entered before effects and the
            // optional early warning are created.
            if (!IsDead)
            {
                UnLoadHitEffect();
                
                skillId = _skillId;
                DictHeroSkill.Model skillModel = DictDataManager.Instance.dictHeroSkill.GetModel(_skillId);
                if (skillModel == null)
                {
                    CysaVel.LogFact.Inst().LogError("DictHeroSkill Not Find Model:" + _skillId.ToString());
                }

                SEvt_V2V_RolePlaySkill _skillEvt = new SEvt_V2V_RolePlaySkill();
                _skillEvt.skillId = _skillId;
                _skillEvt.viewActor = this;
                SceneEventManager.SendEvent(_skillEvt);

                OnSwitchAttack();
                OnCreateSkillEffects(_skillId, startSkillTime);
                if (IsCanShowEarlyEffect(skillModel))
                {
                    CreateEarlyEffect(_skillId);
                }
            }
        }

        /// <summary>
        /// 创建技能特效
        /// </summary>
        public void OnCreateSkillEffects(int _skillId, double startSkillTime)
        {
            // Effects require three gates: a visible or cloaked loaded model (or a summon), the
            // skill manager's permission, and the effect manager's permission. A positive engine
            // beforeTime delays creation through a millisecond timer, so 0.35 becomes 350 ms.
            if (!IsCanLoadByModelShow())
            {
                return;
            }
            if (SceneManager.Instance.m_battleView.m_ViewSkillManager.IsCanReleaseSkill(this, _skillId) == false)
            {
                return;
            }
            if (SceneManager.Instance.m_battleView.m_BattleEffectManager.IsCanShowEffect(this) == false)
            {
                return;
            }
            EngienSkill engineSkill = null;
            if (instHeroData.heroSkillManager.skills.ContainsKey(_skillId))
            {
                engineSkill = instHeroData.heroSkillManager.skills[_skillId];
            }
            if (engineSkill != null && engineSkill.beforeTime > 0)
            {
                int time = TimerFactory.GetInstance().CreateAndStart((int)(engineSkill.beforeTime * 1000), OnSkillEffectTimeEnd);
                // The timer's user data packs its own id and the start offset as "id:time", for
                // example "17:0.5". OnSkillEffectTimeEnd splits it back apart.
                TimerFactory.GetInstance().SetUserData(time, time.ToString() + ":" + startSkillTime);
                m_skillEffectTimeIdList.Add(time);
            }
            else 
            {
                CreateSkillEffects(_skillId, startSkillTime);
            }
        }

        private void OnSkillEffectTimeEnd(string str)
        {
            // Parses the "id:time" user data, removes the fired timer, and builds effects for the
            // current skillId field. The timer id stays in m_skillEffectTimeIdList until
            // UnloadSkillEffect clears it.
            string[] strArray = str.Split(':');
            int timeId = int.Parse(strArray[0]);
            double startSkillTime = double.Parse(strArray[1]);
            TimerFactory.GetInstance().Remove(timeId);
            CreateSkillEffects(skillId, startSkillTime);
        }

        private void CreateSkillEffects(int skillId, double startSkillTime)
        {
            // Each effect id plays only if its animation resource exists and lasts longer than the
            // start offset. With a duration of 2.0 and a start of 0.5 it plays for the remaining
            // 1.5. A start of 2.5 skips it.
            DictHeroSkill.Model skillModel = DictDataManager.Instance.dictHeroSkill.GetModel(skillId);
            foreach (var item in skillModel.skillEffectId)
            {
                DictAnimationResource.Model aniModel = DictDataManager.Instance.dictAnimationResource.GetModel(item);
                if (aniModel != null && aniModel.duration > startSkillTime)
                {
                    PlaySkillEffect(aniModel,item,startSkillTime);
                }
            }
        }

        private bool IsCanShowEarlyEffect(DictHeroSkill.Model dictSkillModel)
        {
            // Only PVE monsters and bosses qualify. Both the skill's isShowEarlyEffect and the
            // enemy's isShowEarlyEffect must be 1, and the skill kind must be ActiveSkill or
            // TerminateSkill.
            bool isCan = false;
            if (isMonster || isBoss)
            {
                if (dictSkillModel.isShowEarlyEffect == 1 && instHeroData.copyEnemyData.isShowEarlyEffect ==1)
                {
                    if (dictSkillModel.kind == (int)SkillKindEnum.ActiveSkill || dictSkillModel.kind == (int)SkillKindEnum.TerminateSkill)
                    {
                        isCan = true;
                    }
                }
            }
            return isCan;
        }
    

        /// <summary>
        /// When false, PlaySkillEffect returns before starting any load, so no skill effect objects
        /// are created.
        /// </summary>
        public bool showSkillEffect = true;
        /// <summary>
        /// 播放技能特效
        /// </summary>
        private void PlaySkillEffect(DictAnimationResource.Model aniModel, int skillEffectId, double startSkillTime = 0)
        {
            // The user data is built before the showSkillEffect check. The load path prefixes
            // "Effect/" to the resource url, and the loader is tracked so UnloadSkillEffect can
            // cancel it.
            skillEffectData skillData = new skillEffectData();
            skillData.aniModel = aniModel;
            skillData.skillEffectId = skillEffectId;
            skillData.startSkillTime = startSkillTime;

            if (!showSkillEffect)
            {
                return;
            }
            string path = "Effect/" + aniModel.url;

            LoadASyncer loaderAsync = SceneManager.Instance.sceneLoadAsyncManager.LoadASync(path,LoadSkillEffectDone, skillData, true, false);
            m_skillEffectASyncer.Add(loaderAsync);
        }
        
        private void LoadSkillEffectDone(GameObject loadObj, object userData,LoadASyncer loadASyncer)
        {
            // The loader is dropped from tracking whether or not the load succeeded. A loaded
            // object is attached for the remaining time: duration minus the start offset.
            skillEffectData skillData = userData as skillEffectData;
            if (m_skillEffectASyncer.Contains(loadASyncer))
            {
                m_skillEffectASyncer.Remove(loadASyncer);
            }
            if ( null != loadObj && skillData != null && skillData.aniModel != null)
            {
                SetSkillEffect(loadObj, skillData.aniModel.url, skillData.skillEffectId, (float)(skillData.aniModel.duration - skillData.startSkillTime));
            }

			 
        }

        /// <summary>
        /// 以模型的形式作为假模型 
        /// </summary>
        /// <param name="model"></param>
        internal void StartFakeModel(string model)
        {
            // The view model and the engine hero are switched to or from the fake model together,
            // and nothing happens unless both exist.
            if (actorModel==null || instHeroData==null)
            {
                return;
            }
            actorModel.StartFakeModel(model);
            instHeroData.StartFakeModel();
        }

        internal void StopFakeModel()
        {
            if (actorModel==null || instHeroData==null)
            {
                return;
            }
            actorModel.StopFakeModel();
            instHeroData.StopFakeModel();
        } 

        /// <summary>
        /// 设置技能特效位置
        /// </summary>
        /// <param name="skillEffect"></param>
        /// <param name="url"></param>
        private void SetSkillEffect(GameObject skillEffect, string url, int skillEffectId, float duration)
        {
            GameObject skillEffcetObj = skillEffect;
            Transform anchor = null;
            if (actorModel != null)
            {
                // The anchor is the bone that the manager maps this effect id to. If no model or
                // bone is found, the actor root is used instead.
                anchor = actorModel.GetMonoTrans(manager.GetEffectBonePos(skillEffectId));
            }
            
            if (anchor == null)
            {
                anchor = mTrans;
            }
            skillEffcetObj.transform.parent = anchor;
            skillEffcetObj.transform.localPosition = Vector3.zero;
            skillEffcetObj.transform.localRotation = Quaternion.identity;
            skillEffcetObj.transform.localScale = Vector3.one;
            // Toggling active off and on after resetting the local transform restarts the effect's
            // OnDisable and OnEnable logic even if the object arrived already active.
            skillEffcetObj.SetActive(false);
            skillEffcetObj.SetActive(true);
            

            ViewTools.SetViewObjLayer(skillEffcetObj, "Battle" ,true);
            ViewEffectBase skillEffectBase = skillEffcetObj.GetComponent<ViewEffectBase>();
            if (skillEffectBase == null)
            {
                skillEffectBase = skillEffcetObj.AddComponent<ViewEffectBase>();
            }
            // A ViewEffectBase is added when the prefab lacks one. It is initialised with the
            // remaining duration and tracked so UnloadSkillEffect can destroy it.
            skillEffectBase.Init(duration);
            m_effectList.Add(skillEffectBase);
        }

        private void CreateEarlyEffect(int skillId)
        {
            DictHeroSkillEarly.Model skillEarlyModel = DictDataManager.Instance.dictHeroSkillEarly.GetListBySkillId(skillId);
            DictHeroSkill.Model skillModel = DictDataManager.Instance.dictHeroSkill.GetModel(skillId);
            if (skillEarlyModel != null)
            {
                EarlyEffectData earlyEffectData = new EarlyEffectData();
                earlyEffectData.m_releaseRangeType = (ReleaseRangeType)skillEarlyModel.effectRangeType;
                // For Sector, effectRangeParam[0] is the radius scale and [1] goes to m_dushu. For
                // Square, [0] is the length scale and [1] the width scale. Other range types leave
                // these fields at their defaults.
                if (earlyEffectData.m_releaseRangeType == ReleaseRangeType.Sector)
                {
                    earlyEffectData.m_radiusScaleVal = (float)skillEarlyModel.effectRangeParam[0];
                    earlyEffectData.m_dushu = (int)skillEarlyModel.effectRangeParam[1];
                }
                else if (earlyEffectData.m_releaseRangeType == ReleaseRangeType.Square)
                {
                    earlyEffectData.m_lengthScaleVal = (float)skillEarlyModel.effectRangeParam[0];
                    earlyEffectData.m_wideScaleVal = (float)skillEarlyModel.effectRangeParam[1];
                }
                earlyEffectData.m_effectRangeOffsetDistance = (float)skillEarlyModel.effectRangeOffsetDistance;
                earlyEffectData.m_effectRangeOffsetAngle = (float)skillEarlyModel.effectRangeOffsetAngle;
                // The warning's duration comes from the skill table's beforceTime, not from the
                // engine skill's beforeTime that delays the effects.
                earlyEffectData.m_time = (float)skillModel.beforceTime;
                earlyEffect.CreateEarlyEffect(earlyEffectData);
            }
        }
        /// <summary>
        /// 切换空闲状态   角色相关逻辑操作
        /// </summary>
        public void OnSwitchIdle()
        {
            if (!IsDead)
            {
                actorAI.SwitchState(ActorState.IDLE);
            }
        }

        /// <summary>
        /// 非受击受击表现
        /// </summary>
        public void OnSwitchNoneControllerHit()
        {
            // A hit that does not interrupt: only the model flashes, and the AI state is left
            // unchanged.
            if (IsDead)
            {
                return;
            }
            actorModel.Flash();
        }

        /// <summary>
        /// 切换受击状态   角色相关逻辑操作
        /// </summary>
        public void OnSwitchHit()
        {
            if (!IsDead)
            {
                // Enters the HIT state before flashing the model.
                HitSwitchState();
                actorModel.Flash();
            }
        }


        /// <summary>
        /// 等待状态播放防守动画
        /// </summary>
        public void OnSwitchGuard()
        {
            if (!IsDead)
            {
                // The guard clip plays once through PLAY_ANIM, and the model flashes as with a
                // hit.
                PlayAnimOnIdle playAnimOnIdle1 = new PlayAnimOnIdle();
                playAnimOnIdle1.aniName = "guard";
                playAnimOnIdle1.wrapMode = PlayAnimOnIdle.WrapMode.Once;
                playAnimOnIdle = playAnimOnIdle1;
                OnSwitchPlayAni();
                actorModel.Flash();
            }
        }

        private void HitSwitchState()
        {
            if (!IsDead)
            {
                actorAI.SwitchState(ActorState.HIT);
            }
        }
        /// <summary>
        /// 切换跑动状态   角色相关逻辑操作
        /// </summary>
        public void OnSwitchRun()
        {
            if (!IsDead)
            {
                actorAI.SwitchState(ActorState.RUN);
            }
        }

        public void OnWalkRun()
        {
            if (!IsDead)
            {
                actorAI.SwitchState(ActorState.WALK);
            }
        }
        /// <summary>
        /// 切换播放动作状态   角色相关逻辑
        /// </summary>
        public void OnSwitchPlayAni()
        {
            if (!IsDead)
            {
                actorAI.SwitchState(ActorState.PLAY_ANIM);
            }
        }

        /// <summary>
        /// 切换收集   角色相关逻辑操作
        /// </summary>
        public void OnSwitchCollect()
        {
            if (!IsDead)
            {
                actorAI.SwitchState(ActorState.COLLECT);
            }
        }

        /// <summary>
        /// 切换炮台状态
        /// </summary>
        public void OnSwitchBron()
        {
            if (!IsDead)
            {
                actorAI.SwitchState(ActorState.BRON);
            }
        }
        
        /// <summary>
        /// 切换结算
        /// </summary>
        public void OnSwitchResult()
        {
            // Only living players enter the RESULT state. Every other object type ignores the
            // call.
            if (!IsDead && instHeroData.objType ==  ObjType.PLAYER)
            {
                actorAI.SwitchState(ActorState.RESULT);
            }
        }

        /// <summary>
        /// 并发播放动画
        /// </summary>
        public void OnSwitchSimpleModelAttack()
        {
            if (!IsDead)
            {
                actorAI.SwitchState(ActorState.SIMPLE_MODEL_ATTACKING);
            }
        }
        /// <summary>
        /// 加载buff属性 
        /// </summary>
        public void OnLoadBuffFacorCloaking()
        {
            // The cloak flag is set before Hide so IsCanLoadByModelShow still allows skill
            // effects. Hide also drops hit effects and the float protect effect.
            IsCloakingBuff = true;
            Hide();
        }
        
        /// <summary>
        /// 卸载buff属性 
        /// </summary>
        public void OnUnLoadBuffFacorCloaking()
        {
            IsCloakingBuff = false;
            Show();
        }
        
        /// <summary>
        /// 加载buff属性 
        /// </summary>
        public void OnLoadBuffFacorScale()
        {
            // Both scale hooks copy instHeroData.scaleFactor to all three axes, so the result
            // depends on the factor the engine holds at call time. A factor of 1.5 gives (1.5,
            // 1.5, 1.5).
            LocalScale = new Vector3((float)instHeroData.scaleFactor, (float)instHeroData.scaleFactor, (float)instHeroData.scaleFactor);
        }
        
        /// <summary>
        /// 卸载buff属性 
        /// </summary>
        public void OnUnLoadBuffFacorScale()
        {
            LocalScale = new Vector3((float)instHeroData.scaleFactor, (float)instHeroData.scaleFactor, (float)instHeroData.scaleFactor);
        }
        /// <summary>
        /// 加载buff属性 
        /// </summary>
        public void OnLoadBuffFacorStun()
        {
            // The stun clip loops through PLAY_ANIM until OnUnLoadBuffFacorStun returns the actor
            // to IDLE.
            PlayAnimOnIdle playAnimOnIdle1 = new PlayAnimOnIdle();
            playAnimOnIdle1.aniName = "stun";
            playAnimOnIdle1.wrapMode = PlayAnimOnIdle.WrapMode.Loop;
            playAnimOnIdle = playAnimOnIdle1;
            OnSwitchPlayAni();
        }

        /// <summary>
        /// 卸载buff属性 
        /// </summary>
        public void OnUnLoadBuffFacorStun()
        {
            // Goes back to IDLE, which does nothing for a dead actor.
            OnSwitchIdle();
        }

        /// <summary>
        /// 加载buff属性 
        /// </summary>
        public void OnLoadBuffFacorFrozen()
        {
            // Freezing pauses the model animation without changing the AI state, and the unload
            // hook resumes it.
            actorModel.ModelAnimPause(true);
        }

        /// <summary>
        /// 卸载buff属性 
        /// </summary>
        public void OnUnLoadBuffFacorFrozen()
        {
            actorModel.ModelAnimPause(false);
        }


        /// <summary>
        /// 播放英雄入场动作
        /// </summary>
        public void PlayHeroTaginAni()
        {
            // The entry clip plays once through PLAY_ANIM. CreateAccountFristEnterStart uses it
            // once the model has loaded.
            PlayAnimOnIdle playAnimOnIdle1 = new PlayAnimOnIdle();
            playAnimOnIdle1.aniName = "tagin";
            playAnimOnIdle1.wrapMode = PlayAnimOnIdle.WrapMode.Once;
            playAnimOnIdle = playAnimOnIdle1;
            OnSwitchPlayAni();
        }

        public void AgainEnterCurState()
        {
            // Switching to the state the AI is already in re-enters it, for example so a model
            // that finished loading picks up the current animation.
            actorAI.SwitchState(actorAI.GetCurrentStateType());
        }

        public void ToggleRealShadowShow()
        {
            // Only living, undestroyed players are affected. The local player's root goes to
            // BattleRole, its head info goes back to Battle, and its effects are sorted by
            // UpdateEffectShadowLayer. Remote players are set wholly to Battle.
            if (isPlayer)
            {
                if (IsDead)
                    return;

                if (m_isDestroy)
                    return;

                if (isLocalPlayer)
                {
                    ViewTools.SetViewObjLayer(gameObject, "BattleRole", true);

                    HeadInfo3D mHeadInfo3D = gameObject.GetComponentInChildren<HeadInfo3D>( true );
                    if( null != mHeadInfo3D  )
                    {
                        ViewTools.SetViewObjLayer(mHeadInfo3D.gameObject, "Battle" ,true);
                    }

                    
                    // 如果显示影子 那么更新特效（
                    UpdateEffectShadowLayer( gameObject );
                }
                else
                {
                    ViewTools.SetViewObjLayer(gameObject, "Battle", true);
                }
            }
        }
         
         /// <summary>
         /// 更新特效层级和渲染队列
         /// </summary>
         /// <param name="go"></param>
        private void UpdateEffectShadowLayer(GameObject go)
        {
            // Walks the hierarchy depth first. Particle systems, objects tagged EffectNoShadow,
            // renderers with render queue 3000 on the shared or any instance material, and the
            // Custom/Dissolve_TexturCoords shader are moved to Battle without recursion. Other
            // objects keep their layer, and every child is still visited.
            if (go == null)
                return;

            if (go.GetComponent<ParticleSystem>() != null || go.CompareTag("EffectNoShadow"))
            {
                ViewTools.SetViewObjLayer(go, "Battle" , false);
            }
            else
            {
                Renderer render = go.GetComponent<Renderer>();
                if (render != null)
                {
                    if (null != render.sharedMaterial && render.sharedMaterial.renderQueue == 3000)
                    {
                        ViewTools.SetViewObjLayer(go, "Battle" ,false);
                    }
                    else if (null != render.sharedMaterial && null != render.sharedMaterial.shader && (render.sharedMaterial.shader).name == "Custom/Dissolve_TexturCoords")
                    {
                        ViewTools.SetViewObjLayer(go, "Battle" , false);
                    }
                    else if (null != render.materials)
                    {
                        for (int i = 0; i < render.materials.Length; i++)
                        {
                            Material material = render.materials[i];
                            if (null != material && material.renderQueue == 3000)
                            {
                                ViewTools.SetViewObjLayer(go, "Battle" ,false);
                                break;
                            }
                        }
                    }
                }
            }
             
            int childCount = go.transform.childCount;
            for (int i = 0; i < childCount; ++i )
            {
                Transform trans = go.transform.GetChild( i );
                if( null != trans )
                {
                    UpdateEffectShadowLayer( trans.gameObject );
                }
            }
        }  

        /// <summary>
        /// 这里的角色都是未裁减的所以背景调整下也会作用到
        /// </summary>
        /// <param name="nLevel"></param>
        public void OnPerfLvChanged(int nLevel)
        {
            // Returns early without a manager or shadow manager. Only actors whose model is a
            // PlayerModel refresh their shadow, and nLevel itself is not read.
            if (manager == null)
            {
                return;
            }
            if (manager.m_ShadowManager == null)
            {
                return;
            }

            PlayerModel actorPlayermodel = actorModel as PlayerModel;
            if (actorPlayermodel != null)
            {
                actorPlayermodel.UpdateShadow();
            }
        }

        public void ActorHitEffectIsTimeScaleInfluenced()
        {
            // For each active hit effect, a ParticaleAni is ensured, recorded once in
            // m_hitEffectParticaleAni, and set so game time scale no longer affects it.
            foreach (ViewEffectBase effect in m_hitEffect)
            {
                if (effect != null && effect.gameObject != null && effect.gameObject.activeSelf)
                {
                    ParticaleAni particaleAni = effect.gameObject.GetComponent<ParticaleAni>();
                    if (particaleAni == null)
                    {
                        particaleAni = effect.gameObject.AddComponent<ParticaleAni>();
                    }
                    if (!m_hitEffectParticaleAni.Contains(particaleAni))
                    {
                        m_hitEffectParticaleAni.Add(particaleAni);
                    }
                    particaleAni.IsTimeScaleInfluenced = false;
                }
            }
        }

        public void ActorRebornEffect()
        {
            // Only the model with id 23 plays this effect. It is parented to the battle view's
            // noneMountObjAnchor at the actor's world position, so it does not follow the actor,
            // and it returns to the pool after continueTime.
            if (instHeroData.modelData.id == 23)
            {
                DictCommonEffect.Model commonEffectModel = DictDataManager.Instance.dictCommonEffect.GetModel((int)DictCommonEffectEnum.LikeyongFuhuo);
                string url = commonEffectModel.resValue;
                GameObject bronEffectObj = GameObjectPoolManager.Instance.GetGameObjectDirect(url, true);

                ViewTools.SetViewObjLayer(bronEffectObj,"Battle",true);
                bronEffectObj.transform.parent = SceneManager.Instance.m_battleView.noneMountObjAnchor.transform;
                bronEffectObj.transform.position = gameObject.transform.position;
                bronEffectObj.transform.localScale = Vector3.one;
                bronEffectObj.transform.localEulerAngles = Vector3.zero;
                GameObjectPoolManager.Instance.Unspawn(bronEffectObj, (float)commonEffectModel.continueTime);
            }
           
        }

        private GameObject m_swordModel = null;
        public void LoadTeamDeadSwordEffect()
        {
            // The loader is kept so UnloadSwordEffect can cancel a load that is still pending.
            DictCommonEffect.Model commonEffectModel = DictDataManager.Instance.dictCommonEffect.GetModel((int)DictCommonEffectEnum.DuiMieDaBaoJian);
            string url = commonEffectModel.resValue;
            m_swordLoadASyncer = SceneManager.Instance.sceneLoadAsyncManager.LoadASync(url, LoadSwordEffectDone, null, false, false);
        }
        
        LoadASyncer m_swordLoadASyncer = null;
        private int m_timeId = -1;
        private void LoadSwordEffectDone(GameObject loadObj, object userData, LoadASyncer loadASyncer)
        {
            // The shared counters change even when loading failed: one more loaded sword, and one
            // fewer waiting (never below zero). A failed load or an unloaded actor stops here.
            manager.m_BattleEffectManager.curLoadswordCount++;
            if (manager.m_BattleEffectManager.swordWaitLoadCount > 0)
            {
                manager.m_BattleEffectManager.swordWaitLoadCount--;
            }
            if (loadObj == null || mTrans == null)
            {
                return;
            }
            m_swordModel = loadObj;
            ViewTools.SetViewObjLayer(m_swordModel, "Battle" , true);
            m_swordModel.transform.parent = mTrans;
            m_swordModel.transform.localPosition = Vector3.zero;
            m_swordModel.transform.localScale = Vector3.one;
            m_swordModel.transform.localEulerAngles = Vector3.zero;
            // The sword effect lasts 10 × 1000 = 10000 ms, after which OnTimeCall unloads it.
            // Player UIs show the head info and refresh the name while it is active.
            m_timeId = TimerFactory.GetInstance().CreateAndStart(10 * 1000, OnTimeCall);
            IsTeamDeadToSword = true;
            if (actorUI != null && actorUI is PlayerUI)
            {
                PlayerUI player = actorUI as PlayerUI;
                player.ShowHeadInfo();
                player.RefreshName();
            }
        }

        private void OnTimeCall(string str="")
        {
            // Timer callback after the 10 seconds: the sword is removed, and a player UI hides its
            // head info again.
            UnloadSwordEffect();
            if (actorUI is PlayerUI)
            {
                actorUI.HideHeadInfo();
            }
        }

        public void UnloadSwordEffect()
        {
            // Clears the flag, returns the sword object to the pool, cancels a pending load and
            // removes the timer. Each shared counter is decremented only while above zero, and -1
            // marks "no timer".
            IsTeamDeadToSword = false;
            if (m_swordModel != null)
            {
                if (manager.m_BattleEffectManager.curLoadswordCount > 0)
                {
                    manager.m_BattleEffectManager.curLoadswordCount--;
                }
                GameObjectPoolManager.Instance.Unspawn(m_swordModel);
                m_swordModel = null;
            }
            if (m_swordLoadASyncer != null)
            {
                if (manager.m_BattleEffectManager.swordWaitLoadCount > 0)
                {
                    manager.m_BattleEffectManager.swordWaitLoadCount--;
                }
                SceneManager.Instance.sceneLoadAsyncManager.DeleteASyncer(m_swordLoadASyncer);
                m_swordLoadASyncer = null;
            }
            if (m_timeId != -1)
            {
                TimerFactory.GetInstance().Remove(m_timeId);
                m_timeId = -1;
            }
        }

        public void CreateAccountFristEnterStart()
        {
            // The actor is hidden first. The coroutine below then starts the entry sequence once
            // the model is ready.
            Hide();
            RunCoroutine.Run(LoadModelDone());
        }

        private IEnumerator LoadModelDone()
        {
            // Polls each frame until the model has loaded, then sets the first-enter flag,
            // switches the camera, fades the mask from black to white over 2 seconds, plays the
            // entry clip and creates terrain effects. It stops if the actor is destroyed or
            // disabled.
            while (null != this && this.isActiveAndEnabled)
            {
                if (actorModel.IsLoadModelDone())
                {
                    m_isCreateAccountFristEnter = true;
                    SceneCameraMgr.Instance.sceneCamera.camerBase.SwitchState(CameraState.MmoFirstEnter);
                    BoxManager.intance.CreatMaskPanel(UIMaskPanel.MaskType.BlackToWhite, 2f);
                    PlayHeroTaginAni();
                    SceneManager.Instance.m_battleView.m_BattleEffectManager.OnCreateTerrainEffects(instHeroData.modelData.fubenExchangeHeroSkillID, this);
                    break;
                }
                yield return null;
            }
        }

        public void ShowBubble(string content, float time = 5.0f)
        {
            actorUI.ShowBubble(content, time);
        }

        // MMO中模型下载好了后需要重新进入Idle状态 
        public void OnModelLoadDoneCallBack()
        {
            AgainEnterCurState(); 
        }

        public void SetHp(float value)
        {
            actorUI.SetHp(value);
        }
        
        public void CreateHitEffect(DictHeroSkillReleaseEffectBone.Model model,ViewActor srcCtrl,DictAnimationResource.Model aniResData)
        {
            GameObject effect = null;


            // Type 1 is a blood effect placed in the world. Every other type hangs an effect on
            // the bone named by the resource's boneType, falling back to the actor root.
            if (model.type == 1)
            {
                effect = PlayBloodEffect(srcCtrl, aniResData.url, model);
                if (effect == null)
                {
                    return;
                }
            }
            else
            {
                Transform towPoint = actorModel.GetMonoTrans((HangPointType)aniResData.boneType);
                if (towPoint == null)
                {
                    towPoint = mTrans;
                }

                effect = manager.AddHitEffect(manager.GetEffectName(model.beHitEffectId), towPoint);
                if (effect == null)
                {
                    return;
                }

                float mountY = EffectBonePos.GetMountPositionY( this, (HangPointType)aniResData.boneType );
                // The mount height is divided by scaleFactor because the effect sits under the
                // scaled actor: a height of 1.8 at scale 1.5 gives a local y of 1.2.
                effect.transform.localPosition = new Vector3(effect.transform.localPosition.x, mountY / (float)instHeroData.scaleFactor,effect.transform.localPosition.z); 
            }
            ViewTools.SetViewObjLayer(effect, "Battle", true);
            ViewEffectBase skillEffectBase = effect.GetComponent<ViewEffectBase>();
            if (skillEffectBase == null)
            {
                skillEffectBase = effect.AddComponent<ViewEffectBase>();
            }
            // A duration below float.Epsilon, such as 0, falls back to a lifetime of 10.
            float hitTime = (float)aniResData.duration;
            if (float.Epsilon > hitTime)
            {
                hitTime = 10;
            }
            skillEffectBase.Init(hitTime);
            m_hitEffect.Add(skillEffectBase);
         }

        private GameObject PlayBloodEffect(ViewActor srcCtrl, string url, DictHeroSkillReleaseEffectBone.Model effectModel)
        {
            // The url may list several comma-separated prefabs, and one is picked at random:
            // "a,b,c" gives an index from 0 to 2, because the integer Range excludes its upper
            // bound.
            string[] urlArr = url.Split(',');
            string bloodUrl = urlArr[UnityEngine.Random.Range(0,urlArr.Length)];
            GameObject bloodObj = manager.m_ViewSkillManager.GetBlood(bloodUrl);
            // Detached from any parent, so the actor's localPosition is applied as a world
            // position. Its yaw is the source actor's rotation plus a random angle between param1
            // and param2.
            bloodObj.transform.parent = null;
            bloodObj.transform.localPosition = base.transform.localPosition;
            float angleX = UnityEngine.Random.Range(effectModel.param1,effectModel.param2);
            bloodObj.transform.localEulerAngles = srcCtrl.transform.localEulerAngles + new Vector3(0,angleX,0);
            bloodObj.transform.localScale = Vector3.one;
            bloodObj.SetActive(false);
            bloodObj.SetActive(true);
            return bloodObj;
        }

        public void RefreshTransferEffect()
        {
            // While the player is transferring, each call spawns another pooled transfer effect
            // with a 5-second lifetime. Otherwise all tracked transfer effects are destroyed.
            if (instHeroData.player.isTransfer)
            {
                DictCommonEffect.Model commonEffectModel = DictDataManager.Instance.dictCommonEffect.GetModel((int)DictCommonEffectEnum.TransferEffect);
                if (commonEffectModel != null)
                {
                    string url = commonEffectModel.resValue;
                    GameObject skillEffcetObj = GameObjectPoolManager.Instance.GetGameObjectDirect(url,true);
                    if (skillEffcetObj == null)
                    {
                        return;
                    }
                    skillEffcetObj.transform.parent = transform;
                    skillEffcetObj.transform.localPosition = Vector3.zero;
                    skillEffcetObj.transform.localRotation = Quaternion.identity;
                    skillEffcetObj.transform.localScale = Vector3.one;
                    skillEffcetObj.SetActive(false);
                    skillEffcetObj.SetActive(true);
                    ViewEffectBase skillEffectBase = skillEffcetObj.GetComponent<ViewEffectBase>();
                    if (skillEffectBase == null)
                    {
                        skillEffectBase = skillEffcetObj.AddComponent<ViewEffectBase>();
                    }
                    float duration = 5;
                    skillEffectBase.Init(duration);
                    m_transferEffect.Add(skillEffectBase);
                }
            }
            else
            {
                UnLoadTransferEffect();
            }
        }

        private  void OnTriggerEnter(Collider collider)
        {
            // Gate colliders are named "transfer_" followed by a numeric id, so "transfer_12"
            // gives 12, and a suffix that is not an integer makes int.Parse throw. The id leads
            // through the exchange table to the target scene name shown in the dialog.
            if (collider.gameObject.name.StartsWith("transfer_"))
            {
                string temp = collider.gameObject.name.Substring("transfer_".Length);
                int id = int.Parse(temp);
                DictSceneExchange.Model sceneExchageModel = DictDataManager.Instance.dictSceneExchange.GetModel(id);
                DictScene.Model desSceneModel = DictDataManager.Instance.dictScene.GetModel(sceneExchageModel.target_sence_id);
                string desSceneName = desSceneModel.scene_name; 
                BoxManager.intance.CreateTextTipWithTitle(LanguageManager.Instance.GetText("common", "OK"), LanguageManager.Instance.GetText("common", "cancel"), string.Empty, string.Format(LanguageManager.Instance.GetText("common", "IsGoSpace"), desSceneName), (confirm) => {
                    if (confirm)
                    {
                        // Only a confirmed dialog asks the scene manager to move this actor
                        // through the gate.
                        SceneManager.Instance.OnCollideTransferGate(this, id);
                    }
                });
            }
        }

        private  void OnMouseDown()
        {
            // Unity calls this when the actor's collider is clicked. The touch manager decides
            // what happens next.
            ActorTouchMgr.Inst.OnActorTouch(this);
        }

        public void StartMovePos(Vector3 targetPos, float moveSpeed)
        {
            // Enables per-frame playback movement toward targetPos and reports a Move state to the
            // engine with a Vector3.one joystick.
            IsPlaybackMoveActive = true;
            m_targetPos = targetPos;
            m_moveSpeed = moveSpeed;

            Vector3 joystick = Vector3.one;
            CysaVel.SceneEvent_Battle_LogicToScene_Move.State state = SceneEvent_Battle_LogicToScene_Move.State.Move;
            SceneManager.Instance.m_battleEngine.exportDataUtil.ExportMoveData(instHeroData, joystick, state);
        }

        public void EndMovePos(Vector3 targetPos)
        {
            // Stops playback, snaps the actor to the target, and reports an End state with a zero
            // joystick.
            IsPlaybackMoveActive = false;
            m_moveSpeed = 0;

            LocalPosition = targetPos;

            Vector3 joystick = Vector3.zero;
            CysaVel.SceneEvent_Battle_LogicToScene_Move.State state = SceneEvent_Battle_LogicToScene_Move.State.End;
            SceneManager.Instance.m_battleEngine.exportDataUtil.ExportMoveData(instHeroData, joystick, state);
        }

        private Vector3 m_targetPos = Vector3.zero;
        private float m_moveSpeed = 0;
        public void UpdatePos()
        {
            // While the speed is positive, the engine hero moves and rotates toward the target. A
            // speed of 0 or less ends the move on the next OrderUpdate and snaps to the target.
            if (m_moveSpeed > 0)
            {
                instHeroData.MMOMoveRotationToPosition(m_targetPos, m_moveSpeed);
            }
            else
            {
                EndMovePos(m_targetPos);
            }
        }
    }
}
