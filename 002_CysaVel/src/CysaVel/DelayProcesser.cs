/*
 * Queues distinct items and hands them one at a time to a callback, from a coroutine started in
 * the constructor. After each item it waits for the delay, so the work is spread over time.
 * Adding, removing and the delay setter all touch the same list that the coroutine drains. Release
 * stops the coroutine for good, since only the constructor starts it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

namespace CysaVel
{
    /// <summary>
    /// 延迟处理器
    /// </summary>
    public class DelayProcesser<T>
    {
        public Void_Object ProcessCB;
        static DelayProcesser<T> _inst;

        YieldInstruction yi;
        Coroutine cot;
        float _delayTime = 0.1f;

        LinkedList<T> linkList = new LinkedList<T>();

        public DelayProcesser()
        {
            Init();
        }

        public void Release()
        {
            if (cot != null)
            {
                RunCoroutine.Stop(cot);
                cot = null;
            }

            Clear();
        }

        void Clear()
        {
            linkList.Clear();
        }

        public float delayTime
        {
            set
            {
                // A new wait object is built only when the value changes, and the coroutine picks
                // it up at its next yield.
                if (_delayTime != value)
                {
                    _delayTime = value;
                    yi = new WaitForSeconds(_delayTime);
                }
            }
        }

        public void AddDelayList(T parameter)
        {
            if (!linkList.Contains(parameter))
            {
                linkList.AddLast(parameter);
            }
        }

        public void RemoveDelayList(T parameter)
        {
            if (linkList.Contains(parameter))
            {
                linkList.Remove(parameter);
            }
        }

        public bool IsContainObj(T parameter)
        {
            return linkList.Contains(parameter);
        }

        void Init()
        {
            yi = new WaitForSeconds(_delayTime);
            cot = RunCoroutine.Run(DelaySender());
        }

        IEnumerator DelaySender()
        {
            while (true)
            {
                while (linkList.Count > 0)
                {
                    // With no callback the item is neither handled nor removed, so the loop keeps
                    // waiting out the delay until ProcessCB is set.
                    if (ProcessCB != null)
                    {
                        object pat = linkList.First.Value;
                        ProcessCB(pat);

                        // Removed after the callback, so IsContainObj still reports the item while
                        // the callback runs.
                        linkList.RemoveFirst();
                    }

                    yield return yi;
                }

                yield return null;
            }
        }
    }
}
