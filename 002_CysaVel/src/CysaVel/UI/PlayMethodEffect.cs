/*
 * Moves each page object supplied by the caller under the m_Pages slot at the same index after
 * emptying that slot, places it at x = -135 and sets its click animation, then hides this object;
 * pages must not outnumber m_Pages.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class PlayMethodEffect:MonoBehaviour
    {
        public List<GameObject> m_Pages;

        public void Init(List<GameObject> pages)
        {
            for (int i = 0; i < pages.Count;i++)
            {
                UITools.CleanParentChlid(m_Pages[i]);
                UITools.AddChildSafe(pages[i], m_Pages[i]);
                pages[i].transform.localPosition = new Vector3(-135, pages[i].transform.localPosition.y, pages[i].transform.localPosition.z);
                pages[i].GetComponent<PlayMethodCell>().SetOnClcikAni();
            }
            gameObject.SetActive(false);
        }


    }
}
