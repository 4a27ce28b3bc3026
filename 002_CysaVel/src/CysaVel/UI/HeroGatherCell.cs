/*
 * A single hero cell in a hero gather list. Init stores the hero id and click callback, fills
 * frame, portrait, career, star text, name and level from HeroManager, and grays the cell if the
 * hero is not owned. Clicking the frame passes the stored id back through the callback,
 * SetSelected toggles the selection effect, and DoLevelUpEffect plays a level-up effect created on
 * first use.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class HeroGatherCell:MonoBehaviour
    {

        public UISprite m_frame;
        public UITextureWrap m_hero_pic;
        public UISprite m_carrer;
        public UILabel m_star_text;
        public UISprite m_hero_name;
        public UILabel m_hero_level;
        public UIWidget m_star_obj;

        public UIWidget m_effect_select_widget;
        public UIWidget m_effect_lvup_widget;
        private GameObject m_lvupEffect;

        private int m_heroId;
        /// <summary>
        /// May be null; OnClickFrame then does nothing.
        /// </summary>
        private Void_Int m_callBack;

        public void Init(int heroId, Void_Int callBack)
        {
            m_heroId = heroId;
            m_callBack = callBack;

            SetHeroInfo(m_heroId);

            // Graying is only ever switched on here.
            if (!HeroManager.Instance.IsOwnHero(m_heroId))
            {
                //未拥有的武将，设置为灰态
                UITools.GrayObj(gameObject, true);
            }
        }

        public int GetHeroId()
        {
            return m_heroId;
        }

        private void SetHeroInfo(int heroId)
        {
            Hero hero = HeroManager.Instance.GetHero(heroId);
            m_frame.spriteName = UICommon.GetHeroShowFrameAndUpByStar(hero.Star);
            m_hero_pic.ResourcePath = UICommon.GetHeroShowSprByHeroId(hero.Id);
            m_carrer.spriteName = UICommon.GetHeroTypeSprite(hero.Model.careerId);
            // The star stage text is wrapped in a color tag chosen from the hero's star count,
            // with [-] closing it.
            m_star_text.text = "[" + UICommon.GetColorStringByColor(UICommon.GetHeroColor(hero.Star)) + "]" + UICommon.GetHeroStarStageDesc(UICommon.GetHeroStarStage(hero.Star)) + "[-]";
            m_hero_name.spriteName = UICommon.GetHeroNameSprByHeroId(hero.Id);
            // The name sprite changes per hero, so it is resized to the new image's own size.
            m_hero_name.MakePixelPerfect();
            m_hero_level.text = LanguageManager.Instance.GetText("common", "level") + hero.Level;
            UICommon.CreatStarShow(StarList.StarType.Hero, hero.Star, m_star_obj, StarList.ShowType.VERTIACAL, 22, 1, 5);
        }

        public void OnClickFrame()
        {
            if (m_callBack != null)
            {
                m_callBack(m_heroId);
            }
        }

        public void SetSelected(bool selected)
        {
            if (selected)
            {
                AddSelectedEffect();
            }
            else
            {
                RemoveSelectedEffect();
            }
        }

        private void AddSelectedEffect()
        {
            m_effect_select_widget.gameObject.SetActive(true);
        }

        private void RemoveSelectedEffect()
        {
            m_effect_select_widget.gameObject.SetActive(false);
        }

        public void DoLevelUpEffect()
        {
            // The effect is created and parented only once, then reused on later calls.
            if (m_lvupEffect == null)
            {
                m_lvupEffect = UITools.CreatEffect("ui_yingxiongbang_shengji", 0f);
                UITools.AddChildSafeAutoDepth(m_lvupEffect,m_effect_lvup_widget);
            }
            // Switching it off and on again restarts the effect on every call, even while it is
            // still showing.
            m_lvupEffect.SetActive(false);
            m_lvupEffect.SetActive(true);
        }
    }
}
