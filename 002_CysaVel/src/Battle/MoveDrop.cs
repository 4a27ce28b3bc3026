/*
 * Adds the collect behaviour shared by the gold, goods and anger drops as a two-state machine
 * driven from Update. In StaticDound, a self-collected drop waits until the player is within 1
 * unit or FubenDropGetTime has passed, then calls the subclass's SwitchState(MoveActor); any other
 * drop starts a one-off timer that destroys it. In MoveActor the visual steers toward the player
 * each frame, and on arrival it sends the get event and destroys itself.
 */
using UnityEngine;
using CysaVel;

namespace Battle
{
    public class MoveDrop:DropBase
    {
        public enum DROPTYPE
        {
            StaticDound,
            MoveActor
        }
        /// <summary>
        /// Current state; subclasses set it at the top of SwitchState.
        /// </summary>
        public DROPTYPE m_GoldType= DROPTYPE.StaticDound;
        public float m_StartTime=0;
        /// <summary>
        /// -1 means no expiry timer is running; Destroy stops and removes a running timer and
        /// resets this to -1.
        /// </summary>
        private int m_timerFactoryId = -1;

        public MoveDrop ()
        {}

        public override void Update()
        {
            CheckGoldInfo();
        }

        public void CheckGoldInfo()
        {
            // Nothing happens until a subclass has set m_DropObj; once Destroy clears it, the drop
            // stays idle.
            if (m_DropObj != null)
            {
                switch (m_GoldType)
                {
                    case DROPTYPE.StaticDound:
                        if (m_isSelfGetDrop)
                        {
                            // Distance is measured in 3D from the visual to the player controller.
                            float dis = Vector3.Distance(m_DropObj.gameObject.transform.position, SceneManager.Instance.m_battleView.PlayerObjCtrl.transform.position);
                            if (dis < 1f)
                            {
                                SwitchState(DROPTYPE.MoveActor);
                            }
                            // Example: with FubenDropGetTime 5 and m_StartTime 12, the flight is
                            // forced once scene time reaches 17, however far away the player is.
                            if (SceneManager.Instance.time - m_StartTime >= ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.FubenDropGetTime))
                            {
                                SwitchState(DROPTYPE.MoveActor);
                            }
                        }
                        else if (m_timerFactoryId == -1)
                        {
                            // The config value is multiplied by 1000 for the timer, so 5 becomes
                            // 5000. The stored id keeps this branch from running again and lets
                            // Destroy stop the timer.
                            int _goldTimer = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.FubenDropGetTime) * 1000;
                            m_timerFactoryId = TimerFactory.GetInstance().CreateAndStart(_goldTimer, new Void_String(TimeOverCall), false, true, true);
                        }
                    break;
                    case DROPTYPE.MoveActor:
                        float disTrance = Vector3.Distance(m_DropObj.gameObject.transform.position, SceneManager.Instance.m_battleView.PlayerObjCtrl.transform.position);
                        if (disTrance > 1f)
                        {
                            Vector3 _vec = SceneManager.Instance.m_battleView.PlayerObjCtrl.gameObject.transform.position;
                            // Aims 0.8 units above the player's position, then moves 10 units per
                            // second along the new forward direction in world space, which is
                            // about 0.17 units a frame at 60 fps.
                            Vector3 _heroVec = new Vector3(_vec.x, _vec.y + 0.8f, _vec.z);
                            m_DropObj.gameObject.transform.LookAt(_heroVec);
                            m_DropObj.gameObject.transform.Translate(m_DropObj.gameObject.transform.forward * SceneManager.Instance.deltaTime * 10, Space.World);
                        }
                        else
                        {
                            // Within 1 unit the drop counts as collected. The event is sent before
                            // Destroy clears the visual, and the null check above then stops
                            // further updates.
                            SendGetEvt();
                            Destroy();
                        }
                    break;
                }
            }
            
        }

        /// <summary>
        /// Timer callback: the drop is removed without SendGetEvt, so a drop that is never
        /// collected reports nothing.
        /// </summary>
        public override void TimeOverCall(string a)
        {
            base.TimeOverCall(a);
            Destroy();
        }

        public override void Destroy()
        {
            base.Destroy();
            if(m_timerFactoryId != -1)
            {
                TimerFactory.GetInstance().Stop(m_timerFactoryId);
                TimerFactory.GetInstance().Remove(m_timerFactoryId);
                m_timerFactoryId = -1;
            }
        }

        /// <summary>
        /// Empty here; each subclass swaps its visual to match the given state.
        /// </summary>
        public virtual void SwitchState(DROPTYPE type)
        {

        }
    }
}
