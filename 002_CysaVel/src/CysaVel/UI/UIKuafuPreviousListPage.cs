/*
 * Lists previous activities, one UIKuafuPreviousCell per entry, with the first entry marked as
 * current. It uses the same two ways of opening as the main page. OpenKuafuPreviousListPage
 * fetches the list, opens the page with inside=true and calls Init directly. Otherwise DoOpen
 * fetches the list and OnRefreshAllInfo calls Init.
 */
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class UIKuafuPreviousListPage : UIPage
    {
        public UIGrid m_grid;

        protected override void DoOpen()
        {
            base.DoOpen();
            // inside=true means the static opener will supply the data, so no request is made
            // here.
            if (GetBoolOptionValue("inside"))
            {
                SetOptionValue("inside", "false");
            }
            else
            {
                RefreshAllInfo();
            }
        }

        private void Init(SCGetKuafuPreviousInfoList msg)
        {
            // Clears old cells so that a refill does not duplicate them.
            UITools.CleanParentChlid(m_grid.gameObject);
            for (int i=0; i<msg.previousList.Count; i++) {
                var cellGo = UITools.CreatObj("UI/Pages/Kuafu/UIKuafuPreviousCell");
                // Only index 0 is passed as current.
                cellGo.GetComponent<UIKuafuPreviousCell>().Init(i == 0, msg.previousList[i]);
                UITools.AddChildAutoDepth(cellGo, m_grid.GetComponent<UIWidget>());
            }
            m_grid.Reposition();
        }

        private void RefreshAllInfo()
        {
            KuaFuManager.Instance.GetKuafuPreviousInfoList(OnRefreshAllInfo);
        }

        private void OnRefreshAllInfo(int errorcode, object extraObj, object customObj)
        {
            // A nonzero error code leaves the grid unchanged.
            if (errorcode == 0)
            {
                var msg = extraObj as SCGetKuafuPreviousInfoList;
                Init(msg);
            }
        }

        public static void OpenKuafuPreviousListPage()
        {
            KuaFuManager.Instance.GetKuafuPreviousInfoList(OnRecvPreviousList);
        }

        private static void OnRecvPreviousList(int errorcode, object extraObj, object customObj)
        {
            if (errorcode == 0)
            {
                // The page is opened first and then filled from the response that was already
                // received.
                var page = UIPageManager.Instance.OpenPage("Kuafu/UIKuafuPreviousListPage", "inside=true") as UIKuafuPreviousListPage;
                var msg = extraObj as SCGetKuafuPreviousInfoList;
                page.Init(msg);
            }
        }
    }
}
