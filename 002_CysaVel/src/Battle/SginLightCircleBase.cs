/*
 * Manages the ring effect drawn at an actor's feet. Ready turns it on only for the main hero. On
 * first activation, SetSignActive creates the effect by adding a SginLigftCircle component on a
 * new child object, choosing the main or other style from the actor's object type and GUID. Show,
 * RefreshActorLigftCircle and the initial setup hide the ring while the actor is in the air and
 * otherwise defer to the component's ground check. OrderUpdate forwards update ticks to the
 * component.
 */
using UnityEngine;
using Battle.Engine;

namespace Battle
{
    public class SginLightCircleBase : ViewBase
    {
        public SginLigftCircle sginLigftCircle;

        public override void Ready()
        {
			base.Ready();
			// Compares against the manager's main hero GUID; every other actor starts with the
			// ring off.
			if (actor.instHeroData.guid == actor.manager.MainHeroGUID)
            {
                SetSignActive(true);
            }
			else
			{
				SetSignActive(false);
			}

        }
        public void SetSignActive(bool signActive)
        {
        
            // actor.signActive is written first because RefreshActorLigftCircle reads it to decide
            // whether to do anything.
            actor.signActive = signActive;
            if(!actor.signActive)
            {
                if (sginLigftCircle != null) { sginLigftCircle.SetSignEffectShow(false); }
            }
            else
            {
                // The effect is built only once; activating again with an existing circle leaves
                // its current visibility untouched. The Show(true) below is then overridden by
                // InitSetSignEffectShow, which hides the ring in the air.
                if (sginLigftCircle == null)
                {
                    AddTargetSignEffect(actor.instHeroData.objType);
                    sginLigftCircle.SetSignEffectShow(true);
                    InitSetSignEffectShow();
                }
            }
            
        }

        public override void OrderUpdate()
        {
            if (sginLigftCircle != null)
            {
                sginLigftCircle.OrderUpdate();
            }
        }

        public override void LoadModel()
        {

        }
        public override void DestroyModel()
        {
            if(sginLigftCircle != null)
            {
                sginLigftCircle.Destroy();
            }
        }

        public override void Hide()
        {
            if (sginLigftCircle != null)
            {
                sginLigftCircle.SetSignEffectShow(false);
            }
        }
        /// <summary>
        /// In the air the ring is hidden; on the ground it shows only if GroundCheckShow agrees.
        /// </summary>
        public override void Show()
        {
            if (sginLigftCircle != null)
            {
                bool boo = false;
                if (!ViewTools.IsInAirByState(actor))
                {
                    boo = sginLigftCircle.GroundCheckShow();
                }
                sginLigftCircle.SetSignEffectShow(boo);
            }
        }
        void InitSetSignEffectShow()
        {

            if (!ViewTools.IsInAirByState(actor))
            {
                sginLigftCircle.SetSignEffectShow(sginLigftCircle.GroundCheckShow());
            }
            else
            {
                sginLigftCircle.SetSignEffectShow(false);
            }
        }
        public void RefreshActorLigftCircle()
        {
            if (!actor.signActive) return;
            // Only rings of otherType are refreshed here; the main player's ring is left to Show,
            // Hide and SetSignActive.
            if (sginLigftCircle != null && sginLigftCircle.sginLigftType == SginLigftCircle.SginLigftType.otherType)
            {
                // Dead or hidden actors also lose the ring, on top of the in-air rule that Show
                // uses.
                if (!ViewTools.IsInAirByState(actor) && !actor.IsDead && actor.IsShow)
                {
                    sginLigftCircle.SetSignEffectShow(sginLigftCircle.GroundCheckShow());
                }
                else
                {
                    sginLigftCircle.SetSignEffectShow(false);
                }
            }
        }
        public virtual void SetSginLigftCircle(SginLigftCircle.SginLigftType sginLigftType)
        {
            if (sginLigftCircle != null)
            {
                sginLigftCircle.SetSginLigftEffect(sginLigftType);
            }
        }
        protected virtual void AddTargetSignEffect(ObjType campType)
        {
            
            // Virtual hook; the default builds the circle from the actor's own data.
            SetTargetSignEffect();
        }

        void SetTargetSignEffect()
        {
            if (actor == null) { CysaVel.LogFact.Inst().LogError("SetTargetSignEffect actor is null."); return; };
            if (actor.instHeroData == null) { CysaVel.LogFact.Inst().LogError("SetTargetSignEffect actor.instHeroData is null. actor.instHeroData =" + actor.name); return; };
            // Only PLAYER and MONSTER actors get a circle. The local player object gets mainType,
            // while other players and all monsters get otherType.
            switch (actor.instHeroData.objType)
            {
                case ObjType.PLAYER:
                    {
                        if (actor.instHeroData.guid == actor.manager.PlayerObjCtrl.instHeroData.guid)
                        {
                            sginLigftCircle = CreateSginLigftCircle();
                            sginLigftCircle.Init(actor, SginLigftCircle.SginLigftType.mainType);
                        }
                        else
                        {
                            sginLigftCircle = CreateSginLigftCircle();
                            sginLigftCircle.Init(actor, SginLigftCircle.SginLigftType.otherType);
                        }
                        break;
                    }
                case ObjType.MONSTER:
                    {
                        sginLigftCircle = CreateSginLigftCircle();
                        sginLigftCircle.Init(actor, SginLigftCircle.SginLigftType.otherType);
                        break;
                    }
            }
        }

        SginLigftCircle CreateSginLigftCircle()
        {
            SginLigftCircle sginLigftCircle = null;
            GameObject gameObject = new GameObject("SignEffect");
            gameObject.transform.SetParent(actor.gameObject.transform);
            // The child sits 0.05 units above the actor's origin with no rotation and unit scale,
            // so it follows the actor's transform.
            gameObject.transform.localPosition = new Vector3(0f, 0.05f, 0f);
            gameObject.transform.localEulerAngles = Vector3.zero;
            gameObject.transform.localScale = Vector3.one;
            sginLigftCircle = gameObject.GetComponent<SginLigftCircle>();
            if (sginLigftCircle == null)
            {
                sginLigftCircle = gameObject.AddComponent<SginLigftCircle>();
            }
            return sginLigftCircle;
        }
    }
}
