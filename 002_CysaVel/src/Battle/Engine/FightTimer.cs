/*
 * Counts down from the seconds passed to ResetTimer by subtracting each frame's delta, and invokes
 * the stored callback once when the remaining time reaches zero.
 */
using System;
using UnityEngine.UI;
namespace Battle.Engine
{
    public class FightTimer
    {
        private double totalTime = 90; //总时间
        private double currentTime; //当前时间
        private TimeoverCallback timeoverCallback; //时间结束的回调
        public FightTimer()
        {
        }
        public void ResetTimer(TimeoverCallback timeoverCallback, int second)
        {
            totalTime = second;
            this.timeoverCallback = timeoverCallback;
            currentTime = totalTime;
        }
        public void OrderedUpdate(double deltaTime)
        {
            currentTime -= deltaTime;
            if (currentTime <= 0 && timeoverCallback != null)
            {
                //时间结束，调用回调
                TimeoverCallback timerCallbackTemp = timeoverCallback;
                // The field is cleared before the call so later frames do not fire it again, and a
                // callback that calls ResetTimer keeps its new callback.
                timeoverCallback = null;
                timerCallbackTemp();
            }
        }
        public void Clear()
        {
            timeoverCallback = null;
        }
        public int GetCostTime()
        {
            // Rounds elapsed time up: with a total of 90 and 88.4 remaining it returns 2. Time
            // keeps falling after timeout, so this can exceed the total.
            return (int)Math.Ceiling(totalTime - currentTime); //返回已经经过的时间
        }
        public int GetRemaindTime()
        {
            // The cast truncates toward zero, so 88.9 gives 88 and -0.3 gives 0.
            return (int)currentTime;
        }
    }
}
