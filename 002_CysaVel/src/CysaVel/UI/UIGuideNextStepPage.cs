/*
 * A UIPage subclass whose DoOpen only runs the base behaviour.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UIGuideNextStepPage : UIPage
    {
        protected override void DoOpen()
        {
            base.DoOpen();
        }
    }
}
