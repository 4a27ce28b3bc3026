// Stand-in for uSequencer's event base and its two editor attributes: an event fires at FireTime on
// its sequence's clock, is processed for Duration seconds, and acts on AffectedObject.
using System;
using UnityEngine;

namespace JaltaVan
{
    public abstract class USEventBase : MonoBehaviour
    {
        public float FireTime;
        public float Duration;
        public GameObject affectedObject;

        public GameObject AffectedObject { get { return affectedObject; } set { affectedObject = value; } }

        public abstract void FireEvent();
        public abstract void ProcessEvent(float runningTime);
        public virtual void StopEvent() { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class USequencerFriendlyNameAttribute : Attribute
    {
        public readonly string friendlyName;
        public USequencerFriendlyNameAttribute(string friendlyName) { this.friendlyName = friendlyName; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class USequencerEventAttribute : Attribute
    {
        public readonly string eventPath;
        public USequencerEventAttribute(string eventPath) { this.eventPath = eventPath; }
    }
}
