/*
 * Displays one chapter star box: the stars it needs and a sprite for its state, with a glow effect
 * added when the box can be claimed. Clicking an unfinished or claimable box opens
 * UIFubenGetBoxPage, initialized with this box. Clicking a claimed box only shows a popup. Init
 * must run first, since both paths read m_box.
 */
using UnityEngine;

using CysaVel.UI;

namespace CysaVel.UI
{
    public class UIFubenBoxCell : MonoBehaviour
    {
        public UISprite m_BoxSp;
        public UILabel M_NeedStarLb;
        public GameObject m_Effect;

        private FubenChapterBox m_box;
        public void Init(FubenChapterBox box)
        {
            m_box = box; 
            M_NeedStarLb.text = box.NeedStarNum.ToString(); 
            // The state is read once here, so the sprite reflects the box as it was when Init ran.
            SetBoxStage();        
        }

        private void SetBoxStage()
        {
            switch (m_box.State)
            {
                case FubenChapterBox.StateEnum.UNGET://可领取
                    m_BoxSp.spriteName = "fuben_iocn_baoxiang_4";
                    // Only the claimable state gets the glow effect under m_Effect.
                    AddCanGetEffect();
                    break;

                case FubenChapterBox.StateEnum.HAVEGOT://已领取
                    m_BoxSp.spriteName = "fuben_iocn_baoxiang_6";
                    break;

                case FubenChapterBox.StateEnum.UNFINISH://未完成  
                    m_BoxSp.spriteName = "fuben_iocn_baoxiang_5";
                    break;
            }
        }

        private void AddCanGetEffect()
        {
            GameObject effectObj = UITools.CreatEffect("fubenbaoxiangfaguang_fy", 0f);
            UITools.AddChild(effectObj, m_Effect);
        }

        public void OnClickBox()
        {
            FubenChapter Chapter = FubenManager.Instance.GetFubenChapter(m_box.FubenChapterId);//获得章节
            switch (m_box.State)
            {
                // Unfinished boxes fall through to the same page as claimable ones. Only a claimed
                // box is refused with a message.
                case FubenChapterBox.StateEnum.UNFINISH:
                case FubenChapterBox.StateEnum.UNGET://可领取
                    UIFubenGetBoxPage getBoxPage = UIPageManager.Instance.OpenPage("Fuben/UIFubenGetBoxPage", string.Empty, true) as UIFubenGetBoxPage;
                    getBoxPage.Init(m_box);
                    break;

                case FubenChapterBox.StateEnum.HAVEGOT://已领取
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("fuben", "havegot"));
                    break;
            }
        }
    }
}
