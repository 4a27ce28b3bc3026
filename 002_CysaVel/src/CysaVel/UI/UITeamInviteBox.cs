/*
 * Shows a small menu with three invite targets: friends, union members and nearby players. Show
 * activates the object, lets Init set the labels and choose the buttons for the union or non-union
 * case, and replays the open tween from its start. Each invite handler hides the menu and opens
 * the online-friends page with a type code and box type 0. The type code is 0 for friends, 1 for
 * nearby players and 2 for union members.
 */
using UnityEngine;
using CysaVel;

namespace CysaVel.UI
{
    public class UITeamInviteBox : MonoBehaviour
    {
        public UILabel m_friendLabel;
        public UILabel m_unionLabel;
        public UILabel m_nearLabel;
        public UIGrid m_grid;
        public GameObject m_inviteUnionBtn;
        public UITweener m_tweener;
        public GameObject m_friendsBtn;
        public GameObject m_nearBtn;
        public void Init(bool isUnion)
        {
            m_friendLabel.text = LanguageManager.Instance.GetText("team", "friend");
            m_unionLabel.text = LanguageManager.Instance.GetText("team", "unionMember");
            m_nearLabel.text = LanguageManager.Instance.GetText("team", "peopleNear");
            // Outside the union case only the friends and nearby buttons are active; in the union
            // case only the union-member button is.
            if (!isUnion)
            {
                m_inviteUnionBtn.SetActive(false);
                m_friendsBtn.SetActive(true);
                m_nearBtn.SetActive(true);                
            }
            else
            {
                m_friendsBtn.SetActive(false);
                m_nearBtn.SetActive(false);
                m_inviteUnionBtn.SetActive(true);                
            }
            // Repositioned after the toggles so the grid lays out against the new set of active
            // buttons.
            m_grid.Reposition();
        }

        public void Show(bool isUnion)
        {
            gameObject.SetActive(true);
            Init(isUnion);
            // Reset before playing so the open animation starts from its first frame on every
            // Show.
            m_tweener.ResetToBeginning();
            m_tweener.PlayForward();
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void OnInviteFriend()
        {
            Hide();
            OpenOnLineFriendsBox(0, 0);
        }

        public void OnInviteUnionMember()
        {
            Hide();
            OpenOnLineFriendsBox(2, 0);
        }

        public void OnInvitePlayerNearby()
        {
            Hide();
            OpenOnLineFriendsBox(1, 0);
        }

        public static void OpenOnLineFriendsBox(int type, int boxtype)
        {
            // Options go as a query-style string; for example, type 2 and boxtype 0 give
            // "type=2&boxtype=0".
            UIPageManager.Instance.OpenPage("Team/OnLineFriendsBox", "type" + "=" + type + "&" + "boxtype" + "=" + boxtype, true);
        }
    }
}
