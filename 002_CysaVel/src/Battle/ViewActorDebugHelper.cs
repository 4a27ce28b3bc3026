/*
 * Debug hooks for an EngineHero, driven from the inspector through OnDrawGizmos. Ticking
 * printAttribute dumps attribute info once, counts every descendant transform and logs the count.
 * drawGizmos forwards gizmo drawing to the hero.
 */
using UnityEngine;
using CysaVel;
using Battle.Engine;

namespace Battle
{
    public class ViewActorDebugHelper : MonoBehaviour
    {
        public bool drawGizmos;
        public bool printAttribute;
        public EngineHero engineHeroData;

        void OnDrawGizmos()
        {
            if(engineHeroData != null)
            {
                if (printAttribute)
                {
                    // Reset at once so the flag acts as a one-shot button.
                    printAttribute = false;
                    engineHeroData.heroAttribtueManager.DebugInfVal();
                    int count = 0;
                    Calcu(this.transform, ref count);
                    if (Debug.logger.logEnabled)
                        LogFact.Inst().LogError("count:" + count);
                }

                if (this.drawGizmos)
                    engineHeroData.OnDrawGizmos();
            }
        }

        /// <summary>
        /// Counts every descendant but not trans itself; one child with one grandchild gives 2.
        /// </summary>
        public void Calcu(Transform trans,ref int count)
        {
            foreach (Transform item in trans)
            {
                count++;
                Calcu(item,ref count);
            }
        }

    }

}
