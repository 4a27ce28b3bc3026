/*
 * Three SceneEvent subclasses that only pass their type tag to the base class; the start event
 * also carries DialogId, which StoryMgrImpl.OnStoryDialog reads to play that dialog.
 */
using System;

namespace CysaVel
{
    public class Event_CopyAnimStart : SceneEvent
    {
        public int DialogId;
        public Event_CopyAnimStart(int dialogId)
            : base(SceneEvent.Type.SEvt_CopyAnimStart)
        {
            this.DialogId = dialogId;
        }
    }

    public class Event_CopyAnimEnd : SceneEvent
    {
        public Event_CopyAnimEnd()
            : base(SceneEvent.Type.SEvt_CopyAnimEnd)
        {
        }
    }

    public class Event_CopyAnimLoadFin : SceneEvent
    {
        public Event_CopyAnimLoadFin()
            : base(SceneEvent.Type.SEvt_CopyAnimLodFin)
        {
        }
    }
}
