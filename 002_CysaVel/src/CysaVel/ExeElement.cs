/*
 * Abstract base for execution nodes. It holds an optional view actor and two callbacks, onEnter
 * and onExit, which Enter and Exit invoke when they are set; Init does nothing here.
 */
using Battle;

namespace CysaVel
{
    public abstract class ExeElement
    {
        ViewActor       mViewActor;

        /// <summary>
        /// These are single-delegate fields: assigning with = replaces any earlier handler, as
        /// ExeStepGrp.AddStep does.
        /// </summary>
        public Void_Void    onEnter;
        public Void_Void    onExit;

        protected ExeElement() { }

        public ViewActor viewActor
        {
            set
            {
                mViewActor = value;
            }
            get
            {
                return mViewActor;
            }
        }

        public virtual void Init(DataBase data) { }
        public virtual void Enter()
        {
            if (onEnter != null)
            {
                onEnter.Invoke();
            }
        }
        public virtual void Exit()
        {
            if (onExit != null)
            {
                onExit.Invoke();
            }
        }
    }
}
