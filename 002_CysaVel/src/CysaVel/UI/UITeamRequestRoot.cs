/*
 * Runs the team join-request tab. Show registers Init as TeamManager's request-list callback and
 * asks for the list. When the list arrives, Init activates the panel and rebuilds one
 * UITeamRequestCell per non-null entry in TeamManager.RequestPlayerList. Hide unregisters the
 * callback, clears the grid and deactivates the panel.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UITeamRequestRoot : MonoBehaviour
    {
        public UIScrollView m_scrollview;
        public UIGrid m_grid;
        public GameObject m_requestPref;
        public UILabel m_clearLabel;

        /// <summary>
        /// Show does not activate the object itself; it becomes visible only when Init runs from
        /// the callback.
        /// </summary>
        public void Show()
        {
            TeamManager.Instance.AddGetRequestListCallback(Init);
            TeamManager.Instance.SendGetRequestList();
        }

        public void Hide()
        {
            TeamManager.Instance.RemoveGetRequestListCallback(Init);
            UITools.CleanParentChlid(m_grid.gameObject);
            gameObject.SetActive(false);
        }

        void OnDestroy(){
            TeamManager.Instance.RemoveGetRequestListCallback(Init);

        }

        void Init()
        {
            gameObject.SetActive(true);
            m_clearLabel.text = LanguageManager.Instance.GetText("team", "clearRequestList");
            // Old rows are cleared first so repeated Init calls do not duplicate entries.
            UITools.CleanParentChlid(m_grid.gameObject);
            if (TeamManager.Instance.RequestPlayerList != null && TeamManager.Instance.RequestPlayerList.Count > 0)
            {
                foreach (var member in TeamManager.Instance.RequestPlayerList)
                {
                    if (member == null)
                    {
                        continue;
                    }
                    GameObject obj = UITools.CreatObj(m_requestPref);
                    if (obj != null)
                    {
                        obj.SetActive(true);
                        UITeamRequestCell cell = obj.GetComponent<UITeamRequestCell>();
                        // If the prefab lacks the cell component, one is added at runtime.
                        if (cell == null)
                        {
                            cell = obj.AddComponent<UITeamRequestCell>();
                        }
                        cell.Init(member, OnRejectRequest);
                        UITools.AddChild(obj, m_grid.gameObject);
                        // The scale is reset to one after parenting to the grid.
                        obj.transform.localScale = Vector3.one;
                    }
                }
            }
            m_grid.Reposition();
        }

        public void OnRejectRequest()
        {
            m_grid.Reposition();
        }

        /// <summary>
        /// Sends the clear request, then rebuilds at once from whatever RequestPlayerList currently
        /// holds.
        /// </summary>
        public void OnClearBtn()
        {
            TeamManager.Instance.SendClearRequestList();
            Init();
        }
    }
}
