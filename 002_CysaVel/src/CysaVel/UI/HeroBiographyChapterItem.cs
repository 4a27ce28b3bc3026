/*
 * Shows one hero-biography chapter as a list entry. Init fills the number sprite, background
 * texture, star count, reward-box look and level lock from a BiographyChapterInfo, and keeps that
 * info for the click handlers. SetBoxStage turns a box state into a sprite and is public, so the
 * owning page can call it again when states change. OnChapterClick repeats Init's level check
 * before opening the chapter's copy page. OnRewardClick opens the reward box with the chapter id
 * and the current box state.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class HeroBiographyChapterItem : MonoBehaviour {
        public UISprite m_chapterIndex;
        public UISprite m_chapterName;
        public UISprite m_BoxSp;
        public UITextureWrap m_chapterTexture;
        public UILabel m_starCount;
        public GameObject m_Effect;
        public GameObject m_lockRoot;
        public UILabel m_lockLevel;

        /// <summary>
        /// Set by Init and read by both click handlers, so Init must run before either click can
        /// arrive.
        /// </summary>
        private BiographyChapterInfo m_chapterInfo;

        public void Init(int index, BiographyChapterInfo info)
        {
            m_chapterInfo = info;
            // The sprite name is the prefix plus the chapter's orderId, and MakePixelPerfect then
            // sizes the sprite to match the chosen image.
            m_chapterIndex.spriteName = "rwlz_img_" + info.Model.orderId;
            m_chapterIndex.MakePixelPerfect();
            m_chapterTexture.ResourcePath = "HeroBiography/rwlz_img_tu_" + info.Model.backgroundId;
            // The label reads earned over total box stars, for example "5/9" when ChapterStar is 5
            // and the manager reports 9 for this chapter id.
            m_starCount.text = info.ChapterStar +"/"+ BiographyManager.Instance.GetChapterBoxTotalStar(m_chapterInfo.Id);
            SetBoxStage(m_chapterInfo.ChapterBoxState);
            // The lock starts hidden and is shown only when the player's level is below the
            // chapter's limit; a level-20 player sees it on a chapter limited to 25.
            m_lockRoot.SetActive(false);
            if (UserManager.Instance.CurPlayer.Level < info.Model.playerLevelLimit)
            {
               m_lockRoot.SetActive(true);
               m_lockLevel.text =string.Format( LanguageManager.Instance.GetText("heroStory", "openlevel"),info.Model.playerLevelLimit);
            }
        }

        /// <summary>
        /// State 1 also adds the glow effect under m_Effect, while 2 and 0 only change the sprite;
        /// any other value leaves the sprite as it was.
        /// </summary>
        public void SetBoxStage(int state)
        {
            switch (state)
            {
                case 1:
                    m_BoxSp.spriteName = "fuben_iocn_baoxiang_4";
                    AddCanGetEffect();
                    break;
                case 2:
                    m_BoxSp.spriteName = "fuben_iocn_baoxiang_6";
                    break;            
                case 0:
                    m_BoxSp.spriteName = "fuben_iocn_baoxiang_5";
                    break;    
            }
        }

        private void AddCanGetEffect()
        {     
            GameObject effect = UITools.CreatEffect("fubenbaoxiangfaguang_fy");
            UITools.AddChild(effect, m_Effect);
        }

        public void OnChapterClick()
        {
            // This is the same test as in Init, so a locked chapter shows a popup with the
            // required level instead of opening its page.
            if (UserManager.Instance.CurPlayer.Level < m_chapterInfo.Model.playerLevelLimit)
            {
                BoxManager.intance.CreatPopMsgBox(string.Format(LanguageManager.Instance.GetText("heroStory", "openlevel"), m_chapterInfo.Model.playerLevelLimit));
                return;
            }
            UIPageManager.Instance.OpenPage("HeroBiography/HeroBiographyCopyPage", "chapterId=" + m_chapterInfo.Id, true);
        }

        public void OnRewardClick()
        {
            // The option string carries both values, for example "chapterId=3&state=1".
            UIPageManager.Instance.OpenPage("UIBox/GainRewardBox", "chapterId=" + m_chapterInfo.Id +"&state="+m_chapterInfo.ChapterBoxState, true);
        }
    }
}
