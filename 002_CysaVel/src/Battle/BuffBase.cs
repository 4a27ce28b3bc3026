/*
 * Attaches a buff's visual effect to an actor. Init stores the actor and buff data, then looks up
 * the buff config by bufferId, takes the effect from the object pool under "Effect/", parents it
 * to the actor's hang point or the manager's noneMountObjAnchor, and positions it. A missing
 * config, empty effect url or pool miss calls Destroy, which returns the effect to the pool and
 * destroys this component's GameObject.
 */
using UnityEngine;
using CysaVel;

namespace Battle
{
    public class BuffBase : MonoBehaviour
    {
        public InstBuffData m_buffData;
        public ViewActor m_actorCtrl;

        public GameObject buffGameObject;

        public virtual void Init(ViewActor actor, InstBuffData buffData)
        {
            m_actorCtrl = actor;
            m_buffData = buffData;

            CreateBuffEffect();
        }

        void CreateBuffEffect()
        {
            DictHeroSkillReleaseBuff.Model buffModel = DictDataManager.Instance.dictHeroSkillReleaseBuff.GetModel(m_buffData.bufferId);
            if (buffModel == null)
            {
                Destroy();
                return;
            }
            if (string.IsNullOrEmpty(buffModel.displayEffectUrl))
            {
                Destroy();
                return;
            }
            string path = "Effect/" + buffModel.displayEffectUrl;
            buffGameObject = GameObjectPoolManager.Instance.GetGameObjectDirect(path,true);
            if (buffGameObject != null)
            {
                ViewTools.SetViewObjLayer(buffGameObject, "Battle",true);
                Transform trans = null;
				if (m_actorCtrl != null)
                {
					FlagModel f = null;
					// Flag heroes resolve hang points through FlagModel; every other actor uses
					// its actorModel.
					if( m_actorCtrl.instHeroData.modelData.heroLogicType == (int)DictHeroLogicTypeEnum.HERO_FLAG ){
						f = m_actorCtrl.actorModel as FlagModel;
					}

					if( f != null )trans = f.GetMonoTrans( (HangPointType)buffModel.bufferPositionType );
					else trans = m_actorCtrl.actorModel.GetMonoTrans( (HangPointType)buffModel.bufferPositionType );
                }

                // With no hang point found, the effect goes under the shared anchor.
                if (trans == null)
                    buffGameObject.transform.SetParent(m_actorCtrl.manager.noneMountObjAnchor.transform);
                else
                    buffGameObject.transform.SetParent(trans);

                buffGameObject.transform.localRotation = Quaternion.identity;
				float posY = EffectBonePos.GetMountPositionY( m_actorCtrl,(HangPointType)buffModel.bufferPositionType );
				// Mount height is divided by the actor's scaleFactor; posY 2 with scaleFactor 2
				// gives local y 1.
				buffGameObject.transform.localPosition = new Vector3(0,posY/(float)m_actorCtrl.instHeroData.scaleFactor,0);
                buffGameObject.transform.localEulerAngles = Vector3.zero;
                buffGameObject.transform.localScale = Vector3.one;

                // Toggling off then on gives the pooled object's components OnDisable and OnEnable
                // even if it was handed back already active.
                buffGameObject.SetActive(false);
                buffGameObject.SetActive(true);
            }
            else
            {
                Destroy();
            }
        }

        public virtual void Destroy()
        {
            if (this.buffGameObject != null)
            {
                 GameObjectPoolManager.Instance.Unspawn(this.buffGameObject);
                 // Clearing the reference keeps a second Destroy call from unspawning the same
                 // object twice.
                 this.buffGameObject = null;
            }
            if (this.gameObject != null)
            {
                GameObject.Destroy(this.gameObject);
            }
        }
    }
}
