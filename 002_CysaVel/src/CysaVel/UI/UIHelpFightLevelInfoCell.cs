/*
 * Displays one help-fight level as a toggleable row on the level-up page: its number, its star
 * count, a perfection slider and stars, and either its ratio or a can-level-up hint with the ratio
 * range. Init stores the page's click callback and subscribes OnStarChange to the page's
 * m_onStarChangeCallback, and OnDestroy undoes both. The page's star-change broadcast plays the
 * star effect only in the row whose level matches. Turning the toggle on reports this row's level
 * to the callback unless the row already has all its stars.
 */
using CysaVel;
using CysaVel.UI;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIHelpFightLevelInfoCell : MonoBehaviour
    {
        public UILabel m_labLevel;
        public UISlider m_sliderPrefect;
        public PerfectionStars m_sliderStar;
        public UILabel m_labAttrValue;
        public UILabel m_labStarDetail;
        public UILabel m_labCanLevelUp;
        public GameObject m_starDetail;
        public BoxCollider togCollider;
        public UIToggle tog;
        public AnimationCurve animCurve;
        private HelpFightLevelInfo m_levelInfo;
        /// <summary>
        /// Called with this row's level when the row is selected; it is cleared on destroy.
        /// </summary>
        private Void_Int m_onClickCallback = null;
        /// <summary>
        /// False only when the level already has all its stars, which blocks OnTogClick from
        /// reporting.
        /// </summary>
        private bool enableToChoose;
        private TweenAlpha tAlpha = null;
        private UIHelpFightLevelUpPage m_parentPage;


        #region functional
        public HelpFightLevelInfo LevelInfo
        {
            get { return m_levelInfo; }
        }

        public void Init(HelpFightLevelInfo levelInfo, Void_Int onClickCallback, UIHelpFightLevelUpPage levelUpPage)
        {
            m_onClickCallback = onClickCallback;
            m_parentPage = levelUpPage;
            levelUpPage.m_onStarChangeCallback += OnStarChange;
            Refresh(levelInfo);
        }

        public void Refresh(HelpFightLevelInfo levelInfo)
        {
            m_levelInfo = levelInfo;

            m_labLevel.text = string.Format(LanguageManager.Instance.GetText("HelpFight", "level"), levelInfo.Level);
            m_labStarDetail.text = string.Format(LanguageManager.Instance.GetText("HelpFight", "starTipsAmount"), levelInfo.Star);
            if (levelInfo.Star > 0)
            {
                m_sliderPrefect.gameObject.SetActive(true);
                m_sliderStar.gameObject.SetActive(true);
                // The float casts keep the fraction: 3 of 5 stars gives 0.6, where integer
                // division would give 0.
                m_sliderPrefect.value = (float)levelInfo.Star / (float)levelInfo.StarMax;
                m_sliderStar.Init(levelInfo.Star);
                m_labAttrValue.text = string.Format("{0} ({1})", HelpFight.GetRatioText(levelInfo.Radio), HelpFight.GetRatioText(levelInfo.RatioMax));
                m_labCanLevelUp.text = string.Empty;
                // A full level is locked: the toggle is disabled and its active sprite hidden so
                // it cannot look selected.
                if (LevelInfo.Star >= LevelInfo.StarMax)
                {
                    enableToChoose = false;
                    tog.activeSprite.alpha = 0;
                    tog.enabled = false;
                }
                else
                {
                    enableToChoose = true;
                    tog.enabled = true;
                }
            }
            else
            {
                m_sliderPrefect.gameObject.SetActive(false);
                m_sliderStar.gameObject.SetActive(false);
                m_sliderPrefect.value = 0;
                m_sliderStar.Init(0);
                m_labAttrValue.text = string.Empty;
                // A level with no stars hides the slider and stars and shows a hint with the
                // minimum and maximum ratio instead.
                m_labCanLevelUp.text = string.Format("[459546]{0}[-]  [CBCBCB]({1}-{2})[-]", LanguageManager.Instance.GetText("HelpFight", "canLevelUp"), HelpFight.GetRatioText(levelInfo.RatioMin), HelpFight.GetRatioText(levelInfo.RatioMax));
                enableToChoose = true;
                tog.enabled = true;
            }
        }

        public void OnStarChange(int currentLevel)
        {
            // Every row receives the page's broadcast, so only the row for the changed level
            // reacts.
            if (currentLevel != m_levelInfo.Level)
            {
                return;
            }
            m_sliderStar.ShowEffect(m_levelInfo.Star);
        }
        #endregion
        #region UI event's response

        public void OnStarClick()
        {
            if (m_starDetail)
            {
                m_starDetail.SetActive(true);
                if (tAlpha != null)
                {
                    // A running fade is reset before a new one starts, so repeated clicks restart
                    // the 3-second fade from full opacity before the detail is hidden.
                    tAlpha.ResetToBeginning();
                }
                tAlpha = TweenAlpha.Begin(m_starDetail, 3f, 0);
                if (animCurve != null)
                {
                    tAlpha.animationCurve = animCurve;
                }
                tAlpha.from = 1;
                tAlpha.AddOnFinished(new EventDelegate(delegate()
                {
                    m_starDetail.SetActive(false);
                }));
            }
        }

        public void OnTogClick()
        {
            // UIToggle.current is the toggle raising the event, and its value is true only on
            // selection, so deselection is ignored.
            if (UIToggle.current.value && enableToChoose && m_onClickCallback != null)
            {
                m_onClickCallback(LevelInfo.Level);
            }
        }

        void OnDestroy()
        {
            if (m_parentPage)
            {
                // Unsubscribing stops the page's delegate from calling into this destroyed row.
                m_parentPage.m_onStarChangeCallback -= OnStarChange;
                m_parentPage = null;
            }
            m_onClickCallback = null;
        }
        #endregion
    }
}
