/*
 * Fills one row of a battle damage breakdown. It empties the icon slot, adds a hero icon at 0.6
 * scale, and sets the slider from this hero's damage against the current battle's MaxDamage. Init
 * builds the icon from the hero id alone, while InitMy first fetches the player's own Hero model.
 */
using Battle.Engine;
using UnityEngine;

namespace CysaVel.UI
{
    public class DetailHeroCell : MonoBehaviour
    {
        public UIWidget m_IconWg;

        public AutoSlider m_Slider;

        public void Init( EngineHero hero )
        {
            // The slot is emptied first so that a reused cell does not end up holding two icons.
            UITools.CleanParentChlid( m_IconWg.gameObject );
            HeroIcon icon = IconFact.CreateHeroIcon( hero.heroId , 1 , 1 , 1 , null );
            UITools.AddChildAutoDepth( icon.gameObject , m_IconWg );
            icon.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);;
            double maxDamage = FubenManager.Instance.CurBattleInfo.MaxDamage();
            m_Slider.Init( (float)maxDamage , (float)hero.HeroDamage );
        }

        public void InitMy( EngineHero hero )
        {
            UITools.CleanParentChlid( m_IconWg.gameObject );
            Hero heroModel = HeroManager.Instance.GetHero( hero.heroId );
            HeroIcon icon = IconFact.CreateHeroIcon( heroModel , null );
            UITools.AddChildAutoDepth( icon.gameObject , m_IconWg );
            icon.transform.localScale = new Vector3( 0.6f , 0.6f , 0.6f );
            double maxDamage = FubenManager.Instance.CurBattleInfo.MaxDamage();
            m_Slider.Init( (float)maxDamage , (float)hero.HeroDamage );
        }
    }
}
