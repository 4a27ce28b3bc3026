/*
 * Fills one row of UIAddFriendPage's player list from a player summary. It sets a localized level
 * label and the nickname, adds an icon for the captain hero, and sets a sprite for that hero's
 * career. To find the captain hero, Init builds a PreviewPlayerSimple from the same info.
 */
using UnityEngine;
using CysaVel.PB;

namespace CysaVel{
    public class AddFriendItem:MonoBehaviour{
        public UILabel m_labLv;
        public UILabel m_labName;
        public UISprite m_spCareer;
        public UIWidget m_anchorIcon;
        public void Init( CysaVel.PB.PlayerSimpleInfo info )
        {
            m_labLv.text = LanguageManager.Instance.GetText( "common" , "level" ) + info.level.ToString();
            m_labName.text = info.nickName;

            // The captain hero is resolved through a PreviewPlayerSimple initialized from this
            // same info. Its model's careerId then selects the career sprite below.
            PreviewPlayerSimple simple = new PreviewPlayerSimple();
            simple.InitData( info );
            Hero hero = simple.GetHero( info.captainHeroId );
            CysaVel.UI.HeroIcon icon = CysaVel.UI.IconFact.CreateHeroIcon( hero );
            UITools.AddChildAutoDepth( icon.gameObject , m_anchorIcon );
            // Starts empty, so a careerId outside the four listed cases leaves the career sprite
            // with an empty name.
            string spriteName = string.Empty;
            switch ( (DictCareerEnum)hero.Model.careerId )
            {
                case DictCareerEnum.Attacker :
                    spriteName = "zhenrong_img_dingwei_4";
                    break;

                case DictCareerEnum.Tanker :
                    spriteName = "zhenrong_img_dingwei_3";
                    break;

                case DictCareerEnum.Controller :
                    spriteName = "zhenrong_img_dingwei_1";
                    break;

                case DictCareerEnum.Supporter :
                    spriteName = "zhenrong_img_dingwei_2";
                    break;
            }
            m_spCareer.spriteName = spriteName;


        }
    }
}
