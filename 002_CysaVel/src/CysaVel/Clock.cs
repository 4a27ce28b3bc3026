/*
 * Keeps a millisecond frame clock built from DateTime.Now, plus thin wrappers over Unity's Time
 * values. Each call to Update advances the clock by the real time elapsed since the last call,
 * multiplied by the integer cshapeTimeScale. GetInstance creates the single instance lazily and
 * calls Start, which seeds the clock. FrameTime and SysDeltaTime only move when the owner calls
 * Update, once per frame. TimerMgr reads SysDeltaTimeMiliSec on every one of its updates.
 */
using UnityEngine;
using System;

namespace CysaVel
{
    public class Clock
    {       
        static Clock instance;
        public static Clock GetInstance()
        {
            if (instance == null)
            {
                instance = new Clock();
                instance.Start();
            }
            return instance;
        }

        public static bool ApplicationPause = false;
        private long localSysTime;              //windows标准时间戳，单位是系统帧开始到UPDATE的间隔，eg：21421289041
        /// <summary>
        /// 猫系统帧开始到UPDATE的持续时间
        /// </summary>
        private long frameTime;

        private long lastFrameTime;
        /// <summary>
        /// Integer multiplier applied to each real-time delta. A value of 1 keeps real time, and 0
        /// freezes frameTime while localSysTime keeps tracking the wall clock.
        /// </summary>
        private int cshapeTimeScale = 1;
      
        public void Start()
        {
            StartSysTime();            
        }

        public void Update()
        {
            UpdateSysTime();

        }

        public void Shutdown()
        {
        }

       
        public float GetRealtimeSinceStartup()
        {
            return Time.realtimeSinceStartup;
        }

        public float GetUnityTimeScale()
        {
            return Time.timeScale;
        }

        //慎用
        public void SetUnityTimeScale(float ts)
        {
            Time.timeScale = ts;
        }
        //unity API读取出来的值是被unity缩放过的
        public float GetUnityDeltaTime()
        {
            return Time.deltaTime;
        }

        public float GetUnityDeltaTimeMiliSec()
        {
            return Time.deltaTime * 1000;
        }

        public void SetCShapeTimeScale(int ts)
        {
            cshapeTimeScale = ts;
        }

        public int GetCShapeTimeScale()
        {
            return cshapeTimeScale;
        }

        public void AddCShapeTimeScale()
        {
            cshapeTimeScale++;
        }

        //获得被cshapeTimeScale处理过的系统标准时间和被Unity的timeScale处理过的时间比值
        public float GetSysBalanceTimeScale()
        {
            // An int divided by a float gives a float. For example, a scale of 2 with
            // Time.timeScale 0.5 gives 4. When Time.timeScale is 0, the float division gives
            // infinity (for a positive scale) instead of throwing.
            float balance = cshapeTimeScale / Time.timeScale;
            return balance;
        }

        //当前帧时间 = 当前标准帧时间 + 上一帧和这一真实时间计算增量 * 猫的修改倍
        public long FrameTime
        {
            get { return frameTime; }
        }

        public long SysDeltaTime
        {
            get
            {
                 // Clamped so a negative step, for example from a scale below zero, reads as 0
                 // rather than negative.
                 long deltaTime = frameTime - lastFrameTime;
                 return deltaTime <= 0 ? 0 : deltaTime;
            }
        }

        public float SysDeltaTimeSec
        {
            get
            {
                // For example, a 33 ms step gives 0.033 seconds.
                return SysDeltaTime / 1000.0f;
            }
        }

        public long SysDeltaTimeMiliSec
        {
            get
            {
                return SysDeltaTime;
            }
        }

        private void StartSysTime()                                  //启动 windows 标准时间计时器
        {
            localSysTime = TickToMilliSec(DateTime.Now.Ticks);
            frameTime = localSysTime;
            lastFrameTime = frameTime - 30; //慎用；强制设为30ms，不能设为0。必须，保证第一次SysDeltaTime不为 0
        }

        private long TickToMilliSec(long tick)
        {
            // TicksPerMillisecond is 10000, so 25000 ticks become 2 ms and the sub-millisecond
            // remainder is dropped.
            return tick / TimeSpan.TicksPerMillisecond;
        }

        public void UpdateSysTime()
        {
            // The previous frame time is saved before advancing, so SysDeltaTime is exactly this
            // update's step. Swapping these two lines would always yield 0.
            lastFrameTime = frameTime;
            long deltaTime =  UpdateSysDeltaTime();
            frameTime += deltaTime;
        }

        private long UpdateSysDeltaTime()                          //更新 windows 标准时间计时器 
        {
            long tmpNum = TickToMilliSec(DateTime.Now.Ticks);       //时间 2012/08/29 10:46:12:315
        
            // For example, 16 real ms at scale 3 adds 48 to frameTime. The unscaled wall time is
            // stored, so a scale change affects only later deltas.
            long delta = (tmpNum - localSysTime) * cshapeTimeScale;
            localSysTime = tmpNum;                         //保存的用于下次计算的时间间隔，「转换精度丢失和不同系统手机时间差异」影响下一帧（Update）计时，不影响（Amf3）系统时间处理
            return delta;  //返回之前的时间间隔（子弹计时器使用）
        }
    }
}
