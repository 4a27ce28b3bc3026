/*
 * Adds player-specific behaviour on top of ModelBase. After the hero model loads, it may load
 * equipment, resets the mesh frame weapon and adds a shadow whose kind depends on quality
 * settings. Play chooses between a baked mesh frame animation and the normal animation. Show and
 * Hide toggle weapon effects and shadows. DestroyModel releases the shadow, the mesh animation,
 * talisman children and equipment before the base teardown.
 */
using Battle.Engine;
using CysaVel;
using UnityEngine;

namespace Battle
{
public class PlayerModel : ModelBase
    {
	    /// <summary>
	    /// This is null until the first Play that passes the mesh checks creates it through
	    /// CreateMeshFrameAnimation.
	    /// </summary>
	    protected MeshFrameAnimation meshFrameAnimation;
		protected bool usingMeshAnimation = true;  // 该对象是否使用mesh序列帧动画

        public override void LoadModel()
        {
            base.LoadModel();
        }

        protected override void LoadModelDone(GameObject model, object userData, LoadASyncer loadASyncer)
        {
            base.LoadModelDone(model, userData, loadASyncer);

            // Equipment loads only when there is no fake resource path and the model is not
            // simple. For PLAYER objects, the body stays hidden until the equipment callback shows
            // it again. The callback rechecks actor because it runs after the load finishes.
            if (m_fakeRespath.Length <= 0 && !actor.IsSimpleModel)
            {
                if (actor.instHeroData.objType == ObjType.PLAYER)
                {
                    SetHeroModelActive(false);
                }

                LoadEquipModel(true, () =>
                {
                    if (actor != null)
                    {
                        if (actor.instHeroData.objType == ObjType.PLAYER)
                        {
                            SetHeroModelActive(true);
                            actor.AgainEnterCurState();
                        }

                        actor.ToggleRealShadowShow();
                    }
                });
            }


            actor.RefreshTransferEffect();


            //更换英雄模型就必须销毁武器重新播放
            if (meshFrameAnimation != null)
            {
                meshFrameAnimation.DestroyWeapon();
                meshFrameAnimation.Replay();
            }

            AddShadow();       
        }

        private void SetHeroModelActive(bool isActive)
        {
            if (heroModel != null)
            {
                heroModel.SetActive(isActive);
            }
        }

        /// <summary>
        /// Changing equipment also rebuilds the mesh frame weapon and replays it, just as a model
        /// reload does.
        /// </summary>
        public override void RefreshEquip(int equipId, float scale = 1)
        {
            base.RefreshEquip(equipId, scale);

            if (meshFrameAnimation != null)
            {
                meshFrameAnimation.DestroyWeapon();
                meshFrameAnimation.Replay();
            }
        }

        /// <summary>
        /// The shadow is released first, and the mesh animation object is destroyed immediately.
        /// Then children under the BACKWEAPON and BODY hang points and the equipment are removed.
        /// The base teardown runs last.
        /// </summary>
        public override void DestroyModel()
        {
            actor.manager.m_ShadowManager.DestroyActorShadow(actor);

            if (null != meshFrameAnimation)
            {
                GameObject.DestroyImmediate(meshFrameAnimation.gameObject);
                meshFrameAnimation = null;
            }

            DestroyTalisman(HangPointType.BACKWEAPON);
            DestroyTalisman(HangPointType.BODY);

            DestroyEquipModel();

            base.DestroyModel();
        }

        public override void Hide()
        {
            Show(false);
        }

        public override void Show()
        {
            Show(true);
        }

        private void Show(bool show)
        {
            // isShow is recorded even when there is no hero model yet. Only the effect and shadow
            // updates are skipped in that case.
            isShow = show;

            if (heroModel == null) return;

            //展示动作挂点下的武器特效
            if (imono.actionAnimation.gameObject != null)
            {
                // Every child of the action animation transform is toggled, which covers weapon
                // effects attached there.
                foreach (Transform tra in imono.actionAnimation.transform)
                {
                    tra.gameObject.SetActive(show);
                }
            }

            //展示自己Mesh序列帧的武器特效
            if (meshFrameAnimation != null)
            {
                meshFrameAnimation.gameObject.SetActive(show);
            }

            // 视野外隐藏时阴影也隐藏，影响效率
            if (show)
            {
                actor.ToggleRealShadowShow();
            }
            RefreshShadowModelShowOrHide();

        }


        /// <summary>
        /// Quality 0, 1 and any unknown level get a Mesh shadow. Quality 2 gives other players a
        /// Mesh shadow. At quality 2, the local player gets a Dynamic shadow when
        /// CanUseDynamicShadow allows it, and otherwise a Mesh shadow.
        /// </summary>
        public void AddShadow()
        {
            int quality = SceneSettingMgr.Inst.GetCurQuality();

            switch (quality)
            {
                case 0:  // 低品质
                case 1:
                    // 中品质
                    actor.manager.m_ShadowManager.CreateShadow(actor, ShadowType.Mesh);
                    break;
                case 2:
                    // 高品质
                    if (!actor.isLocalPlayer)
                    {
                        // 其他玩家YB创建一个贴花

                        actor.manager.m_ShadowManager.CreateShadow(actor, ShadowType.Mesh);
                    }
                    else
                    {
                        // 本地玩家看支不支持镜头变化，若头晃动，就用一个实时阴影，否则使用固定阴影
                       
                        if (SceneSettingMgr.Inst.CanUseDynamicShadow())
                        {
                            actor.manager.m_ShadowManager.CreateShadow(actor, ShadowType.Dynamic);
                        }
                        else
                        {
                            actor.manager.m_ShadowManager.CreateShadow(actor, ShadowType.Mesh);
                        }
                    }
                    break;
                default:
                    actor.manager.m_ShadowManager.CreateShadow(actor, ShadowType.Mesh);
                    break;
            }
        }

        public void UpdateShadow()
        {

            AddShadow();
        }

        public void RefreshShadowModelShowOrHide()
        {
            // The shadow shows only when the actor is on the ground, alive and shown. Being in the
            // air, dead or hidden hides it.
            if (!ViewTools.IsInAirByState(actor) &&  !actor.IsDead && actor.IsShow)
            {
                SetShadowModelShowOrHide(true);
            }
            else
            {
                SetShadowModelShowOrHide(false);
            }
        }

        // bIsShow 对应 ActorShadow 的 MeshShadow组件，若为false则隐藏；
        // bUserealshow 则对应 ActorShadow 的 DynamicShadow，扩展用，允许ActorShadow的实时阴影正常显示
        public virtual void SetShadowModelShowOrHide(bool bIsShow)
        {
            bool bUserealshow = false;
 
            if (actor == null)
            {
                return;
            }
            if (bIsShow)
            {
                if (actor.isLocalPlayer)
                {
                    // 最高品质，允许本地玩家使用ActorShadow的实时阴影,这样就不隐藏ActorShadow的任何组件
                    int quality = SceneSettingMgr.Inst.GetCurQuality();
                    if (quality == 2)
                    {
                        bool canUseDynamicShadow = SceneSettingMgr.Inst.CanUseDynamicShadow();
                        if (canUseDynamicShadow)
                        {
                            bIsShow = false;
                            bUserealshow = true;
                        }
                    }
                }
            }

            actor.manager.m_ShadowManager.ShadowHideOrShow(actor, bIsShow, bUserealshow);
        }

        public override void Play(string aniName, WrapMode wrapMode = WrapMode.Once,
            bool rewind = true, float startAnimTime = 0f)
        {
            if (heroModel != null)
            {
				// The mesh path needs the global MeshFrameAnimation flag, this instance's flag and
				// a dictMeshAnimation entry for the model's resource name. Otherwise only the base
				// animation plays.
				if(MeshFrameAnimation.usingMesh && usingMeshAnimation && DictDataManager.Instance.dictMeshAnimation.ContainsModel(actor.instHeroData.modelData.resoureName)) {

					// 是否骑马 骑乘坐下的动作跟主角走 陆行鸟骑乘不跟主角走
					bool isfollow = false;
					// isfollow is true only when riding on a model that is not fake. That keeps
					// the mesh animation from being used while mounted.
					if (actor.actorRide.IsRiding())
					{
						if (!actor.actorModel.IsFakeModel)
						{
							isfollow = true;
						}
					}

					CreateMeshFrameAnimation();

					// 竞技场播放mesh帧动画 镜头始终朝下 其他状态播放原来的动画 镜头方向不变
					if (CysaVel.StageMgr.Inst().GetCurStageType() == CysaVel.EStageType.eStageMMoBattle 
						&& bodyAnim.anim.GetClip(aniName) != null 
						&& !isfollow
						&& meshFrameAnimation.IsAnimUsingMesh(aniName))

					 {
						meshFrameAnimation.Show();

						imono.actionAnimation.transform.localPosition = new Vector3(0,10000,0);

						meshFrameAnimation.Play(aniName);
					}
					else{
						meshFrameAnimation.Hide();

						imono.actionAnimation.transform.localPosition = Vector3.zero;

						base.Play(aniName, wrapMode, rewind, startAnimTime);
					}
				}
				else {
					base.Play(aniName, wrapMode, rewind, startAnimTime);
				}
			}
        }

		// 在特殊情况下是否需要停止使用Mesh序列帧动画
		public void IsusingMeshAnimation(bool isUse)
        {
			usingMeshAnimation = isUse;
		}

        /// <summary>
        /// The mesh animation object is created once and then reused. It is a child of the hero
        /// model rotated -90 degrees on X and built from the body animation, the flash skinned
        /// renderer and both weapon transforms. It starts hidden, and the body animation switches
        /// to renderer-based culling.
        /// </summary>
        private void CreateMeshFrameAnimation()
        {
            if (null == meshFrameAnimation)
            {
                var goMesh = new GameObject("MeshAnimationObject");
                goMesh.transform.SetParent(heroModel.transform);
                goMesh.transform.localEulerAngles = new Vector3(-90, 0, 0);
                goMesh.transform.localPosition = Vector3.zero;
                goMesh.transform.localScale = Vector3.one;


                meshFrameAnimation = goMesh.AddComponent<MeshFrameAnimation>();
				meshFrameAnimation.Init(bodyAnim.anim.gameObject, actor.instHeroData.modelData.resoureName, imono.flashAnimation.GetComponent<SkinnedMeshRenderer>(), bodyAnim.anim, imono.leftWeaponTra, imono.rightWeaponTra);

                meshFrameAnimation.Hide();
                bodyAnim.anim.cullingType = AnimationCullingType.BasedOnRenderers;
            }
        }

        #region 符箓相关
        private void DestroyTalisman(HangPointType hang)
        {
            Transform trans = GetMonoTrans(hang);
            if (trans != null)
            {
                int childCount = trans.childCount;
                // Object.Destroy takes effect at the end of the frame, so indexing up to the
                // cached child count stays valid while children are destroyed.
                for (int i = 0; i < childCount; i++)
                {
                    Transform trans2 = trans.GetChild(i);
                    GameObject.Destroy(trans2.gameObject);
                }
            }
        }

        #endregion

    }
}
