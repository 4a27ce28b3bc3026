/*
 * Destroys its GameObject after a delay. This starts from Start with the inspector's delTime when
 * isAuto is set, or from StartDestroy with a given delay.
 */
using System.Collections;
using UnityEngine;

namespace CysaVel.UI
{
    public class AutoDestroy : MonoBehaviour
    {
        public float delTime;
        public bool isAuto = false;
        void Start()
        {
            if (isAuto)
            {
                StartCoroutine("DoDestroy");
            }
        }

        public void StartDestroy(float time)
        { 
                delTime = time;
                StartCoroutine("DoDestroy");
        }

        IEnumerator DoDestroy()
        {
            yield return new WaitForSeconds(delTime);
            // DestroyImmediate removes the object at once rather than at the end of the frame.
            DestroyImmediate(gameObject);
        }
    }
}
