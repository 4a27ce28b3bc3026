/*
 * Group node in the execution tree. Entering or exiting it first runs its own callback, then
 * forwards the call to each child in the order the children were added.
 */
using System.Collections.Generic;

namespace CysaVel
{
    public class ExeElemGrp : ExeElement
    {
        List<ExeElement>    mChild = new List<ExeElement>();

        public ExeElemGrp() { }

        /// <summary>
        /// Returns a new array copy on every read, so changing the returned array does not change
        /// the group.
        /// </summary>
        public ExeElement[] child { get { return mChild.ToArray(); } }

        public override void Init(DataBase data)
        {
            base.Init(data);
        }

        public override void Enter()
        {
            base.Enter();
            for(int i = 0; i < mChild.Count; ++i)
            {
                mChild[i].Enter();
            }
        }

        public override void Exit()
        {
            base.Exit();
            for(int i = 0; i < mChild.Count; ++i)
            {
                mChild[i].Exit();
            }
        }

        public virtual void AddElement(ExeElement elem)
        {
            mChild.Add(elem);
        }

        public virtual void RemoveElement(ExeElement elem)
        {
            mChild.Remove(elem);
        }
    }
}
