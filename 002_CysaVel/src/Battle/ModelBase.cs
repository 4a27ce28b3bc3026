/*
 * Owns the visible model of a battle actor. It picks a resource path, loads the model
 * asynchronously and parents it under the actor, then builds legacy animation wrappers for the
 * body and for whatever weapon sits under each hand transform. Play passes animation names through
 * shield-break and riding rules before they reach the body animation, then sends the original name
 * to the weapon animations. The shared state is heroModel plus two flags: logicLoadModel marks a
 * requested load and loadModelDone marks a finished one, and most methods do nothing until the
 * model exists. Fake-model switching relies on DestroyModel running before LoadModel, because
 * LoadModel returns at once while a model is still held, and a static factory picks the subclass
 * from the hero logic type.
 */
namespace Battle
{
    using System.Collections.Generic;
    using UnityEngine;

    public class ModelBase : ViewBase
    {
        /// <summary>
        /// Null until LoadModelDone stores the loaded model and again after DestroyModel, so nearly
        /// every method checks it before touching the model.
        /// </summary>
        protected GameObject heroModel;//已加载的模型
        /// <summary>
        /// Handle returned by LoadASync, kept so Clear can pass it to DeleteASyncer while a load is
        /// pending.
        /// </summary>
        protected Battle.Engine.LoadASyncer loadModelASyncer;//模型存储结构
        /// <summary>
        /// Set in LoadModel before the async request goes out and reset by DestroyModel, so it
        /// reads true while the model is still on its way.
        /// </summary>
        protected bool logicLoadModel = false;//记录模型加载状态
        /// <summary>
        /// Set at the end of LoadModelDone, just before the actor callback; Play and PlayArmsAnim
        /// do nothing until it is true.
        /// </summary>
        protected bool loadModelDone = false;
        protected LegacyAnimation bodyAnim;//模型动画 根据路径已加载动画文件
        protected LegacyAnimation rightWeaponAnim;//主武器配合动画
        protected LegacyAnimation leftWeaponAnim;//副武器配合动画
        /// <summary>
        /// Kept even while heroModel is null, so a Show or Hide issued during loading is applied
        /// once LoadModelDone runs.
        /// </summary>
        protected bool isShow = true;//是否显示 非战斗隐藏模型
        /// <summary>
        /// While non-empty, this resource name replaces the actor's own model; StartFakeModel sets
        /// it and StopFakeModel clears it.
        /// </summary>
        public string m_fakeRespath = string.Empty;
        /// <summary>
        /// 判斷是否需要顯示
        /// </summary>
        /// <returns></returns>
        public bool IsShowed
        {
            get
            {
                return isShow;
            }
        }
        /// <summary>
        /// Looks up the IMono_Player component on every access instead of caching it, and gives
        /// null when no model is loaded.
        /// </summary>
        protected IMono_Player imono
        {
            get
            {
                if (heroModel == null)
                {
                    return null;
                }
                IMono_Player player = heroModel.GetComponent<IMono_Player>();
                return player;
            }
        }

        /// <summary>
        /// Priority is fixed: a simple-model actor always gets the one fixed model, else a
        /// non-empty fake path wins, else the actor's own resource name; for example m_fakeRespath
        /// "abc" gives "Models/abc" unless IsSimpleModel is true.
        /// </summary>
        private string modelResourcePath
        {
            get
            {
                if (actor.IsSimpleModel)
                {
                    return "Models/" + "wumingxiake_1";
                }
                else if (m_fakeRespath.Length > 0)
                {
                    return "Models/" + m_fakeRespath;
                }

                return "Models/" + actor.instHeroData.modelData.resoureName;
            }
        }

        public float GetAniTime(string name)
        {
           // Reads straight from the action Animation, so it needs a loaded model whose Animation
           // has a clip of that name; GetAniLength goes through bodyAnim and returns 0 instead.
           float aniLength = imono.actionAnimation.GetClip(name).length;
           return aniLength;
 
        }
        public bool IsFakeModel
        {
            get { return m_fakeRespath.Length > 0; }
        }

        public virtual void StartFakeModel(string fakeRespath)
        {
            // Returns early when a fake is already active, so swapping one fake for another needs
            // StopFakeModel first.
            if (IsFakeModel)
            {
                return;//已经是伪模型

            }

   

            // Destroy must come first because LoadModel returns at once while heroModel is set;
            // the path changes between the two calls since modelResourcePath is read only when the
            // new load starts.
            DestroyModel();
            this.m_fakeRespath = fakeRespath;

            LoadModel();

            // After the swap the actor goes back to idle and its riding state is re-applied as 1
            // when riding, else 0, so the new model starts from a consistent pose.
            actor.OnSwitchIdle();

            actor.actorRide.RefreshState(actor.instHeroData.heroRideManager.IsRide ? 1 : 0);
        }

        public virtual void StopFakeModel()
        {
            if (!IsFakeModel)
            {
                return;
            }
            // Same destroy, clear path, reload order as StartFakeModel, ending with the actor's
            // own model.
            DestroyModel();
            this.m_fakeRespath = string.Empty;

            LoadModel();

            actor.OnSwitchIdle();

            actor.actorRide.RefreshState(actor.instHeroData.heroRideManager.IsRide ? 1 : 0);
        }

        //创建模型
        public override void LoadModel()
        {
            // Holding a model makes this a no-op; a caller that wants a new one calls DestroyModel
            // first.
            if (null != heroModel)
            {
                return;
            }
            // The actor's own resource name is required even when a fake or simple-model path
            // would be loaded instead.
            if (string.IsNullOrEmpty(actor.instHeroData.modelData.resoureName))
            {
                return;
            }


            logicLoadModel = true;
            LoadModelASync();
        }

        //异步加载
        private void LoadModelASync() // 异步加载的world 需要自行设置。
        {
            // Only the local player's load asks for direct instantiation; the
            // instantiate-when-done flag is true for every actor.
            bool directIns = actor.isLocalPlayer; // 主角直接加载
            bool directInsWhenDone = true;
            // LoadModelDone is the completion callback; the returned loader is kept for Clear.
            loadModelASyncer = SceneManager.Instance.sceneLoadAsyncManager.LoadASync(modelResourcePath, LoadModelDone, null, directIns, directInsWhenDone);
        }

        //异步加载回调函数
        protected virtual void LoadModelDone(GameObject model, object userData, Battle.Engine.LoadASyncer loadASyncer)
        {
            // Bails out with only a log, so loadModelDone stays false and Play keeps doing
            // nothing.
            if (actor == null)
            {
                CysaVel.LogFact.Inst().LogError("modelbase.LoadModelDone  parameter(actor) is null.   ");
                return;
            }
            if (model == null)
            {
                CysaVel.LogFact.Inst().LogError("modelbase.LoadModelDone  parameter(model) is null.  actor= " + this.actor.name);
                return;
            }

            this.heroModel = model;
            // Parenting under the actor and then resetting the local transform puts the model at
            // the actor's origin.
            heroModel.transform.parent = this.actor.transform;
            ResetModelPosition();

            //---读动作
            if (imono != null)
            {
                // The animation folder comes from the combine-resource entry of the actor's own
                // model; a fake model's entry replaces it only when that entry exists, and the
                // fake is looked up only if the base entry was found.
                DictCombineResRole.Model cr = DictDataManager.Instance.dictCombineResRole.GetModel(actor.instHeroData.modelData.resoureName); // 获取动作路径
                if (cr != null)
                {
                    string path = cr.path_anim;
                    if (IsFakeModel)
                    {
                        DictCombineResRole.Model fakeCr = DictDataManager.Instance.dictCombineResRole.GetModel(this.m_fakeRespath);
                        if (fakeCr != null)
                        {
                            path = fakeCr.path_anim;
                        }

                    }

                    // These three FilePathUtils steps turn the table path into the form
                    // LegacyAnimation loads from; both weapon setups repeat the same chain.
                    path = FilePathUtils. FixPath(path);
                    path = FilePathUtils. FixPathToResources(path, 2);
                    path = FilePathUtils. FixAnimPath(path);
                    bodyAnim = new LegacyAnimation(path, imono.actionAnimation);//加载动作
                }
            }

            // 加载武器动作片
            SetRightWeaponAni();
            // Weapon animations are built from the weapon objects attached at this moment;
            // PlayArmsAnim retries later if either wrapper is still missing.
            SetLeftWeaponAni();

            // Applies the latest Show or Hide request, which may have arrived while the model was
            // loading.
            if (isShow)
                Show();
            else
                Hide();

            // Set before the actor callback so code run from OnModelLoadDoneCallBack already sees
            // IsLoadModelDone as true.
            loadModelDone = true;

            this.actor.OnModelLoadDoneCallBack();
        }

        /// <summary>
        /// 加载右手武器的播放动作
        /// </summary>
        private void SetRightWeaponAni()
        {
            if (heroModel == null) { return; }
            if (imono == null) { return; }
            // Only the first child of the right-hand transform counts as the weapon; its prefab
            // name, passed through FixPrefabName, keys the weapon combine table, and a missing
            // entry leaves rightWeaponAnim null.
            if (imono.rightWeaponTra != null && imono.rightWeaponTra.childCount > 0)
            {
                string weaponName = FilePathUtils.FixPrefabName(imono.rightWeaponTra.GetChild(0).gameObject.name);
                DictCombineResWeapon.Model cr = DictDataManager.Instance.dictCombineResWeapon.GetModel(weaponName);
                if (cr == null) { return; }
                string path = cr.path_anim;
                path = FilePathUtils.FixPath(path);
                path = FilePathUtils.FixPathToResources(path, 2);
                path = FilePathUtils.FixAnimPath(path);
                // Drives the Animation found under the weapon object itself, separate from the
                // body's Animation.
                rightWeaponAnim = new LegacyAnimation(path, imono.rightWeaponTra.GetChild(0).gameObject.GetComponentInChildren<Animation>());//加载动作
            }
        }
        /// <summary>
        /// 加载左手武器的播放动作
        /// </summary>
        private void SetLeftWeaponAni()
        {
            if (heroModel == null) { return; }
            if (imono == null) { return; }
            // Mirrors SetRightWeaponAni for the left-hand transform and leftWeaponAnim.
            if (imono.leftWeaponTra != null && imono.leftWeaponTra.childCount > 0)
            {
                string weaponName = FilePathUtils.FixPrefabName(imono.leftWeaponTra.GetChild(0).gameObject.name);
                DictCombineResWeapon.Model cr = DictDataManager.Instance.dictCombineResWeapon.GetModel(weaponName);
                if (cr == null) { return; }
                string path = cr.path_anim;
                path = FilePathUtils.FixPath(path);
                path = FilePathUtils.FixPathToResources(path, 2);
                path = FilePathUtils.FixAnimPath(path);
                leftWeaponAnim = new LegacyAnimation(path, imono.leftWeaponTra.GetChild(0).gameObject.GetComponentInChildren<Animation>());//加载动作
            }
        }
        public override void Show()
        {
            // The request is recorded before the null check so one made during loading is not
            // lost.
            isShow = true;
            if (heroModel == null)
            {
                return;
            }
            heroModel.SetActive(true);
        }

        public override void Hide()
        {
            // Like Show, records the request even when no model exists yet.
            isShow = false;
            if (heroModel == null)
            {
                return;
            }
            heroModel.SetActive(false);
        }

        //判断是否已请求加载模型
        public bool IsLoadModelObj()
        {
            return logicLoadModel;
        }

        //判断模型是否已经加载并调用该方法设置heroModel
        public bool IsLoadModelDone()
        {
            return loadModelDone;
        }

        public override void Clear()
        {
            // Deals only with the pending loader; the model and animation wrappers are left to
            // DestroyModel.
            if (loadModelASyncer != null)
            {
                SceneManager.Instance.sceneLoadAsyncManager.DeleteASyncer(loadModelASyncer);
            }
        }

        public override void DestroyModel()
        {
            // The loader is handed to DeleteASyncer before the flags are reset, covering a load
            // that is still in flight.
            Clear();

            // Flags are reset even when no model exists, so a dropped pending load also reads as
            // not requested.
            logicLoadModel = false;
            loadModelDone = false;
            if (null == heroModel)
            {
                return;
            }

            //---clear动作
            if (bodyAnim != null)
            {
                // Clips are unloaded through the wrappers before the model is unspawned, while
                // their Animation components are still attached.
                bodyAnim. UnloadAllInvalidAnimationClip();
            }
            if (leftWeaponAnim != null)
            {
                leftWeaponAnim.UnloadAllInvalidAnimationClip();
            }
            if (rightWeaponAnim != null)
            {
                rightWeaponAnim.UnloadAllInvalidAnimationClip();
            }
            // Equipment attached by the equip changer is unloaded from the model before the model
            // goes to GameObjectPoolManager.Unspawn.
            CysaVel.EquipChangeMgr.Clone().Unload(heroModel);

            GameObjectPoolManager.Instance.Unspawn(heroModel);
            heroModel = null;
            // Dropping the wrappers makes Play, IsPlaying and the pause helpers no-ops and makes
            // PlayArmsAnim rebuild the weapon animations after the next load.
            bodyAnim = null;
            leftWeaponAnim = null;
            rightWeaponAnim = null;
        }

        public virtual void Flash()
        {
            if (heroModel == null)
            {
                return;
            }
            if (null == imono)
            {
                return;
            }
            if (imono.flashAnimation == null)
            {
                return;
            }

            // The fixed AttackFlash clip on the separate flash Animation is skipped for simple
            // models as well as when any link of the component chain is missing.
            if (actor.IsSimpleModel)
            {
                return;
            }

            imono.flashAnimation.Play("AttackFlash");
        }

        public virtual bool isContain(string aniname)
        {
            // Without a body animation wrapper no clip counts as present.
            if (bodyAnim == null)
            {
                return false;
            }
            return bodyAnim.isContain(aniname);
        }
        //动作播放
        public virtual void Play(string aniName, WrapMode wrapMode = WrapMode.Once, bool rewind = true, float startAnimTime = 0)
        {
            if (heroModel == null)
            {
                return;
            }
            if (!IsLoadModelDone())
            {
                return;
            }
            // While the shield is broken every request plays a break variant: "break" passes
            // unchanged and "run" becomes "run_break"; nothing plays on the body if bodyAnim is
            // null.
            if (this.actor.instHeroData.heroAttribtueManager.shieldBreak) //护盾破坏 播放攻击back动作
            {
                if (this.bodyAnim != null)
                {
                    if (aniName == "break")
                    {
                        bodyAnim.Play(aniName, wrapMode, rewind, startAnimTime);
                    }
                    else
                    {
                        bodyAnim.Play(aniName+"_break", wrapMode, rewind, startAnimTime);
                    }

                }
            }
            else{
                if (bodyAnim != null)
                {
                    // Riding rewrites names only for the real model; a fake model plays the plain
                    // name even while riding.
                    if (actor.actorRide.IsRiding() && !actor.actorModel.IsFakeModel)
                    {
                        // Only two riding clips are reachable: "run_2" and "run" become
                        // "ride_run", "idle" becomes "ride_idle", and any other name, such as
                        // "attack" giving "ride_attack", plays nothing on the body.
                        string nameRide = "ride_" + aniName;
                        if (nameRide.Equals("ride_run_2"))
                        {
                            nameRide = "ride_run";
                        }
                        if (nameRide.Equals("ride_run") || nameRide.Equals("ride_idle"))
                        {
                            bodyAnim.Play(nameRide, wrapMode, rewind, startAnimTime);
                        }
                    }
                    else
                    {
                        bodyAnim.Play(aniName, wrapMode, rewind, startAnimTime);
                    }
                }
            }
          
            // Weapons always get the original, unrewritten name, whichever branch ran above.
            PlayArmsAnim(aniName, wrapMode, rewind, startAnimTime);//同时播放武器动作
        }

        /// <summary>
        /// 播放武器动作
        /// </summary>
        /// <param name="animName"></param>
        /// <param name="wrapMode"></param>
        /// <param name="rewind"></param>
        /// <param name="startAnimTime"></param>
        private void PlayArmsAnim(string animName, WrapMode wrapMode = WrapMode.Once, bool rewind = true, float startAnimTime = 0)
        {
            if (!IsLoadModelDone())
            {
                return;
            }
            if (imono != null)
            {
                // The arm-animation table is keyed by the actor's own resource name even while a
                // fake model is shown; a name it does not list plays nothing on either weapon.
                if (!DictDataManager.Instance.dictHeroAnimation.HasArmAnim(actor.instHeroData.modelData.resoureName, animName))
                {
                    return;
                }
                // A wrapper missing since load time, for example when the weapon was attached
                // after LoadModelDone, is rebuilt here on first use.
                if (rightWeaponAnim == null)
                {
                    SetRightWeaponAni();
                }
                if (rightWeaponAnim != null)
                {
                    rightWeaponAnim.Play(animName, wrapMode, rewind, startAnimTime);
                }
                if (leftWeaponAnim == null)
                {
                    SetLeftWeaponAni();
                }
                if (leftWeaponAnim != null)
                {
                    leftWeaponAnim.Play(animName, wrapMode, rewind, startAnimTime);
                }
            }
        }

        /// <summary>
        /// 返回动画是否在播放
        /// </summary>
        /// <param name="aniName"></param>
        /// <returns></returns>
        public bool IsPlaying(string aniName)
        {
            return bodyAnim != null && bodyAnim.IsPlaying(aniName);
        }

        /// <summary>
        /// 获取动画名称动作
        /// </summary>
        /// <param name="aniName"></param>
        /// <returns></returns>
        public AnimationState GetAnimState(string aniName)
        {
            if (bodyAnim != null)
            {
                // A clip already on the Animation is returned directly; otherwise it is loaded on
                // demand from animPath and the name joined with no separator, then added.
                if (bodyAnim.anim.GetClip(aniName) != null)
                {
                    return bodyAnim.anim[aniName];
                }

                string aniPath = bodyAnim.animPath + aniName;
                Object res = LegacyAnimation.LoadAnimationClip(aniPath);
                if (res != null)
                {
                    AnimationClip ac = res as AnimationClip;
                    // The clip is added under its own asset name but read back by aniName, so the
                    // two need to match for the indexer to find it.
                    bodyAnim.anim.AddClip(ac, ac.name);
                    return bodyAnim.anim[aniName];
                }

                // Logged only when bodyAnim exists but the clip can be neither found nor loaded; a
                // missing bodyAnim returns null without a log.
                CysaVel.LogFact.Inst().LogError("GetAnimState() Not Find AnimationState Error! aniName:" + aniName);
            }
            return null;
        }

        /// <summary>
        /// 采样
        /// </summary>
        public void Sample()
        {
            if (bodyAnim != null)
            {
                // Makes the body Animation evaluate its current state immediately instead of
                // waiting for the next frame update.
                bodyAnim.anim.Sample();
            }
        }

        public float GetAniLength(string aniName)
        {
            if(bodyAnim != null)
            {
                return bodyAnim.GetAniLength(aniName);
            }
            // Zero stands for an unknown length when no body animation exists.
            return 0;
        }

        //获取骨骼的Transform信息
        public virtual Transform GetMonoTrans(HangPointType pos)
        {
            if (imono != null)
            {
                // Bone lookup is left to the model's component; null without a loaded model.
                return imono.GetBoneTrans(pos);
            }
            return null;
        }

        /// <summary>
        /// 停止动画
        /// </summary>
        public void PauseAni()
        {
            if (bodyAnim != null)
            { 
                // Pauses through the wrappers, while ModelAnimPause calls Stop and Play on the raw
                // Animation components.
                bodyAnim.Pause();
            }
            if (rightWeaponAnim !=null)
            {
                rightWeaponAnim.Pause();
            }
            if (leftWeaponAnim != null)
            {
                leftWeaponAnim.Pause();
            }
        }
        /// <summary>
        /// 继续播放动画
        /// </summary>
        public void ContinueAni()
        {
            if (bodyAnim != null)
            {
                bodyAnim.Continue();
            }
            if (rightWeaponAnim != null)
            {
                rightWeaponAnim.Continue();
            }
            if (leftWeaponAnim != null)
            {
                leftWeaponAnim.Continue();
            }
        }
        /// <summary>
        /// 卸载动画片段
        /// </summary>
        /// <param name="aniName"></param>
        public virtual void UnloadAnim(string aniName)
        {
            if (bodyAnim != null)
            {
                // The same clip name is unloaded from the body and both weapons, matching how Play
                // sends one name to all three.
                bodyAnim.UnloadInvalidAnimationClip(aniName);
            }
            if (rightWeaponAnim != null)
            {
                rightWeaponAnim.UnloadInvalidAnimationClip(aniName);
            }
            if (leftWeaponAnim != null)
            {
                leftWeaponAnim.UnloadInvalidAnimationClip(aniName);
            }
        }

    	public static ModelBase GetModelBaseByHeroLogicType(ViewActor actor)
        {
            // The stored integer logic type is cast to HeroLogicType; any value not listed below,
            // known or not, gets a plain ModelBase.
            switch ((HeroLogicType)actor.instHeroData.modelData.heroLogicType)
            {
                case HeroLogicType.Hero:
                    return new PlayerModel();
                case HeroLogicType.NihibiModel:
                    return new NoneModel();              
                case HeroLogicType.Stuff:
                    return new StuffModel();
                case HeroLogicType.Truck:
                    return new TruckModel();
                case HeroLogicType.Flag:
                    return new FlagModel();
                default:
                    return new ModelBase();
            }         
        }
        /// <summary>
        /// 获取主角模型上面释放特效挂点的Transform
        /// </summary>
        /// <returns></returns>
        internal Transform GetActionAnimationTrans()
        {
            if (null == imono) { return null; }
          
            // Expects the component's actionAnimation to be set whenever the component exists.
            return imono.actionAnimation.gameObject.transform;
        }

        /// <summary>
        /// 设置动作速度
        /// </summary>
        /// <param name="aniName"></param>
        /// <param name="speed"></param>
        internal void SetAnimSpeed(string aniName,double speed)
        {
            // May load and add the clip through GetAnimState; the double is narrowed to float,
            // where 1 is normal speed.
            AnimationState animState = GetAnimState(aniName);
            if (animState == null)
            {
                return;
            }
            animState.speed = (float)speed;
        }

        internal void ModelAnimPause(bool isPause)
        {
            if (isPause)
            {
                // In Unity, Stop halts every clip on the component and the parameterless Play
                // starts its default clip.
                if (bodyAnim != null && bodyAnim.anim != null)
                {
                    bodyAnim.anim.Stop();
                }
                if (rightWeaponAnim != null && rightWeaponAnim.anim != null)
                {
                    rightWeaponAnim.anim.Stop();
                }
                if (leftWeaponAnim != null && leftWeaponAnim.anim != null)
                {
                    leftWeaponAnim.anim.Stop();
                }
            }
            else 
            {
                if (bodyAnim != null && bodyAnim.anim != null)
                {
                    bodyAnim.anim.Play();
                }
                if (rightWeaponAnim != null && rightWeaponAnim.anim != null)
                {
                    rightWeaponAnim.anim.Play();
                }
                if (leftWeaponAnim != null && leftWeaponAnim.anim != null)
                {
                    leftWeaponAnim.anim.Play();
                }
            }
        }

        internal void ResetModelPosition()
        {
            if (heroModel == null)
            {
                return;
            }
            // Identity local transform keeps the model at the actor's origin, unrotated, at unit
            // scale.
            heroModel.transform.localPosition = Vector3.zero;
            heroModel.transform.localRotation = Quaternion.identity;
            heroModel.transform.localScale = Vector3.one;
        }

        internal void SetModelPosition(Vector3 vector3)
        {
            if (heroModel == null)
            {
                return;
            }
            // Sets a world position, while ResetModelPosition works in the actor's local space.
            heroModel.transform.position = vector3;
        }

        /// <summary>
        /// Runs one batch on a cloned equip changer per call; finCb is wrapped so it may be null,
        /// and object types other than player, monster and NPC build nothing and never call it.
        /// </summary>
        protected void LoadEquipModel(bool isAsyncLoad, CysaVel.Void_Void finCb = null)
        {
            if (heroModel == null)
            {
                //真对性修正 抢旗  刷新模型效果
                return;
            }

            if (actor.instHeroData.isSummon)
            {
                //召唤物 不刷新装备
                return;
            }
            if (actor.IsDestroy)
            {
                //角色正在销毁中 不加载装备
                return;
            }

            switch (actor.instHeroData.objType)
            {
                case Battle.Engine.ObjType.PLAYER:
                    // Explicit equipment in the input data comes first: each entry's part unit is
                    // looked up and applied, and the last argument is false only in CountryBattle
                    // battles.
                    if (0 < actor.instHeroData.equipData.Count)
                    {
                        CysaVel.EquipChanger ec = CysaVel.EquipChangeMgr.Clone();
                        for (int n = 0; n < actor.instHeroData.equipData.Count; ++n)
                        {
                            Battle.Engine.InputData.InputEquipData d = actor.instHeroData.equipData[n];
                            DictPartUnit.Model m = DictDataManager.Instance.dictPartUnit.GetModel(d.equipId);
                            ec.BatchChangeEquip(heroModel,m.partUnitId, m.resId
                                ,(CysaVel.EEquipType) m.equipType
                                ,1.0f,!(SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle));
                        }
                        // The talisman slot is always written: a positive skinId applies that skin
                        // at its scale, otherwise ids 0 and 0 go to the same slot.
                        if (actor.instHeroData.herotalismanManager.skinId > 0)
                        {
                            ec.BatchChangeEquip(heroModel, 0, actor.instHeroData.herotalismanManager.skinId
                               , CysaVel.EEquipType.eBKWeapon, actor.instHeroData.herotalismanManager.skinScale
                               , !(SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle));
                        }
                        else
                        {
                            ec.BatchChangeEquip(heroModel, 0, 0
                               , CysaVel.EEquipType.eBKWeapon, 1.0f
                               , true);
                        }
                        // The talisman body effect is always sent as well, with an empty name when
                        // no scoreSkinId is set.
                        if (!string.IsNullOrEmpty(actor.instHeroData.herotalismanManager.scoreSkinId))
                        {
                            ec.CreateEffectOnHero(heroModel, actor.instHeroData.herotalismanManager.scoreSkinId
                            , EBodyEffectModule.Talisman, HangPointType.BODY, true);
                        }
                        else
                        {
                            ec.CreateEffectOnHero(heroModel, string.Empty
                            , EBodyEffectModule.Talisman, HangPointType.BODY, true);
                        }

                        ec.StartBatchChange(isAsyncLoad, () => { if (finCb != null) { finCb(); } });
                    }
                    else
                    {
                        // Without explicit equipment the hero's equips come from EquipManager;
                        // entries with no model or a resId of 0 or less are skipped, and a null
                        // dictionary builds nothing and never calls finCb.
                        Dictionary<int, CysaVel.Equip> equipInHero = CysaVel.EquipManager.Instance.GetEquipsForHero(actor.instHeroData.heroId);
                        if (equipInHero != null)
                        {
                            CysaVel.EquipChanger ec = CysaVel.EquipChangeMgr.Clone();
                            foreach (KeyValuePair<int, CysaVel.Equip> tObj in equipInHero)
                            {
                                CysaVel.Equip eq = tObj.Value;
                                if (eq.Model != null && eq.Model.resId > 0)
                                {
                                    ec.BatchChangeEquip(heroModel, eq.Model.partUnitId, eq.Model.resId
                                    , (CysaVel.EEquipType)eq.Model.equipType
                                    , 1.0f, !(SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle));
                                }
                            }

                            if (actor.instHeroData.herotalismanManager.skinId > 0)
                            {
                                ec.BatchChangeEquip(heroModel, 0, actor.instHeroData.herotalismanManager.skinId
                                   , CysaVel.EEquipType.eBKWeapon, actor.instHeroData.herotalismanManager.skinScale
                                   , !(SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle));
                            }
                            else
                            {
                                ec.BatchChangeEquip(heroModel, 0, 0
                                   , CysaVel.EEquipType.eBKWeapon, actor.instHeroData.herotalismanManager.skinScale
                                   , true);
                            }
                            if (!string.IsNullOrEmpty(actor.instHeroData.herotalismanManager.scoreSkinId))
                            {
                                ec.CreateEffectOnHero(heroModel, actor.instHeroData.herotalismanManager.scoreSkinId
                                , EBodyEffectModule.Talisman, HangPointType.BODY, true);
                            }
                            else
                            {
                                ec.CreateEffectOnHero(heroModel, string.Empty
                                , EBodyEffectModule.Talisman, HangPointType.BODY, true);
                            }
                            ec.StartBatchChange(isAsyncLoad, () => { if (finCb != null) { finCb(); } });
                        }
                    }
                    break;
                case Battle.Engine.ObjType.MONSTER:
                    {
                        // Monsters use the same explicit list but always pass true as the last
                        // argument and send no talisman changes.
                        if (0 < actor.instHeroData.equipData.Count)
                        {
                            CysaVel.EquipChanger ec = CysaVel.EquipChangeMgr.Clone();
                            for (int n = 0; n < actor.instHeroData.equipData.Count; ++n)
                            {
                                Battle.Engine.InputData.InputEquipData d = actor.instHeroData.equipData[n];
                                DictPartUnit.Model m = DictDataManager.Instance.dictPartUnit.GetModel(d.equipId);
                                ec.BatchChangeEquip(heroModel,m.partUnitId, m.resId
                                    ,(CysaVel.EEquipType) m.equipType
                                    ,1.0f
                                    ,true);
                            }
                            ec.StartBatchChange(isAsyncLoad, () => { if (finCb != null) { finCb(); } });
                        }
                        else
                        {
                            // Default equips skip resId 0 and start synchronously with no
                            // callback, so finCb is never called on this path, and a null result
                            // starts no batch at all.
                            Dictionary<int, CysaVel.Equip> equips = CysaVel.EquipManager.Instance.GenerateHeroDefaultEquips(actor.instHeroData.heroId);
                            CysaVel.EquipChanger ec = CysaVel.EquipChangeMgr.Clone();
                            if (equips != null)
                            {
                                foreach (CysaVel.Equip e in equips.Values)
                                {
                                    if (e.Model.resId == 0)
                                    {
                                        continue;
                                    }
                                    ec.BatchChangeEquip(heroModel,e.Model.partUnitId, e.Model.resId
                                            , (CysaVel.EEquipType)e.Model.equipType
                                            , 1.0f
                                            , true);
                                }
                                ec.StartBatchChange(false, null);
                            }
                        }
                        break;
                    }
                case Battle.Engine.ObjType.NPC:
                    {
                        Dictionary<int, CysaVel.Equip> equipInHero = CysaVel.EquipManager.Instance.GetEquipsForHero(actor.instHeroData.heroId);
                        if (equipInHero != null)
                        {
                            CysaVel.EquipChanger ec = CysaVel.EquipChangeMgr.Clone();
                            foreach (KeyValuePair<int, CysaVel.Equip> tObj in equipInHero)
                            {
                                CysaVel.Equip eq = tObj.Value;
                                if (eq.Model != null && eq.Model.resId > 0)
                                {
                                    int starPart = CysaVel.Equip.GetIdForStar(eq.Model.partUnitId, 0);//npc不管有没有星级全部重置为0级
                                    // The star-0 id is looked up again for its own resId, so both
                                    // the part and its resource match the base level.
                                    int starResId = CysaVel.Equip.GetModel(starPart).resId;

                                    ec.BatchChangeEquip(heroModel, starPart, starResId
                                    , (CysaVel.EEquipType)eq.Model.equipType
                                    , 1.0f, true);
                                }
                            }
                            ec.StartBatchChange(isAsyncLoad, () => { if (finCb != null) { finCb(); } });
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// 刷新装备
        /// </summary>
        /// <param name="equipId"></param>
        /// <param name="scale"></param>
        public virtual void RefreshEquip(int equipId,float scale = 1.0f)
        {
            if (heroModel == null)
            {
                //刷新武器之前判断角色是否未进入战斗,避免报错
                return;
            }

            // Applies a single part right away through a synchronous batch; an id missing from the
            // part table is ignored.
            DictPartUnit.Model m = DictDataManager.Instance.dictPartUnit.GetModel(equipId);
            if (m == null)
            {
                return;
            }
            CysaVel.EquipChanger ec = CysaVel.EquipChangeMgr.Clone();
            ec.BatchChangeEquip(heroModel, m.partUnitId, m.resId
                , (CysaVel.EEquipType)m.equipType
                , scale, true);
            ec.StartBatchChange(false, null);
        }

        public virtual void RefreshTalisman(int talismanId, int skinId,float scale = 1.0f)
        {
            if (heroModel == null)
            {
                //刷新武器之前判断角色是否未进入战斗,避免报错
                return;
            }

            // Writes the given ids straight into the talisman slot with no table lookup and starts
            // the batch synchronously.
            CysaVel.EquipChanger ec = CysaVel.EquipChangeMgr.Clone();
            ec.BatchChangeEquip(heroModel, talismanId, skinId
                , CysaVel.EEquipType.eBKWeapon, scale
                , true);
            ec.StartBatchChange(false, null);
        }

        internal void DestroyEquipModel()
        {
        }

        
        public void RefreshBodyEffect(EBodyEffectModule moduleType,string effectName)
        {
            // Creates the effect at the BODY hang point directly, without starting a batch as the
            // equipment refresh methods do.
            CysaVel.EquipChanger ec = CysaVel.EquipChangeMgr.Clone();
            ec.CreateEffectOnHero(heroModel, effectName
                , moduleType, HangPointType.BODY, true);
        }
    }
}
