/*
 * Shows a hero icon next to a level label and an experience slider. The slider gets the hero's old
 * and new states plus showHeroLv as its UpDel callback, so it can rewrite the level label as the
 * level changes.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class HeroInfoCell : MonoBehaviour
    {
        public UIWidget m_HeroIcWg;

        public AutoUpSlider m_Slider;

        public UILabel m_HeroLvLb;
        public UILabel m_expLab;
        public void Init( Hero from , Hero to )
        {
			m_expLab.text = LanguageManager.Instance.GetText("lastZh","exp");
            HeroIcon icon = IconFact.CreateHeroIcon( from , null );
            // The icon's built-in level is hidden because m_HeroLvLb displays the level instead.
            icon.ShowLevel = false;
            UITools.AddChildAutoDepth( icon.gameObject , m_HeroIcWg );
            icon.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);;
            showHeroLv( from.Level );
            m_Slider.Init( from , to , new AutoUpSlider.UpDel( showHeroLv ) );
        }

        private void showHeroLv( int lv )
        {
            m_HeroLvLb.text = lv.ToString();
        }
    }
}
