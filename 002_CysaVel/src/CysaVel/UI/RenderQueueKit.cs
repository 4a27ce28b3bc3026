/*
 * Sets every shared material on this object's Renderer to the render queue in queue, on enable and
 * again whenever queue changes at runtime.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class RenderQueueKit : MonoBehaviour {
        public int queue = 2850;

        private int lastQueue;

        void OnEnable()
        {
            lastQueue = queue;
            // sharedMaterials changes the material assets themselves, so other renderers using
            // them get the same queue.
            foreach (Material mat in gameObject.GetComponent<Renderer>().sharedMaterials)
            {
                if (mat != null)
                    mat.renderQueue = queue;
            }
        }

        void Update()
        {
            if (lastQueue != queue)
            {
                OnEnable();
            }
        }
    }
}
