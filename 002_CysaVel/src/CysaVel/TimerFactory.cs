/*
 * Holds one ITimer. The first GetInstance creates it as a TimerMgr and calls Init. Release shuts
 * it down and clears it, so the next GetInstance builds and initialises a fresh one.
 */
using UnityEngine;

namespace CysaVel
{
    public class TimerFactory
    {
        private static ITimer instance;
        public static ITimer GetInstance()
        {
            if (instance == null)
            {
                instance = new TimerMgr();
                instance.Init();
            }
            return instance;
        }
        public static void Release()
        {
            if (instance != null)
            {
                instance.Shutdown();
            }
            instance = null;
        }
    }
}
