/*
 * Millisecond timer service. Create gives each timer an id but stages it in timerCache instead of
 * the live tables. Update advances enabled timers in timers, using the Clock's scaled system
 * delta, and in unityTimers, using Unity deltaTime. It fires callbacks whose duration reaches
 * their interval, then UpdateCache moves staged timers into the matching live table and applies
 * staged removals. Because Create and Remove only touch timerCache, calling them inside a callback
 * never modifies a live table while it is being enumerated.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Text;

namespace CysaVel
{
    public class TimerMgr : ITimer
    {
        /// <summary>
        /// duration counts time since the last start or firing and is compared with interval.
        /// elapse keeps accumulating and is never reset by firing or by Start.
        /// </summary>
        private class TTimerData
        {
            public bool enabled;
            public long interval;
            public bool needLoop;
            public Void_String cb;

            public long duration;
            public long lastDuration;
            public long elapse;

            public bool useUnityTime;
            public bool autoDestruct;
            public string userData = string.Empty;
        }

        public enum ETimeType
        {
            eSysTime = 0,     // 系统真实时间 tick
            eUnityTime = 1,   // TimeScale缩放后的时间
        }

        private Dictionary<int, TTimerData> timers = new Dictionary<int, TTimerData>();
        private Dictionary<int, TTimerData> unityTimers = new Dictionary<int, TTimerData>();
        /// <summary>
        /// Pending changes keyed by timer id: a true key stages an add with its data, and a false
        /// key stages a removal with a null value. The table is emptied at the end of each Update.
        /// </summary>
        private Dictionary<int, KeyValuePair<bool, TTimerData>> timerCache = new Dictionary<int, KeyValuePair<bool, TTimerData>>();
        /// <summary>
        /// Next id to hand out. It starts at 1, so 0 is never returned; Shutdown resets it, so ids
        /// are reused afterwards.
        /// </summary>
        private int index = 1;
      
        public TimerMgr() { }

        //释放越界
        public void Shutdown()
        {
            timers.Clear();
            unityTimers.Clear();
            timerCache.Clear();
            index = 1;
        }
        /// <summary>
        /// Builds one message naming the declaring type and method of each callback found in all
        /// three tables, skipping empty entries.
        /// </summary>
        private void Log4Shutdown()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("TimerMgr.Shutdown()运行时仍然遗留的计时器");
            sb.Append("timers:\n");
            foreach (var kv in timers)
            {
                TTimerData timeData = kv.Value;
                if (timeData == null || timeData.cb == null)
                    continue;
                sb.Append("  ");
                sb.Append(timeData.cb.Method.DeclaringType.Name);
                sb.Append(".");
                sb.Append(timeData.cb.Method.Name);
                sb.Append("\n");
            }
            sb.Append("unityTimers:\n");
            foreach (var kv in unityTimers)
            {
                TTimerData timeData = kv.Value;
                if (timeData == null || timeData.cb == null)
                    continue;
                sb.Append("  ");
                sb.Append(timeData.cb.Method.DeclaringType.Name);
                sb.Append(".");
                sb.Append(timeData.cb.Method.Name);
                sb.Append("\n");
            }
            sb.Append("timerCache:\n");
            foreach (var kv in timerCache)
            {
                TTimerData timeData = kv.Value.Value;
                if (timeData == null || timeData.cb == null)
                    continue;
                sb.Append("  ");
                sb.Append(timeData.cb.Method.DeclaringType.Name);
                sb.Append(".");
                sb.Append(timeData.cb.Method.Name);
                sb.Append("\n");
            }
            LogFact.Inst().LogMsg(sb.ToString());
        }
        public int Create(int aInterval, Void_String aCb, bool abNeedLoop = false, bool useUnityTime = false, bool autoDestruct = true)
        {
            TTimerData data = new TTimerData();
            // Intervals are clamped to at least 100 ms, so 30 or a negative value becomes 100.
            if (aInterval < 100)
            {
                aInterval = 100;
            }
            data.interval = aInterval;
            data.needLoop = abNeedLoop;
            data.useUnityTime = useUnityTime;
            data.autoDestruct = autoDestruct;

            // A null callback is stored anyway; when its interval elapses, ExcuteTimeData just
            // disables the timer.
            if (aCb == null)
            {
                LogFact.Inst().LogWarning("Timer callback funtion must be specified!");
            }
            data.cb = aCb;
            data.duration = 0;
            data.lastDuration = 0;
            data.elapse = 0;

            // Replaces any pending entry for this id, including a removal staged before the id was
            // handed out.
            if (!timerCache.ContainsKey(index))
            {
                timerCache.Add(index, new KeyValuePair<bool, TTimerData>(true, data));
            }
            else
                timerCache[index] = new KeyValuePair<bool, TTimerData>(true, data);

            int result = index++;

            // New timers start stopped; Start must be called, which CreateAndStart does.
            Stop(data);

            return result;
        }

        public int CreateAndStart(int aInterval, Void_String aCb, bool abNeedLoop = false, bool useUnityTime = false, bool autoDestruct = true)
        {
            int timerId = this.Create(aInterval, aCb, abNeedLoop, useUnityTime, autoDestruct);
            // Start finds the timer through its staged entry, so it is enabled at once but only
            // begins counting in the Update after UpdateCache has moved it into a live table.
            this.Start(timerId);
            return timerId;
        }

        public void SetUserData(int aId, string data)
        {
            // Checks staged adds first, then the two live tables; unknown ids are ignored. The
            // stored string is what the callback receives.
            if (timerCache.ContainsKey(aId) && timerCache[aId].Key)
            {
                timerCache[aId].Value.userData = data;
            }
            else if (timers.ContainsKey(aId))
            {
                timers[aId].userData = data;
            }
            else if (unityTimers.ContainsKey(aId))
            {
                unityTimers[aId].userData = data;
            }
        }

        public string GetUserData(int aId)
        {
            string result = string.Empty;
            if (timerCache.ContainsKey(aId) && timerCache[aId].Key)
            {
                result = timerCache[aId].Value.userData;
            }
            else if (timers.ContainsKey(aId))
            {
                result = timers[aId].userData;
            }
            else if (unityTimers.ContainsKey(aId))
            {
                result = unityTimers[aId].userData;
            }
            return result;
        }

        public void Remove(int aId)
        {
            // The timer is disabled at once, so it stops counting before the staged removal is
            // applied.
            Stop(aId);
            if (!timerCache.ContainsKey(aId))
            {
                timerCache.Add(aId, new KeyValuePair<bool, TTimerData>(false, null));
            }
            else
            {
                KeyValuePair<bool, TTimerData> tempKV = timerCache[aId];
                // A timer still staged for adding is simply discarded. A staged removal already
                // present is left as is.
                if (tempKV.Key)
                {
                    timerCache.Remove(aId);
                }
            }
        }

        public void Start(int aId)
        {
            TTimerData timerData = GetTimerData(aId);
            if (timerData == null)
            {
                return;
            }

            // Restarting counts from zero again, while elapse keeps its total.
            timerData.duration = 0;
            timerData.lastDuration = 0;
            timerData.enabled = true;
        }

        public void Stop(int aId)
        {
            TTimerData timerData = GetTimerData(aId);
            if (timerData == null)
            {
                return;
            }

            Stop(timerData);
        }

        private void Stop(TTimerData tData)
        {
            tData.enabled = false;
        }

        public bool IsRunning(int aId)
        {
            TTimerData timerData = GetTimerData(aId);
            if (timerData == null)
            {
                return false;
            }

            return timerData.enabled;
        }

        public void Init()
        {
            //释放TimerMgr中存储和计算计时的类，当MonoBehaviour被Destroy时停止所有计时
            GameObject holderObj = GameObject.Find("ComponentAnchor");
            // Requires an active object named ComponentAnchor, since GameObject.Find returns null
            // otherwise. Any existing TimeMonoHandler is destroyed immediately, so only the new
            // one remains.
            Component oldMono = holderObj.GetComponent("TimeMonoHandler");
            if (null != oldMono )
            {
                GameObject.DestroyImmediate(oldMono);
            }

            TimeMonoHandler monoObj = holderObj.AddComponent<TimeMonoHandler>();
        }
        /// <summary>
        /// Only the live tables are searched, so a timer that is still staged reports 0.
        /// </summary>
        public long GetTimePassed(int aId)
        {
            long timePassed = 0;
            TTimerData timerData = null;
            if (timers.ContainsKey(aId))
            {
                timerData = timers[aId];
            }
            else if (unityTimers.ContainsKey(aId))
            {
                timerData = unityTimers[aId];
            }
            if (timerData != null)
            {
                timePassed = timerData.elapse;
            }
            return timePassed;
        }

        public void Update()
        {
            // System timers update before Unity-time timers, and staged changes are merged only
            // after both passes.
            UpdateTimer(timers, ETimeType.eSysTime);
            UpdateTimer(unityTimers, ETimeType.eUnityTime);

            UpdateCache();
        }

        private void UpdateTimer(Dictionary<int, TTimerData> timerDic, ETimeType timeType)
        {
            var iter = timerDic.GetEnumerator();
            while (iter.MoveNext())
            {
                var timerItem = iter.Current;
                TTimerData timeData = timerItem.Value;
                if (!timeData.enabled)
                {
                    continue;
                }
                timeData.lastDuration = timeData.duration;

                switch (timeType)
                {
                    case ETimeType.eSysTime:
                        // This delta is already multiplied by the Clock's integer scale and only
                        // changes when the Clock is updated.
                        long deltaTimeMiliSec = Clock.GetInstance().SysDeltaTimeMiliSec;
                        timeData.duration += deltaTimeMiliSec;
                        timeData.elapse += deltaTimeMiliSec;
                        break;
                    case ETimeType.eUnityTime:
                        // Unity deltaTime follows Time.timeScale. The cast truncates, so 16.7 ms
                        // counts as 16 and the fraction is lost on every update.
                        long deltaTimeMiliSecUnity = (long)Clock.GetInstance().GetUnityDeltaTimeMiliSec();
                        timeData.duration += deltaTimeMiliSecUnity;
                        timeData.elapse += deltaTimeMiliSecUnity;
                        break;
                }

                // Fires at most once per update. With interval 100 and a 250 ms step, the timer
                // fires once and duration resets to 0, so the extra 150 ms is dropped.
                if (timeData.duration >= timeData.interval)
                {
                    ExcuteTimeData(iter.Current.Key, timeData);
                }
            }
        }

        private void ExcuteTimeData(int timerId, TTimerData data)
        {
            if (data == null)
            {
                return;
            }

            if (data.cb != null)
            {
                // A one-shot timer is disabled before its callback runs, so the callback can call
                // Start to re-arm it. The check below then finds it enabled and keeps it.
                if (!data.needLoop)
                {
                    data.enabled = false;
                }
                data.cb(data.userData);

                data.duration = 0;
                data.lastDuration = 0;
            }
            else
            {
                data.enabled = false;
            }

            // Stopped timers with autoDestruct are staged for removal. Without autoDestruct they
            // stay stopped in the table and can be restarted later.
            if (!data.enabled && data.autoDestruct)
            {
                Remove(timerId);
            }
        }

        /// <summary>
        /// Searches the live tables first, then staged adds. An id with only a staged removal
        /// returns null.
        /// </summary>
        private TTimerData GetTimerData(int aId)
        {
            TTimerData timerData = null;
            if (timers.ContainsKey(aId))
            {
                timerData = timers[aId];
            }
            else if (unityTimers.ContainsKey(aId))
            {
                timerData = unityTimers[aId];
            }
            else if (timerCache.ContainsKey(aId))
            {
                KeyValuePair<bool, TTimerData> tempKV = timerCache[aId];
                if (tempKV.Key)
                {
                    timerData = timerCache[aId].Value;
                }
            }
            return timerData;
        }

        private void UpdateCache()
        {
            lock (timerCache)
            {
                if (timerCache.Count <= 0)
                    return;
                var iter = timerCache.GetEnumerator();
                while (iter.MoveNext())
                {
                    KeyValuePair<bool, TTimerData> tempKV = iter.Current.Value;
                    if (tempKV.Key)
                    {
                        int id = iter.Current.Key;
                        TTimerData data = iter.Current.Value.Value;
                        // Each staged timer goes to the table chosen by its useUnityTime flag, and
                        // an id already present is not replaced.
                        if (data.useUnityTime)
                        {
                            if (!unityTimers.ContainsKey(id))
                            {
                                unityTimers.Add(id, data);
                            }
                        }
                        else
                        {
                            if (!timers.ContainsKey(id))
                            {
                                timers.Add(id, data);
                            }
                        }
                    }
                    else
                    {
                        int id = iter.Current.Key;
                        if (timers.ContainsKey(id))
                        {
                            timers.Remove(id);
                        }
                        else if (unityTimers.ContainsKey(id))
                        {
                            unityTimers.Remove(id);
                        }
                    }
                }
                // Clearing after the loop means each staged change is applied exactly once.
                timerCache.Clear();
            }
        }

        /// <summary>
        /// 获得服务器时间
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public DateTime GetCurrServerTime(int time)
        {
            // The Unix epoch, shifted to local time.
            DateTime date = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // Appending seven zeros multiplies the seconds by 10^7, turning them into 100-ns
            // ticks. For example, 60 becomes 600000000 ticks, which is 60 seconds.
            long lTime = long.Parse(time.ToString() + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return date.Add(toNow);
        }
    }
}
