/*
 * Base class for actor views. Init stores the ViewActor, and the other lifecycle hooks (model
 * loading, ordered updates, ready, show, hide, clear) are empty. IsLoadDone reports false unless a
 * subclass overrides it.
 */
using UnityEngine;

namespace Battle
{
    public class ViewBase
    {
        public ViewActor actor{get;protected set;}

        public virtual void Init(ViewActor actor)
        {
            this.actor = actor;
        }

        public virtual void LoadModel()
        {
        }

        public virtual bool IsLoadDone()
        {
            return false;
        }

        public virtual void OrderUpdate()
        {
        }
        public virtual void OrderPreUpdate()
        {
        }
        public virtual void DestroyModel()
        {
        }

        public virtual void Ready()
        {}
        public virtual void Clear()
        {}
        public virtual void Show()
        {}
        public virtual void Hide()
        {}

    }
}
