/*
 * Asks the manager to load resources, then waits until every player, enemy and NPC that can load a
 * model has finished loading or is dead. It then calls Send once. Send tells the battle type's
 * interface that the scene has loaded, then re-enables the UI-root cameras and the optional
 * background and skill-effect cameras. A ten second timeout forces Send even if models are still
 * loading.
 */
namespace Battle.ViewController
{
	using UnityEngine;
    using Battle.Engine;
	using CysaVel;
    using CysaVel.UI;

    /// <summary>
    /// Actor创建完成后进入LoadingState状态。表示前端Actor对象已经生成。
    /// 在进入BattleOver状态时，如果各Actor未加载完，不播放结算模型表现
    /// LoadingState状态存在原因为:快速重进的时候ViewSence有残留Actor
    /// </summary>
    public class LoadingState : BaseViewState
    {
        /// <summary>
        /// Time.time at Enter, in seconds, used as the start point for the ten second timeout.
        /// </summary>
        private float m_time;
        protected bool isSend = false;

        public LoadingState(ViewState state, ViewFSMController controller) : base(state, controller)
        {

        }

        public override void Enter()
        {
            base.Enter();
            isSend = false;
            m_time = Time.time;
            manager.LoadResource();
        }
        public override void Update()
        {
            // There is no return after the timeout call, so the loops below still run; isSend
            // keeps Send from acting a second time.
            if (Time.time - m_time > 10)
            {
                Send();
            }
            foreach( ViewActor item in manager.Players.Values)
            {
                // Any single actor still loading ends this frame's check. If no actor blocks, or
                // all three collections are empty, Send runs on the first Update.
                if (manager.m_ViewModelManager.IsCanLoadModel(item) && !item.LoadModelComplete() && !item.IsDead)
                {
                    return;
                }
            }
            foreach (ViewActor item in manager.Enemys.Values)
            {
                if (manager.m_ViewModelManager.IsCanLoadModel(item) && !item.LoadModelComplete() && !item.IsDead)
                {
                    return;
                }
            }
            foreach (ViewActor item in manager.Npcs.Values)
            {
                if (manager.m_ViewModelManager.IsCanLoadModel(item) && !item.LoadModelComplete() && !item.IsDead)
                {
                    return;
                }
            }

            Send();

        }

        /// <summary>
        /// Runs its body at most once per entry through isSend, which both Enter and Leave reset.
        /// </summary>
        private void Send()
        {
            if (!isSend)
            {
                isSend = true;
                //当场景内所有角色加载完后，切景相关
                manager.viewBattleTypeInterface.OnSceneLoadFinished();

                // This overload skips inactive children, so only cameras on active objects under
                // the UI root are re-enabled.
                Camera[] DontDestroycams = UIManager.Instance.UIRoot.GetComponentsInChildren<Camera>();
                foreach (var cam in DontDestroycams)
                {
                    cam.enabled = true;
                }

                if (UIManager.Instance.UltraBgCamera != null)
                {
                    UIManager.Instance.UltraBgCamera.gameObject.GetComponent<Camera>().enabled = true;
                }

                if (UIManager.Instance.UISkillEffectCamera != null)
                {
                    UIManager.Instance.UISkillEffectCamera.gameObject.GetComponent<Camera>().enabled = true;
                }

                if (UIManager.Instance.FakeBgCamera != null)
                {
                    UIManager.Instance.FakeBgCamera.GetComponent<Camera>().enabled = true;
                }
            }
        }
        public override void Leave()
        {
            m_time = 0;
            isSend = false;
        }
   }
}
