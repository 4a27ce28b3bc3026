// Stand-in for the uSequencer cut-scene sequencer: a sequence plays the events (USEventBase) below it
// on its own clock, scaled by PlaybackRate, and ends when the last event has run its span.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace JaltaVan
{
    public class USSequencer : MonoBehaviour
    {
        public delegate void PlaybackDelegate(USSequencer sequencer);

        public PlaybackDelegate PlaybackStarted;
        public PlaybackDelegate PlaybackStopped;
        public PlaybackDelegate PlaybackFinished;

        public float PlaybackRate = 1f;
        public float RunningTime { get; private set; }
        public bool IsPlaying { get; private set; }

        private readonly List<USEventBase> fired = new List<USEventBase>();

        public void Play()
        {
            if (IsPlaying)
                return;
            bool starting = RunningTime == 0f && fired.Count == 0;
            IsPlaying = true;
            if (starting && PlaybackStarted != null)
                PlaybackStarted(this);
        }

        public void Pause()
        {
            IsPlaying = false;
        }

        public void Stop()
        {
            EndEvents();
            if (PlaybackStopped != null)
                PlaybackStopped(this);
        }

        private void Update()
        {
            if (!IsPlaying)
                return;
            RunningTime += Time.deltaTime * PlaybackRate;
            float end = 0f;
            foreach (USEventBase ev in GetComponentsInChildren<USEventBase>())
            {
                end = Mathf.Max(end, ev.FireTime + ev.Duration);
                if (ev.FireTime > RunningTime)
                    continue;
                if (!fired.Contains(ev))
                {
                    fired.Add(ev);
                    ev.FireEvent();
                }
                if (RunningTime <= ev.FireTime + ev.Duration)
                    ev.ProcessEvent(RunningTime - ev.FireTime);
            }
            if (RunningTime >= end)
            {
                EndEvents();
                if (PlaybackFinished != null)
                    PlaybackFinished(this);
            }
        }

        private void EndEvents()
        {
            IsPlaying = false;
            RunningTime = 0f;
            foreach (USEventBase ev in fired)
                if (ev != null)
                    ev.StopEvent();
            fired.Clear();
        }
    }
}
