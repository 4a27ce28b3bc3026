/*
 * Swaps an actor's animated model for a physics ragdoll, throws it with an explosion force, and
 * removes the ragdoll once it settles. FlyRagdoll first calls LoadRagdoll, which takes the "_phy"
 * prefab from the pool and caches its rigidbodies and pelvis body. It then copies the current pose
 * and transform, hides the actor and starts CheckForRemoveRagdoll. That coroutine polls the pelvis
 * each second, strips the physics components once it rests, and destroys the ragdoll ten seconds
 * later. DestroyModel clears every cached reference, so the next FlyRagdoll reloads from scratch.
 */
using Battle;
using CysaVel;
using UnityEngine;
using System.Collections;
using System;

namespace Battle
{
    public class PhysicsBase : ViewBase
    {
        /// <summary>
        /// Set true only by Show; nothing here sets it back to false.
        /// </summary>
        private bool m_enable = false;
        public bool enable
        {
            get
            {
                return m_enable;
            }
        }

        GameObject ragdollGo;
        AdvancedRagdoll ragdollTool;
        Rigidbody[] rigidbodys;
        Rigidbody pelvisRigidbody;
        /// <summary>
        /// Cached yield objects reused by the coroutine: a one-second poll interval and a
        /// ten-second delay before the ragdoll is destroyed.
        /// </summary>
        WaitForSeconds waitForSeconds = new WaitForSeconds(1.0f);
        WaitForSeconds waitForSeconds1 = new WaitForSeconds(10.0f);
        testRagdoll testUI;

        /// <summary>
        /// Returns false if the model is not set up for a ragdoll, the prefab is missing or it has
        /// no rigidbodies; otherwise applies the force to every body and schedules cleanup.
        /// </summary>
        public bool FlyRagdoll(float force, Vector3 forceSrcPos, float forceRadius,float liftForce)
        {
            if (LoadRagdoll() == false)
            {
                return false;
            }
            // The pose is copied before the actor is hidden, so the ragdoll starts where the
            // animated body stood.
            ragdollTool.SynchRagdollIn(actor.actorModel.GetActionAnimationTrans());
            ragdollTool.transform.localPosition = actor.gameObject.transform.localPosition;
            ragdollTool.transform.localRotation = actor.gameObject.transform.localRotation;

            // The actor is hidden even when the rigidbody check below returns false.
            this.actor.Hide();

            if ((null == rigidbodys) || (rigidbodys.Length <= 0))
            {
                return false;
            }
           
            for (int i = 0; i < rigidbodys.Length; i++ )
            {
                rigidbodys[i].AddExplosionForce(force, forceSrcPos,forceRadius, liftForce);
            }

            CysaVel.RunCoroutine.Run(CheckForRemoveRagdoll());

            return true;
        }

        public override void LoadModel()
        {
            base.LoadModel();
        }

        /// <summary>
        /// The pelvis counts as settled when it sleeps or its speed drops below 0.5; for example,
        /// 0.3 units per second stops the polling.
        /// </summary>
        IEnumerator CheckForRemoveRagdoll()
        {
            if (null != ragdollGo)
            {
                while (true)
                {
                    yield return waitForSeconds;
                    if (null == pelvisRigidbody)
                    {
                        break;
                    }
                    float velThres = 0.5f;
                    if (pelvisRigidbody.IsSleeping() || pelvisRigidbody.velocity.magnitude < velThres)
                    {
                        RemoveAllRigidbody();
                        break;
                    }
                }

                // DestroyModel may have destroyed and cleared the ragdoll during the polling, so
                // there is nothing left to destroy.
                if (null == ragdollGo)
                {
                    yield break;
                }
                yield return waitForSeconds1;
                GameObject.Destroy(ragdollGo);
                ragdollGo = null;

            }
        }

        private bool LoadRagdoll()
        {
            DictCombineResRole.Model model = DictDataManager.Instance.dictCombineResRole.GetModel(this.actor.instHeroData.modelData.resoureName);

            // A create_ragdoll value of 0 turns the ragdoll off for this model.
            if (null == model || model.create_ragdoll == 0)
            {
                return false;
            }
            // For example, a resource name of "Knight" loads "Models/Knight_phy".
            string path = "Models/" + this.actor.instHeroData.modelData.resoureName + "_phy";

            ragdollGo = GameObjectPoolManager.Instance.GetGameObjectDirect(path, true);
            if (null == ragdollGo)
            {
                LogFact.Inst().LogWarning("error! not find Root GameObject in prefab[" + path + "],may it is just a log! you can ask jdoe");
                return false;
            }
            ragdollGo.transform.parent = null;
            ragdollGo.transform.localPosition = actor.gameObject.transform.localPosition;
            ragdollGo.transform.localRotation = actor.gameObject.transform.localRotation;

            // Reuses the prefab's AdvancedRagdoll if it has one; otherwise one is added.
            ragdollTool = ragdollGo.GetComponent<AdvancedRagdoll>();
            if (null == ragdollTool)
            {
                ragdollTool = ragdollGo.gameObject.AddComponent<AdvancedRagdoll>();
            }
            rigidbodys = ragdollGo.GetComponentsInChildren<Rigidbody>();
            // If no body matches, this stays null and the coroutine ends at its first check.
            pelvisRigidbody = GetRigidbody("Pelvis");
            
            return true;
        }

        public override void DestroyModel()
        {
            base.DestroyModel();
            if (ragdollGo != null)
            {
                GameObject.Destroy(ragdollGo);
                ragdollGo = null;
            }
            ragdollTool = null;
            rigidbodys = null;
            pelvisRigidbody = null;
            testUI = null;
        }

        public override void Show()
        {
            base.Show();
            
            ragdollGo.SetActive(true);
            m_enable = true;
        }

        public override void Hide()
        {
            // The ragdoll is deactivated before the base view hides itself.
            ragdollGo.SetActive(false);
            base.Hide();
        }

        private void RemoveAllRigidbody()
        {
            for (int i = 0; i < rigidbodys.Length; i++)
            {
                // Bodies whose name contains "Prop" keep their rigidbody and joint, so they go on
                // simulating after the skeleton is frozen.
                if (rigidbodys[i].transform.name.Contains("Prop"))
                {
                    continue;
                }
                CharacterJoint cj = rigidbodys[i].transform.GetComponent<CharacterJoint>();
                GameObject.Destroy(cj);
                GameObject.Destroy(rigidbodys[i]);
            }
        }
        /// <summary>
        /// Returns the first rigidbody whose name contains the given text, or null if none does.
        /// </summary>
        private Rigidbody GetRigidbody(string name)
        {
            Rigidbody rb = null;
            for (int i = 0; i < rigidbodys.Length; i++)
            {
                if (rigidbodys[i].transform.name.Contains(name))
                {
                    rb = rigidbodys[i];
                    break;
                }
            }
            return rb;
        }
    }
}
