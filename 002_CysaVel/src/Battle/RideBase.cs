using UnityEngine;
using Battle.Engine;

namespace Battle
{
	public class RideBase : ViewBase 
	{
        /// <summary>
        /// Set once a load has been requested; RefreshState uses it to request the load on its
        /// first call.
        /// </summary>
        protected bool logicLoadModel = false;
        /// <summary>
        /// True only after LoadModelDone succeeds; Play, PlaySmoke and RefreshState stop early
        /// before that.
        /// </summary>
        protected bool loadModelDone = false;
		protected bool isRiding = false;
        protected LegacyAnimation rideBodyAnim;

		protected LoadASyncer loadModelASyncer;
		/// <summary>
		/// Blocks a second load while one is pending; cleared by a successful callback or by
		/// DestroyModel.
		/// </summary>
		private bool isLoadASync = false;
		private GameObject smokeEffect;
		protected GameObject rideModel;
		
		protected GameObject RideModel
		{
			get{ return rideModel;}
		}

		public DictPartUnitRes.Model unitResModelData	
		{
            get
            {
                // Looked up on every access from the hero's current ride resource id; null means
                // no ride resource, which stops LoadModel.
                return DictDataManager.Instance.dictPartUnitRes.GetModel(actor.instHeroData.heroRideManager.ResId);
            }
		}
        public IMono_Player mono
        {
            get { 
            if (RideModel == null)
            { return null; }
            return rideModel.GetComponent<IMono_Player>(); }
        }

		public RideBase()
		{
		}


		/// <summary>
		/// Syncs actor.rideActive with isRiding when the view becomes ready.
		/// </summary>
		public override void Ready()
		{
			base.Ready ();
			ExchangeActiveRide();
		}

		private void ExchangeActiveRide(){
			if( isRiding				
				){
                actor.rideActive = true;
			}else{
                actor.rideActive = false;
			}
		}

		public override void LoadModel()
		{
			// Only players load a ride, and only when a resource exists, no model is present and
			// no load is pending.
			if(actor.instHeroData.objType != ObjType.PLAYER){
				return;
			}
			if(unitResModelData == null )
			{
				return;
			}
			if( RideModel != null)
			{		
				return;
			}
			if(isLoadASync){
				return;
			}
			logicLoadModel = true;
			LoadRideModelASync();
			return;
		}

		private void LoadRideModelASync(){
			isLoadASync = true;

			string path =FilePathUtils.FixToUnixPath("Models/" + this.unitResModelData.prefab );
			loadModelASyncer = SceneManager.Instance.sceneLoadAsyncManager.LoadASync(path,LoadModelDone);
		}



        protected virtual void LoadModelDone(GameObject model,object userData,LoadASyncer loadASyncer)
        {
            // On a missing actor or model the callback returns with isLoadASync still true, so
            // LoadModel does not start another load until DestroyModel clears the flag.
            if (actor == null)
            {
                CysaVel.LogFact.Inst().LogWarning("modelbase.LoadModelDone  parameter(actor) is null!");
                return;
            }

            if (model == null)
            {
                CysaVel.LogFact.Inst().LogWarning("modelbase.LoadModelDone  parameter(model) is null actor=" + actor.name);
                return;
            }
            rideModel = model;
            rideModel.transform.parent = actor.transform;
            rideModel.transform.localPosition = Vector3.zero;
            rideModel.transform.localRotation = Quaternion.identity;
            rideModel.transform.localScale = Vector3.one;
            //加载动画*
            string path = FilePathUtils.FixFileWithoutExtension(this.unitResModelData.prefab);
            string animFile = DictDataManager.Instance.dictCombineResRole.GetModel(path).path_anim;
            animFile = FilePathUtils.FixPath(animFile);
            animFile = FilePathUtils.FixPathToResources(animFile,PathType.Assets);
            animFile = FilePathUtils.FixAnimPath(animFile);
            rideBodyAnim = new LegacyAnimation(animFile,mono.actionAnimation);

            isLoadASync = false;
            loadModelDone = true;
            // Applies the hero's current ride flag now that the model exists, since RefreshState
            // calls made during the load returned early.
            RefreshState(this.actor.instHeroData.heroRideManager.IsRide ? (int)RideState.Ride : (int)RideState.Normal);
        }

		/// <summary>
		/// Removes the pending async loader from the scene load manager.
		/// </summary>
		public override void Clear()
		{
			if(loadModelASyncer != null)
			{
				SceneManager.Instance.sceneLoadAsyncManager.DeleteASyncer(loadModelASyncer);
			}
        }

		public override void DestroyModel()
		{
			Clear();
			// Flags are reset before the model check, so even without a model a later LoadModel
			// can start a fresh load.
			logicLoadModel  = false;
			loadModelDone = false;
			isLoadASync = false;
			isRiding = false;
			if(RideModel == null)
			{
				return;
			}
			if(rideModel != null)
			{
				GameObjectPoolManager.Instance.Unspawn(rideModel);
				GameObject.DestroyImmediate(rideModel);
				rideModel = null;
			}
			if(smokeEffect != null)
			{
				GameObjectPoolManager.Instance.Unspawn(smokeEffect);
				GameObject.DestroyImmediate(smokeEffect);
				smokeEffect = null;
			}
            rideBodyAnim = null;
		}
		

		public override void Show()
		{
			if(isRiding)
			{
				if(RideModel == null)
				{
					return;
				}
				RideModel.SetActive(true);
			}
		}

		public override void Hide()
		{
			if(rideModel == null)
			{
				return;
			}
			rideModel.SetActive(false);
		}

        public virtual void SetShadowModelShowOrHide(bool isShow)
        {
            actor.manager.m_ShadowManager.ShadowHideOrShow(actor, isShow);
        }

		public virtual void RefreshState(int newRideState)
		{
			if( logicLoadModel == false)
			{				
				LoadModel();
			}
			if( loadModelDone == false)
			{
				return;
			}

			// Any state other than Normal counts as riding, even for a fake model, where the ride
			// stays hidden and the rider keeps a standing position and shadow.
			isRiding = (newRideState != (int)RideState.Normal);
			this.ExchangeActiveRide();
			if( newRideState == (int)RideState.Normal || actor.actorModel.IsFakeModel == true )
			{
                if (rideModel != null)
                {
                    rideModel.SetActive(false);
                }
                actor.actorModel.ResetModelPosition();
                actor.manager.m_ShadowManager.ChangeShadowState(actor, ShadowState.Stand);
			}
            else
            {
                if (RideModel != null)
                {
                    RideModel.SetActive(true);
                    // The rider is placed on the ride's RIDE hang point; OrderUpdate repeats this
                    // every update to follow the animated bone.
                    actor.actorModel.SetModelPosition(mono.GetBoneTrans(HangPointType.RIDE).position);
                    actor.manager.m_ShadowManager.ChangeShadowState(actor, ShadowState.Ride);
                }
            }

			// Re-entering the current state lets it choose the fitting clip, e.g. the run state
			// switches between the mounted run and run_2.
			actor.AgainEnterCurState();
            actor.ToggleRealShadowShow();
		}

        public override void OrderUpdate()
        {
            if (true == isRiding && 
                false == actor.actorModel.IsFakeModel &&
                null != mono)
            {
                actor.actorModel.SetModelPosition(mono.GetBoneTrans(HangPointType.RIDE).position);
            }
        }

		public virtual void RefreshRideModel(int rideResId)
		{
			DestroyModel();
			LoadModel();
		}
		
		public bool IsRiding(){
			return isRiding;
		}

        /// <summary>
        /// The same clip name is played looping on the ride at the given speed and on the rider at
        /// default speed, so both need a clip of that name.
        /// </summary>
        public virtual void Play(string animName,float speed = 1)
        {
            if (RideModel == null)
            {
                return;
            }

            if (false == loadModelDone)
            {
                return;
            }
            //播放马
            rideBodyAnim.Play(animName,WrapMode.Loop,false,0,speed);

            //播放人 直接播，复用资源上的动画节点
            actor.actorModel.Play(animName, WrapMode.Loop, false, 0);
            return;
        }

        /// <summary>
        /// The smoke effect is taken from the pool on the first enable and parented to the ride
        /// root; a disable before that is a no-op, and later calls toggle both the object and its
        /// particle emission.
        /// </summary>
        public void PlaySmoke(bool enable)
        {
            if (null == RideModel)
            {
                return;
            }

            if (false == loadModelDone)
            {
                return;
            }

            //为空
            if (null == smokeEffect)
            {
                //冲锋烟雾概率为false 不会走进来
                if (false == enable)
                {
                    return;
                }

                //true 一次都没播过
                smokeEffect = GameObjectPoolManager.Instance.GetGameObjectDirect(FilePathUtils.FixToUnixPath("Effect/gongyong_texiao/jiaoxiayancen_zuoqi01"), true);
                smokeEffect.transform.parent = mono.rootTra;
                smokeEffect.transform.localPosition = Vector3.zero;
                smokeEffect.transform.localRotation = Quaternion.identity;
                smokeEffect.transform.localScale = Vector3.one;
            }

            smokeEffect.SetActive(enable);

            ParticleSystem system = smokeEffect.GetComponentInChildren<ParticleSystem>(true);
            ParticleSystem.EmissionModule emission = system.emission;
            emission.enabled = enable;
        }

       
        public void EnableRealShadow(bool enable)
        {
            if (rideModel == null)
            {
                return;
            }

            // Changing a sharedMaterial's shader affects every renderer using that material;
            // passing false changes nothing.
            if (enable == true)
            {
                SkinnedMeshRenderer meshRener = mono.flashAnimation.gameObject.GetComponent<SkinnedMeshRenderer>();
                meshRener.sharedMaterial.shader = Shader.Find("UNOShader/_Library/UNLIT/UNOShaderUNLIT AlphaCutout Diffuse Reflection Rim SH ");
            }
		}

        /// <summary>
        /// Only a Hero-type player with a full model gets a working RideBase; every other case,
        /// including non-player heroes, gets the NoneRideBase placeholder.
        /// </summary>
        public static RideBase GetRideBaseByHeroLogicType(ViewActor actor)
        {
            switch ((HeroLogicType)actor.instHeroData.modelData.heroLogicType)
            {
                case HeroLogicType.Hero:
                    if (actor.instHeroData.objType == ObjType.PLAYER &&
                        actor.IsSimpleModel == false)
                    {
                        return new RideBase();
                    }
                    else
                    {
                        return new NoneRideBase();
                    }

                case HeroLogicType.SimpleModel:
                case HeroLogicType.NihibiModel:
                default:
                    return new NoneRideBase();
            }
        }
	}
}
