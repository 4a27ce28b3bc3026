/*
 * Base MonoBehaviour for battle drops. It holds the dropped Item, the actor the drop fell from,
 * the pickup flags and the pooled visual object, and supplies helpers for subclasses. Init only
 * stores its arguments. GetRandomDropPosition picks a ground point near the actor, CreateItemName
 * spawns a floating name label, SendGetEvt raises a Battle_GetDropItem event and Destroy returns
 * the visual to the pool. Update and TimeOverCall are empty here and are overridden in MoveDrop.
 */
using System;
using UnityEngine;
using CysaVel;
namespace Battle
{
    public class DropBase : MonoBehaviour
    {
        /// <summary>
        /// When true, MoveDrop waits for the player to come near (or for a timeout) and then flies
        /// the drop to them; when false it only starts an expiry timer.
        /// </summary>
        public bool m_isSelfGetDrop = false;
        /// <summary>
        /// Copied unchanged into the Battle_GetDropItem event.
        /// </summary>
        public bool m_isEmailSend = false;
        public ViewActor m_actor;
        public CysaVel.Item m_dropItem;
        public GameObject m_DropObj;
        /// <summary>
        /// Half-width of the square scatter area: the x and z offsets are each drawn from [-1.5,
        /// 1.5].
        /// </summary>
        private float m_randomVal = 1.5f;

        public virtual void Init(CysaVel.Item dropModel, ViewActor actor, bool isSelfGetDrop, bool isEmailSend)
        {
            m_isSelfGetDrop = isSelfGetDrop;
            m_isEmailSend = isEmailSend;
            m_actor = actor;
            m_dropItem = dropModel;
        }

        public virtual void Update()
        {

        }

        /// <summary>
        /// Example: an actor at (10, 0, 5) with draws 0.7 and -1.2 gives the candidate (10.7, 0,
        /// 3.8), keeping the actor's height. The candidate is passed to
        /// PositionOnMoveCollideValidate, and its out value is returned.
        /// </summary>
        public virtual Vector3 GetRandomDropPosition(ViewActor actor)
        {
            float randomXPos = UnityEngine.Random.Range(-m_randomVal, m_randomVal);
            float randomZPos = UnityEngine.Random.Range(-m_randomVal, m_randomVal);
            Vector3 posS;
            posS = new Vector3(actor.gameObject.transform.position.x + randomXPos, actor.gameObject.transform.position.y, actor.gameObject.transform.position.z + randomZPos);

            Vector3 posE = Vector3.zero;
            Battle.Engine.CommonUtil.PositionOnMoveCollideValidate(posS, out posE);

            return posE;
        }

        /// <summary>
        /// Looks up the label prefab from the DropItemName entry of DictCommonEffect and takes it
        /// from the pool. It parents the label under the battle view's word-tip anchor with an
        /// identity local transform, then Init places it over pos. Returns null when the pool
        /// yields no object or the object has no DropItemName component.
        /// </summary>
        public virtual DropItemName CreateItemName(string content, Vector3 pos)
        {
            string resName = string.Empty;
            DictCommonEffect.Model effectModel = DictDataManager.Instance.dictCommonEffect.GetModel((int)DictCommonEffectEnum.DropItemName);
            resName = effectModel.resValue;
            GameObject normalArrowObj = GameObjectPoolManager.Instance.GetGameObjectDirect(resName, true);
            if (normalArrowObj != null)
            {
                normalArrowObj.transform.parent = SceneManager.Instance.m_battleView.WordTipMoveWordsOtherAnthor.transform;
                normalArrowObj.transform.localPosition = Vector3.zero;
                normalArrowObj.transform.localEulerAngles = Vector3.zero;
                normalArrowObj.transform.localScale = Vector3.one;

                DropItemName arrowCtr = normalArrowObj.GetComponent<DropItemName>();
                if (arrowCtr != null)
                {
                    arrowCtr.Init(content, pos);
                }

                return arrowCtr;
            }
            return null;
        }

        /// <summary>
        /// Sends the item's class id, object id and count through SceneEventManager. m_dropItem
        /// must be set, because its fields are read directly.
        /// </summary>
        public virtual void SendGetEvt()
        {
            Battle_GetDropItem _tip = new Battle_GetDropItem();
            _tip.classId = m_dropItem.ClassId;
            _tip.objId = m_dropItem.ObjId;
            _tip.numVal = m_dropItem.Num;
            _tip.isEmailSend = m_isEmailSend;
            SceneEventManager.SendEvent(_tip);
        }

        public virtual void TimeOverCall(string a)
        {

        }

        /// <summary>
        /// Returns the visual to the pool and clears the reference, so a second call does nothing.
        /// Subclasses extend this to release their own objects.
        /// </summary>
        public virtual void Destroy()
        {
            if (m_DropObj != null)
            {
                GameObjectPoolManager.Instance.Unspawn(m_DropObj);
                m_DropObj = null;
            }
        }
    }
}
