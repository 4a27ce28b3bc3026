/*
 * Singleton that calls RunDelegate callbacks once per frame from a single coroutine, which Init
 * starts through RunCoroutine.Run and Destory stops. RunTime schedules a callback for a fixed
 * number of frames, and RunLoop schedules one until Remove is called. Both remove the delegate
 * before adding, so each delegate has at most one active entry.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace CysaVel
{
    public partial class LogicRunCoroutine
    {
        public delegate void RunDelegate();
        /// <summary>
        /// boop marks a looping entry that is never counted down. A RunTime entry with autoDestory
        /// false is not counted down either, so it runs until Remove.
        /// </summary>
        private class Cell
        {
            public RunDelegate callBack;
            public int count;
            public bool boop;
            public bool autoDestory;
        }

        private static LogicRunCoroutine m_instance;

        public LogicRunCoroutine()
        { }
        public static LogicRunCoroutine Instance
        {
            get
            {
                if (null == m_instance)
                {
                    m_instance = new LogicRunCoroutine();
                    m_instance.Init();
                }
                return m_instance;
            }
        }
        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }

        private List<Cell> m_list;
        private Coroutine crt;
        private void Init()
        {
            m_list = new List<Cell>();
            crt = RunCoroutine.Run(Update());
        }

        private void Destory()
        {
            RunCoroutine.Stop(crt);
        }

        //count大于0生效
        public void RunTime(RunDelegate callBack, int count = 1, bool autoDestory = true)
        {
            // Scheduling a delegate again replaces its earlier entry and restarts the count.
            this.Remove(callBack);
            // A count of 0 or less only removes any existing entry.
            if (count > 0)
            {
                Cell cell = new Cell();
                cell.callBack += callBack;
                cell.count = count;
                cell.boop = false;
                cell.autoDestory = autoDestory;
                m_list.Add(cell);
            }
        }

        public void RunLoop(RunDelegate callBack)
        {
            this.Remove(callBack);
            Cell cell = new Cell();
            cell.callBack += callBack;
            cell.count = 0;
            cell.boop = true;
            m_list.Add(cell);
        }

        public void Remove(RunDelegate callBack)
        {
            // Delegate equality compares the target and the method, so a newly created delegate
            // for the same method on the same object matches.
            m_list.RemoveAll(cell => cell.callBack == callBack);
        }

        private IEnumerator Update()
        {
            while (true)
            {
                this.OnUpdate();
                // Yielding null resumes on the next frame, so OnUpdate runs once per frame.
                yield return null;
            }
        }

        /// <summary>
        /// One pass per frame over the cells scheduled when it starts; a cell that a callback
        /// removed or rescheduled is left alone, and a finished cell is removed.
        /// </summary>
        private void OnUpdate()
        {
            Cell[] cells = m_list.ToArray();
            for (int i = 0; i < cells.Length; i++)
            {
                Cell cell = cells[i];
                if (!m_list.Contains(cell))
                {
                    continue;
                }
                cell.callBack();
                // The count goes down only if the callback left the entry in the list. For
                // example, RunTime(cb, 2) runs on two frames and is then removed.
                if (!cell.boop && cell.autoDestory && m_list.Contains(cell))
                {
                    cell.count--;
                    if (cell.count <= 0)
                    {
                        m_list.Remove(cell);
                    }
                }
            }
        }
    }
}
