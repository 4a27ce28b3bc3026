/*
 * Fills one row that pairs a main hero with its helper hero and reports clicks on it. Init clears
 * both icon holders and builds fresh hero icons. It fills the level, star and name labels and
 * passes avgStar to the star row. It also stores the main hero id and the click callback.
 * OnCellClick hands that id to the callback, and OnEmptyIconClick opens the helper selection page
 * with the id as its option string. Init must run before either click handler, because both read
 * the stored id.
 */
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class HeroSoulCell : MonoBehaviour
    {
        public UIWidget m_helpHeroNode;
        public UIWidget m_mainHeroNode;

        public UILabel m_helpLevelLb;
        public UILabel m_helpStarLb;

        public UILabel m_mainHeroNameLb;
        public UILabel m_helpHeroNameLb;

        public GameObject m_choseBg;
        public PerfectionStars m_perfectionStars;
        public GameObject m_emptyRightIcon;

        private int m_mainHeroId;
        private Void_Int m_clickCallback;
        public void Init(int mainHeroID, int helpHeroID, int helpLevel, int helpStar, int avgStar, Void_Int callback)
        {
            m_clickCallback = callback;
            m_mainHeroId = mainHeroID;
            Hero mainHero = HeroManager.Instance.GetHero(mainHeroID);
            Hero helpHero = HeroManager.Instance.GetHero(helpHeroID);
            // Clearing both holders first keeps a reused cell from stacking icons left over from
            // an earlier Init call.
            UITools.CleanParentChlid(m_mainHeroNode.gameObject);
            UITools.CleanParentChlid(m_helpHeroNode.gameObject);
            HeroIcon iconObj = IconFact.CreateHeroIcon(mainHero);
            UITools.AddChildAutoDepth(iconObj.gameObject, m_mainHeroNode);
            m_helpLevelLb.text = string.Format(LanguageManager.Instance.GetText("HelpFight", "helpFightLevelji"), helpLevel);
            m_helpStarLb.text = string.Format(LanguageManager.Instance.GetText("HelpFight", "helpStar"), helpStar);
            m_mainHeroNameLb.text = mainHero.Model.name;
            // With no helper hero found, only the empty placeholder is shown, and the helper
            // holder stays empty after the clearing above.
            if (helpHero == null)
            {
                m_emptyRightIcon.SetActive(true);
            }
            else
            {
                m_emptyRightIcon.SetActive(false);
                HeroIcon helpIconObj = IconFact.CreateHeroIcon(helpHero);
                UITools.AddChildAutoDepth(helpIconObj.gameObject, m_helpHeroNode);
                m_helpHeroNameLb.text = helpHero.Model.name;
            }
            // avgStar drives how many sprites PerfectionStars lights; for example 3 lights the
            // first three.
            m_perfectionStars.Init(avgStar);
        }
        public void SetCellChosed(bool chosed)
        {
            m_choseBg.SetActive(chosed);
        }
        public void OnCellClick()
        {
            if (m_clickCallback != null)
            {
                // The main hero id is passed back, never the helper id, so the listener identifies
                // the row by its main hero.
                m_clickCallback(m_mainHeroId);
            }
        }

        //当没有选择助战将领时点击跳转到助战将领选择界面
        public void OnEmptyIconClick()
        {
            UIPageManager.Instance.OpenPage("HelpFight/UIHelpFightEquipHeroPage", m_mainHeroId.ToString(), true);
        }
    }
}
