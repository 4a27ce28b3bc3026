/*
 * Lists received team invitations, filtered by the team page's current purpose, and keeps the list
 * in step with TeamManager. Show activates the tab, sets the labels, builds the rows and
 * subscribes UpdateInvites to incoming invites. Hide and OnDestroy unsubscribe it. Each row comes
 * from a prefab and is given OnRefuseInvite, which removes just that row. OnClearAll empties both
 * the manager's list and the grid.
 */
using UnityEngine;
using CysaVel;

namespace CysaVel.UI
{
    public class UITeamInviteTab : MonoBehaviour
    {
        public UILabel m_titleLabel;
        public UILabel m_clearLabel;
        public UIScrollView m_scrollView;
        public UIGrid m_grid;
        public GameObject m_inviteCellPref;
        public UITeamPage m_teampage;

        private void Init()
        {
            m_titleLabel.text = LanguageManager.Instance.GetText("team", "inviteList");
            m_clearLabel.text = LanguageManager.Instance.GetText("team", "clearRequestList");
            UpdateInvites();
        }

        /// <summary>
        /// Called by a cell after it refuses; the argument is that cell's GameObject.
        /// </summary>
        private void OnRefuseInvite(object obj)
        {
            GameObject cellObj = obj as GameObject;
            // Detached from the grid before it is destroyed, then the grid is repositioned so the
            // remaining rows close up.
            m_grid.RemoveChild(cellObj.transform);
            Destroy(cellObj);
            m_grid.Reposition();
        }

        void OnDestroy()
        {
            TeamManager.Instance.RemoveRecvInviteCallback(UpdateInvites);
        }

        public void UpdateInvites()
        {
            int purpose = m_teampage.CurPurpose;
            // The grid is emptied first, so each call rebuilds the whole list and rows are not
            // duplicated.
            UITools.CleanParentChlid(m_grid.gameObject);
            foreach(ClientSceneTeamInfo info in TeamManager.Instance.InviteTeamList)
            {
                // A purpose of 0 means no filter and every invite is shown; otherwise only invites
                // with the same purpose get a row.
                if(purpose == 0 || info.Purpose == purpose)
                {
                    GameObject objCell = UITools.CreatObj(m_inviteCellPref);
                    objCell.GetComponent<UITeamInviteCell>().Init(info, OnRefuseInvite);
                    objCell.SetActive(true);
                    UITools.AddChild(objCell, m_grid.gameObject);
                    // The scale is reset after parenting so the row keeps its prefab size under
                    // the grid.
                    objCell.transform.localScale = Vector3.one;
                }
                
            }
            m_grid.Reposition();
        }

        public void OnClearAll()
        {
            TeamManager.Instance.ClearInviteList();
            UITools.CleanParentChlid(m_grid.gameObject);
        }

        public void Show()
        {
            gameObject.SetActive(true);
            Init();
            // Init has already built the first list directly; later rebuilds come through this
            // callback until Hide or OnDestroy removes it.
            TeamManager.Instance.AddRecvInviteCallback(UpdateInvites);
        }

        public void Hide()
        {
            TeamManager.Instance.RemoveRecvInviteCallback(UpdateInvites);
            gameObject.SetActive(false);
        }

    }
}
