/*
 * Base view for a skill projectile. Init places the object and links it to the engine projector
 * with the same uid. It then loads the effect prefab from the pool via the project and animation
 * tables and parents it under this object. Each OrderedUpdate calls Move, which copies the engine
 * projector's position and forward; subclasses override Move to change the path. Destroy returns
 * the prefab to the pool and destroys this object.
 */
using Battle.Engine;
using CysaVel;
using UnityEngine;

namespace Battle
{
    public class SkillProjector : MonoBehaviour
    {
        public GameObject projectorGameObject;
        public EngineSkillProjector engineProjector;
        /// <summary>
        /// Vector3.one until Init sets the initial forward.
        /// </summary>
        protected Vector3 forward = Vector3.one;
        public Vector3 Forward
        {
            get { return forward; }
            set { forward = value; }
        }

        public virtual void Init(InstProjectData projectData,DictHeroSkillReleaseProject.Model skillProject)
        {
            transform.localPosition = projectData.initPos;
            Forward = projectData.initForward;
            
			engineProjector = SceneManager.Instance.m_battleEngine.heroProjectManager.GetProject(projectData.uid);
            var projectModel = DictDataManager.Instance.dictHeroSkillReleaseProject.GetModel(projectData.projectId);
			var aniResData = DictDataManager.Instance.dictAnimationResource.GetModel(projectModel.animationResId);
            string prefabPath = string.Format("Effect/{0}",aniResData.url);
			// The prefab path is the animation resource url under the Effect folder.
			projectorGameObject = GameObjectPoolManager.Instance.GetGameObjectDirect(prefabPath,true);
            ViewTools.SetViewObjLayer(projectorGameObject,"Battle",true);
            projectorGameObject.transform.SetParent(transform);
            projectorGameObject.transform.localPosition = Vector3.zero;
            projectorGameObject.transform.localRotation = Quaternion.identity;
            projectorGameObject.transform.localScale = Vector3.one;
            // Switching it off and on fires OnDisable and OnEnable, so a reused pooled effect runs
            // its enable logic again.
            projectorGameObject.SetActive(false);  
            projectorGameObject.SetActive(true);    
        }

        public virtual void Move(float fixedDeltaTime)
        {
			// If the engine projector lookup failed, the view stays where Init placed it.
			if(engineProjector != null)
			{
	            transform.localPosition = engineProjector.LocalPosition;
	            transform.forward = engineProjector.Forward;
			}
        }

        public virtual void OrderedUpdate()
        {
            Move(SceneManager.Instance.deltaTime);
        }

        public virtual void Destroy()
        {
            if (projectorGameObject != null)
            {
                GameObjectPoolManager.Instance.Unspawn(projectorGameObject);
                // Set to null so that a second Destroy call does not return the prefab to the pool
                // again.
                projectorGameObject = null;
            }
            
			if(gameObject != null)
			{
				GameObject.Destroy(gameObject);
			}
        }

    }
}
