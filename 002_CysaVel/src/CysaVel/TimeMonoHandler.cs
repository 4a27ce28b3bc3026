/*
 * Drives the clock and timer singletons from Unity's frame loop, calling Clock.Update and then
 * TimerMgr.Update once per frame after Init has run in Awake, and again in Start.
 */
using UnityEngine;

namespace CysaVel
{
    /// <summary>
    /// 时间系统主动更新模块
    /// </summary>
    public class TimeMonoHandler : MonoBehaviour
    {
        private Clock clock;
        private TimerMgr timer;

        // 确保实例化成功
        bool isReady;

        void Awake() { Init(); }

        void Start() { Init(); }

        private void Init() {
            clock = Clock.GetInstance();
            timer = (TimerMgr)TimerFactory.GetInstance();
            isReady = true;
        }

        void Update()
        {
            if (isReady)
            {
                if (clock == null) { clock = Clock.GetInstance();}
                // Either instance is fetched again if it has become null before updating.
                if (timer == null) { timer = (TimerMgr)TimerFactory.GetInstance();}
                clock.Update();
                timer.Update();
            }
        }

        void OnApplicationPause(bool pause)
        {
        }
    }
}
