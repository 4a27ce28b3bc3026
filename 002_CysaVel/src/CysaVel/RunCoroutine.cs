using System.Collections;
using UnityEngine;

namespace CysaVel
{
    /// <summary>
    /// Runs coroutines for the plain classes, which have no MonoBehaviour of their own: one
    /// component on its own object, kept across scene loads, created by GetInst (GameApp.Start) or by
    /// the first Run.
    /// </summary>
    public class RunCoroutine : MonoBehaviour
    {
        private static RunCoroutine inst;

        public static RunCoroutine GetInst()
        {
            if (inst == null)
            {
                GameObject go = new GameObject("RunCoroutine");
                DontDestroyOnLoad(go);
                inst = go.AddComponent<RunCoroutine>();
            }
            return inst;
        }

        public static Coroutine Run(IEnumerator routine)
        {
            return GetInst().StartCoroutine(routine);
        }

        /// <summary>
        /// A null handle (a coroutine never started) is ignored.
        /// </summary>
        public static void Stop(Coroutine crt)
        {
            if (crt != null && inst != null)
            {
                inst.StopCoroutine(crt);
            }
        }

        /// <summary>
        /// Stops every running coroutine and drops the object; the next Run makes a new one.
        /// </summary>
        public static void Release()
        {
            if (inst != null)
            {
                inst.StopAllCoroutines();
                Destroy(inst.gameObject);
            }
            inst = null;
        }
    }
}
