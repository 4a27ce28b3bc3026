/*
 * For the first five seconds of updates, this lowers the sequence's PlaybackRate by one per second
 * of frame time, about five in all, and then leaves it alone.
 */
using UnityEngine;

namespace JaltaVan
{
    public class AlterPlaybackForASequence : MonoBehaviour
    {
        public USSequencer sequence;
        float runningTime;

        void Update()
        {
            // The timer keeps counting even while no sequence is assigned, so the five-second
            // window starts with the first Update either way.
            runningTime += Time.deltaTime;

            if (!sequence || runningTime > 5.0f)
            {
                return;
            }
            

            sequence.PlaybackRate = sequence.PlaybackRate - (Time.deltaTime * 1);
        }
    }
}
