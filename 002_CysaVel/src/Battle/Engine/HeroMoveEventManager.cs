/*
 * Schedules pooled hero move events through a per-frame state machine driven by each event's state
 * field. CreateEvent puts new events in a cache list. On each unpaused OrderUpdate the cache is
 * drained into the active list or the pause list, resumed events leave the pause list, and a sweep
 * pulls out any active events whose state changed. Only then are the remaining active events
 * stepped. Pause, Continue and Delete only change state, so their effect on list membership shows
 * up at the next OrderUpdate.
 */
using System.Collections.Generic;
namespace Battle.Engine
{
    public class HeroMoveEventManager
    {
        /// <summary>
        /// While true, OrderUpdate does nothing, so no list is moved and no event is stepped.
        /// </summary>
        private bool paused; //是否继续，暂停状态则true,需要继续直接给为false
        private List<HeroMoveLogicEvent> eventList = new List<HeroMoveLogicEvent>(); //当前event
        private List<HeroMoveLogicEvent> pauseList = new List<HeroMoveLogicEvent>();
        private List<HeroMoveLogicEvent> cacheList = new List<HeroMoveLogicEvent>(); //缓存新产生的eveng
        private List<HeroMoveLogicEvent> deathList = new List<HeroMoveLogicEvent>(); //缓存需销毁的Event
        private List<HeroMoveLogicEvent> tempList = new List<HeroMoveLogicEvent>(); //用于批处理的缓存
        public HeroMoveEventManager()
        {
        }
        /// <summary>
        /// 停止EventManager
        /// </summary>
        public void Stop()
        {
            Clear();
            // Clear runs before the flag is set, so the lists are already empty by the time
            // updates stop.
            paused = true;
        }
        /// <summary>
        /// 清理所有数据，所有Event
        /// </summary>
        void Clear()
        {
            // The three transfer passes run first, so each event is routed once more before every
            // list is emptied. The empty checks below have no effect.
            UpdateCacheList();
            UpdatePauseList();
            UpdateLifeCircle();
            if (eventList.Count > 0)
            {
                //当前用户移动事件不为0，
            }
            if (pauseList.Count > 0)
            {
                //暂停的用户移动为不为0
            }
            if (cacheList.Count > 0)
            {
                //当前用户缓存数量不为0
            }
            if (deathList.Count > 0)
            {
                //将被销毁的用户移动事件不为0
            }
            if (tempList.Count > 0)
            {
                //移动事件临时缓存数量不为0
            }
            // Only the manager's references are dropped here; no event is handed back to the pool.
            eventList.Clear();
            pauseList.Clear();
            cacheList.Clear();
            deathList.Clear();
            tempList.Clear();
        }
        /// <summary>
        /// 开始EVENTmanager
        /// </summary>
        public void Start()
        {
            Clear();
            paused = false;
        }
        /// <summary>
        /// 创建一个移动事件，插入到缓存中
        /// </summary>
        /// <returns></returns>
        public HeroMoveLogicEvent CreateEvent(EngineHero hero, UnityEngine.Vector3 dir, double duration, double speed, bool isPuncture, bool accord)
        {
            HeroMoveLogicEvent ret = hero.manager.poolUtil.Spwan<HeroMoveLogicEvent>();
            ret.InitData(hero, dir, duration, speed, isPuncture, accord);
            // The event is in CREATE state here and is not stepped until the next OrderUpdate
            // moves it into the active list.
            cacheList.Add(ret);
            return ret;
        }
        /// <summary>
        /// 逐帧更新
        /// </summary>
        public void OrderUpdate(double deltaTime)
        {
            if (paused)
            {
                //暂停的话，直接返回
                return;
            }
            // The order matters: new and resumed events join the active list, then the sweep
            // removes any whose state is no longer DOING, and only the survivors are stepped.
            UpdateCacheList();
            UpdatePauseList();
            UpdateLifeCircle();
            UpdateDoingList();
        }
        private void UpdateCacheList()
        {
            if (cacheList.Count > 0)
            {
                //将集合中的teh转移到对应的收集列表中，如果是doing,则加入到eventList中
                foreach (HeroMoveLogicEvent teh in cacheList)
                {
                    // AddEvent turns CREATE into DOING. An event already deleted (DEATH) fits
                    // neither branch and is dropped when the cache is cleared.
                    if (teh.state == EventLifeCircle.CREATE || teh.state == EventLifeCircle.DOING)
                    {
                        AddEvent(teh);
                    }
                    else if (teh.state == EventLifeCircle.PAUSE)
                    {
                        pauseList.Add(teh);
                    }
                }
                cacheList.Clear();
            }
        }
        private void UpdatePauseList()
        {
            if (pauseList.Count > 0)
            {
                //将暂停的列表中的teh转移到执行列表中
                tempList.Clear();
                for (int i = 0; i < pauseList.Count; i++)
                {
                    // Only events that Continue set back to DOING move; events still in PAUSE stay
                    // here.
                    if (pauseList[i].state == EventLifeCircle.DOING)
                    {
                        AddEvent(pauseList[i]);
                        tempList.Add(pauseList[i]);
                    }
                }
                // Removal happens in a second pass so that pauseList is not changed while it is
                // being indexed.
                for (int i = 0; i < tempList.Count; i++)
                {
                    pauseList.Remove(tempList[i]);
                }
            }
        }
        private void UpdateLifeCircle()
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                HeroMoveLogicEvent teh = eventList[i];
                switch (teh.state)
                {
                    case EventLifeCircle.CREATE:
                        // An event reset to CREATE is sent back through the cache and re-added on
                        // the next frame's UpdateCacheList.
                        cacheList.Add(teh);
                        break;
                    case EventLifeCircle.PAUSE:
                        pauseList.Add(teh);
                        break;
                    case EventLifeCircle.DEATH:
                        deathList.Add(teh);
                        break;
                }
            }
            if (cacheList.Count != 0)
            {
                for (int i = 0; i < cacheList.Count; i++)
                {
                    // These lists may also hold entries that are not in eventList; Remove leaves
                    // eventList unchanged for those.
                    eventList.Remove(cacheList[i]);
                }
            }
            if (pauseList.Count != 0)
            {
                for (int i = 0; i < pauseList.Count; i++)
                {
                    eventList.Remove(pauseList[i]);
                }
            }
            if (deathList.Count != 0)
            {
                for (int i = 0; i < deathList.Count; i++)
                {
                    eventList.Remove(deathList[i]);
                }
                // Only the death list is emptied here, because cache and pause entries must stay
                // until their own passes route them.
                deathList.Clear();
            }
        }
        private void UpdateDoingList()
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                HeroMoveLogicEvent doingEvent = eventList[i];
                // An event that reaches DEATH during this call stays in eventList until the next
                // frame's sweep.
                doingEvent.OrderUpdate();
            }
        }
        private void AddEvent(HeroMoveLogicEvent teh)
        {
            teh.state = EventLifeCircle.DOING;
            // The check keeps an event from appearing twice if it is routed here more than once.
            if (!eventList.Contains(teh))
            {
                eventList.Add(teh);
            }
        }
        public void Delete(ref HeroMoveLogicEvent teh)
        {
            if (teh != null)
            {
                teh.state = EventLifeCircle.DEATH;
                // The caller's reference is nulled through ref, so the caller cannot use the
                // pooled object after this.
                teh.executer.manager.poolUtil.UnSpwan<HeroMoveLogicEvent>(ref teh);
                teh = null;
            }
        }
        public void Pause(HeroMoveLogicEvent teh)
        {
            if (teh != null && teh.state != EventLifeCircle.DEATH)
            {
                // Any state except DEATH can be paused, including an event that is still cached.
                teh.state = EventLifeCircle.PAUSE;
            }
        }
        public void Continue(HeroMoveLogicEvent teh)
        {
            if (teh != null && teh.state == EventLifeCircle.PAUSE)
            {
                // Only paused events resume; UpdatePauseList moves them back to the active list on
                // the next frame.
                teh.state = EventLifeCircle.DOING;
            }
        }
        public int GetCurrentEventCount()
        {
            // Counts only active events, not cached or paused ones.
            return eventList.Count;
        }
        public void DebugEventLog()
        {
        }
    }
}
