/*
 * Shows one entry in a star-stage choice list. Init stores the hero, a close callback and the
 * stage derived from a star count, and writes the stage description in that star's colour. A click
 * opens that stage in the main page's star panel and closes the list, provided the stage is
 * reachable. Otherwise a "locked" message is shown.
 */
namespace CysaVel.UI
{
    using UnityEngine;

    public class ZhenRongChoiceStarCell : MonoBehaviour
    {
        public UILabel m_stardecs;

        public ZhenRongChoiceStarCell.closeCallBACK m_closecall;

        private int m_starstage;

        private Hero m_hero;

        public void Init(Hero h, int star, ZhenRongChoiceStarCell.closeCallBACK c)
        {
            this.m_hero = h;
            this.m_closecall = c;
            this.m_starstage = UICommon.GetHeroStarStage(star);
            this.m_stardecs.text = "[" + UICommon.GetHeroColorString(star) + "]" + UICommon.GetHeroStarStageDesc(this.m_starstage) + "[-]";

        }

        public void OnClickCell()
        {
            // The stage reached at one star above the current star is the limit, so the stage that
            // the next star belongs to is already selectable.
            if (UICommon.GetHeroStarStage(this.m_hero.Star + 1) >= this.m_starstage)
            {
                ZhenRongMainPage page = UIPageManager.Instance.GetPage("ZhenRong/ZhenRongMainPage") as ZhenRongMainPage;
                GameObject gm = page.GetShowGm(ZhenRongMainPage.ShowInfo.STAR);
                // The star panel is refreshed only if the main page returns its STAR object, but
                // the list closes either way.
                if (gm != null)
                {
                    ZhenRongHeroStarInfo starInfo = gm.GetComponent<ZhenRongHeroStarInfo>();
                    starInfo.RefreshStar(this.m_starstage);
                }
                // The callback must be set by Init, because it is invoked without a null check.
                this.m_closecall();
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "nolockstarstage"));
            }
        }

        public delegate void closeCallBACK();
    }
}
