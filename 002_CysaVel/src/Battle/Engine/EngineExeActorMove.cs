/*
 * Moves the chosen actors to a scene point, looked up from the current scene's resource id and
 * positionId. The "direct" sub_type snaps the actors there at once and sets their yaw. The "walk"
 * sub_type starts a looping run animation, and OnOrderUpdate then steps the actors along a path on
 * each call until all of them arrive.
 */
namespace Battle.Engine {
    using System.Collections.Generic;
    using UnityEngine;
    using CysaVel;

    /// <summary>
    /// 移动
    /// </summary>
    public class EngineExeActorMove : EngineExeAction {
        /// <summary>
        /// Set only by the walk sub_type. OnOrderUpdate does nothing while this is false.
        /// </summary>
        bool m_moving;
        /// <summary>
        /// Target position and yaw are stored in fields because OnOrderUpdate applies them on later
        /// calls.
        /// </summary>
        Vector3 m_targetPos;
        float m_eluery;
        List<ViewActor> m_va;

        protected override bool OnActionStart(BaseTrigger trigger)
        {
            int posId = int.Parse(vals["positionId"]);
            string curSceneRes = DictDataManager.Instance
                .dictScene.GetModel(SceneManager.Instance.m_roomData.sceneID).sence_res_id;
            DictScenePointManager.Model sp = DictScenePointManager.Instance.GetModel(curSceneRes, posId);
            // If the scene point is missing, the action logs the error and completes without
            // moving anyone.
            if (sp == null) {
                LogFact.Inst().LogError("EngineExeActorMove OnActionStart() scenePoint is null!curSceneRes:"
                    + curSceneRes + "pointId:" + posId);
                return true;
            }
            int roleType = int.Parse(vals["roleId"]);
            m_va = GetViewActor(roleType);
            if (m_va == null) {
                return true;
            }
            m_targetPos = new Vector3(sp.positionx, sp.PositionY, sp.positionz);
            m_eluery = sp.eluery;
            // Walk only starts the animation here; the position changes later, in OnOrderUpdate.
            foreach (var va in m_va) {
                switch (sub_type) {
                    case "walk": {
                        m_moving = true;
                        ViewActor.PlayAnimOnIdle playAnimOnIdle = new ViewActor.PlayAnimOnIdle();
                        playAnimOnIdle.aniName = "run_2";
                        playAnimOnIdle.wrapMode = ViewActor.PlayAnimOnIdle.WrapMode.Loop;
                        va.playAnimOnIdle = playAnimOnIdle;
                        va.OnSwitchPlayAni();
                        break;
                    }
                    case "direct": {
                        // Direct replaces only the Y Euler angle with the point's yaw and keeps
                        // the actor's own X and Z.
                        va.transform.localPosition = m_targetPos;
                        Vector3 eluery = new Vector3(va.transform.localEulerAngles.x, m_eluery, va.transform.localEulerAngles.z);
                        va.transform.localEulerAngles = eluery;
                        break;
                    }
                }
            }
            // Walk returns false, while every other sub_type returns true after its synchronous
            // work.
            if (sub_type == "walk") {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Each call advances every actor by PathToPosition, using that actor's move speed and its
        /// manager's deltaTime. Actors that arrive get the target yaw and go idle. The method
        /// returns true only when every actor reported arrival in the same call. Actors that
        /// already arrived are stepped and set idle again on later calls until the last one
        /// arrives.
        /// </summary>
        protected override bool OnOrderUpdate()
        {
            if (!m_moving) {
                return false;
            }
            bool ret = true;
            foreach (var va in m_va) {
                bool b = va.instHeroData.PathToPosition(m_targetPos,
                               va.instHeroData.heroAttribtueManager.moveSpeed.value,
                               va.instHeroData.manager.deltaTime,
                               false,
                               0f);
                if (b) {
                    Vector3 eluery = new Vector3(va.transform.localEulerAngles.x, m_eluery, va.transform.localEulerAngles.z);
                    va.transform.localEulerAngles = eluery;
                    va.OnSwitchIdle();
                }
                else {
                    ret = false;
                }
            }
            return ret;
        }
    }
}
