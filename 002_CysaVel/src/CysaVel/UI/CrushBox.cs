/*
 * Battle text tip: Init sets the label, Start restarts every listed tween and plays it forward,
 * and EndPop destroys the object through a coroutine started by name.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using CysaVel;
using CysaVel.UI;

namespace CysaVel.UI
{
    public class CrushBox : MonoBehaviour
    {
        public UILabel m_Content;
        public List<UITweener> m_tweener;

        // Use this for initialization
        void Start()
        {
            foreach (UITweener t in m_tweener)
            {
                t.ResetToBeginning();
                t.PlayForward();
            }
        
        }

        public void Init(string content)
        {
            m_Content.text = content;

        }

        public void EndPop()
        {
            StartCoroutine("ClosePop");
        }

        IEnumerator ClosePop()
        {
            // Destruction waits one frame, so EndPop returns before the object goes away.
            yield return 0;
            DestroyImmediate(gameObject);
        }
         
    }
}
