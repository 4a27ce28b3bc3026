/*
 * Drives one tab button of the friends page. A click parses the tab's string argument into an
 * index and asks the parent page, set earlier through SetParentObj, to rebuild its right-hand
 * frame.
 */
using UnityEngine;

namespace CysaVel.UI
{
	public class FriendsTab : MonoBehaviour
	{
		public UISprite nameOnPic;
		public UISprite nameOffPic;
        public UIRedTip m_redTip = null;

		private UIFriendsPage m_friendPage;
		private int curTab = 0;

		public void SetParentObj(UIFriendsPage obj)
		{
			m_friendPage = obj;
		}

		public void openTab(string cur)
		{
			curTab = int.Parse(cur);
			m_friendPage.GetComponent<UIFriendsPage>().InitRightFrame(curTab);
		}

		public void setTabTextPic(string nameOn, string nameOff, int index)
		{
			nameOnPic.spriteName = nameOn;
			nameOffPic.spriteName = nameOff;
			nameOnPic.MakePixelPerfect();
			nameOffPic.MakePixelPerfect();
            // Only tabs 2 and 5 keep a red tip, each bound to its own tip type, and every other
            // tab hides it.
            if (index == 2)
            {
                m_redTip.Init(TipRedShowType.FriendsApply);
            }
            else if (index == 5)
            {
                m_redTip.Init(TipRedShowType.FriendsPower);
            }
            else
            {
                m_redTip.gameObject.SetActive(false);
            }

		}
	}
}
