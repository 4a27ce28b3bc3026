/*
 * Shows a pickup near an actor that, once collected, sends a words tip of type ANGER carrying the
 * actor's deadReturnAnger attribute. Init stores the actor and enters StaticDound, which takes a
 * pooled ground effect and places it at a random point near the actor. The MoveDrop update loop
 * may later call SwitchState(MoveActor), which swaps in a flight effect at the same world position
 * and moves it toward the player. SendGetEvt runs when the effect arrives.
 */
using UnityEngine;

namespace Battle
{
    public class DeadReturnAnger:MoveDrop
    {
        public DeadReturnAnger()
        {
        }

        /// <summary>
        /// Base Init is not called, so m_isSelfGetDrop keeps its current value, false by default;
        /// with false, MoveDrop.CheckGoldInfo starts the expiry timer instead of checking distance
        /// to the player.
        /// </summary>
        public void Init(ViewActor actor)
        {
            m_actor = actor;
            SwitchState(DROPTYPE.StaticDound);
        }

        public override void Update()
        {
            base.Update();
        }

        /// <summary>
        /// The base event runs first and reads m_dropItem. The anger amount is read from the
        /// actor's attribute manager when the pickup is collected, not when it spawns.
        /// </summary>
        public override void SendGetEvt()
        {
            base.SendGetEvt();

            CysaVel.WordsTips tip = new CysaVel.WordsTips();
            tip.actor = m_actor;
            tip.wordsType = wordsType.ANGER;
            tip.numVal = m_actor.instHeroData.heroAttribtueManager.deadReturnAnger;
            CysaVel.SceneEventManager.SendEvent(tip);
        }

        public override void SwitchState(DROPTYPE type)
        {
            m_GoldType = type;

            switch (type)
            {
                case DROPTYPE.StaticDound:
                    // Spawn time; CheckGoldInfo compares it with the configured FubenDropGetTime
                    // to force the flight.
                    m_StartTime = SceneManager.Instance.time;
                    string _resName = "Effect/gongyong_texiao/jinbi_tantiao";
                    GameObject _dropObj = GameObjectPoolManager.Instance.GetGameObjectDirect(_resName, true);
                    m_DropObj = _dropObj;
                    m_DropObj.transform.parent = gameObject.transform;
                    // The x and z offsets are each up to 1.5 units around the actor, corrected by
                    // the move-collide check in DropBase.
                    m_DropObj.transform.localPosition = GetRandomDropPosition(m_actor);
                    m_DropObj.transform.localEulerAngles = Vector3.zero;
                    m_DropObj.transform.localScale = Vector3.one;
                    break;
                case DROPTYPE.MoveActor:
                    string _moveResName = "Effect/gongyong_texiao/jinbi_feixing";
                    GameObject _moveDropObj = GameObjectPoolManager.Instance.GetGameObjectDirect(_moveResName, true);
                    // The flight effect takes the ground effect's current world position, so the
                    // pickup lifts off from where it lay. Position is set in world space after
                    // reparenting so that it keeps that spot.
                    if (m_DropObj != null)
                    {
                        Vector3 tempPos = new Vector3();
                        tempPos = m_DropObj.gameObject.transform.position;
                        GameObjectPoolManager.Instance.Unspawn(m_DropObj);

                        m_DropObj = _moveDropObj;
                        m_DropObj.transform.parent = gameObject.transform;
                        m_DropObj.transform.position = tempPos;
                        m_DropObj.transform.localEulerAngles = Vector3.zero;
                        m_DropObj.transform.localScale = Vector3.one;
                    }
                    break;
            }

        }
    }
}
