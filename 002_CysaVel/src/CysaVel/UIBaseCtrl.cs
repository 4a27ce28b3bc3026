using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
    /// <summary>
    /// Base of the controllers of a page's parts: rootGo is the anchor the part hangs under,
    /// ctrlObj the part's object and ownerPage its page, both set by UIPage.AddCtrlChild. The page
    /// calls Open and Close with its own, and OnPause and OnResume while another page covers it.
    /// </summary>
    public class UIBaseCtrl
    {
        public GameObject rootGo;
        public GameObject ctrlObj;
        public UIPage ownerPage;

        public UIBaseCtrl(GameObject aRootGo)
        {
            rootGo = aRootGo;
        }

        public virtual void Open()
        {
        }

        public virtual void Close()
        {
        }

        public virtual void Refresh()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnResume()
        {
        }
    }
}
