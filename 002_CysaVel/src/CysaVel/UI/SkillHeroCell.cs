/*
 * Renders one hero entry in a list: its icon, a star-based name and an in-battle marker, plus a
 * red-dot hint whose behaviour depends on the display mode. When its toggle turns on, it tells the
 * skill page to refresh for this hero and then calls any registered callbacks with the hero id.
 * Init must run first because it sets the hero id used by the click handling.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class SkillHeroCell : MonoBehaviour
    {
        public UIToggle m_Toggle;

        public UIWidget m_HeroWg;

        public UISprite m_IsBattle;

        public UILabel m_heroName;

        public UIRedTip m_redTip;

        public Void_Int m_methodHeroCallBack;

        /// <summary>
        /// SKILLHEROICON shows the red dot for all of the hero's skills; METHODHEROICON hides the
        /// dot.
        /// </summary>
        public enum HeroIconShow
        {
            SKILLHEROICON = 1,
            METHODHEROICON = 2,
        }

        private int m_HeroId;

        private HeroIconShow m_heroIconShow;

        public int HeroId { get { return m_HeroId; } }

        #region 初始化
        /// <summary>
        /// The display mode is stored before InitRedTip, which chooses its branch from that field.
        /// </summary>
        public void Init(int heroId,HeroIconShow iconShow)
        {
            m_HeroId = heroId;
            Hero heroData = HeroManager.Instance.GetHero(heroId);
            SetHeroData(heroData);
            m_heroIconShow = iconShow;
            InitRedTip();
        }

        /// <summary>
        /// The setter replaces all registered callbacks, while AddXinJueClickCallBack appends to
        /// the same field.
        /// </summary>
        public Void_Int MethodHeroCallBack
        {
            set { m_methodHeroCallBack = value; }
        }

        #region 红点
        private void InitRedTip()
        {
         
            switch (m_heroIconShow)
            {
                case HeroIconShow.SKILLHEROICON:
                    m_redTip.InitHeroSkill(m_HeroId, TipRedShowType.HeroAllSkillAndXinJue);
                    break;
                case HeroIconShow.METHODHEROICON:
                    m_redTip.gameObject.SetActive(false);
                    break;
                default:
                    LogFact.Inst().LogError("error SkillHeroCell HeroIconShow type");
                    break;
            }
           
        }
       
        #endregion


        private void SetHeroData(Hero hero)
        {
            HeroIcon heroIcon = IconFact.CreateHeroIcon(hero);
            heroIcon.ShowInnerStar = true;
            heroIcon.ShowLevel = true;
            m_heroName.text = UICommon.GetHeroNameByStarAndQua(hero, hero.Star, 1);
            UITools.AddChildAutoDepth(heroIcon.gameObject, m_HeroWg);
            // The marker is shown only while the hero is in battle.
            if (UICommon.IsHeroBattle(hero.Id))
            {
                m_IsBattle.gameObject.SetActive(true);
            }
            else
            {
                m_IsBattle.gameObject.SetActive(false);
            }
        }
        #endregion
        #region 新绝

        public void AddXinJueClickCallBack(Void_Int callBack)
        {
            m_methodHeroCallBack += callBack;
        }

        /// <summary>
        /// Only switching on reacts; switching off is ignored. The skill page refresh happens
        /// before the callbacks.
        /// </summary>
        public void OnClickToggle(UIToggle to)
        {
            if (to.value)
            {
                SkillPage page = UIPageManager.Instance.GetPage("Skill/SkillPage") as SkillPage;
                page.OnClickHeroToggleRefresh(m_HeroId);
                if (m_methodHeroCallBack != null)
                {
                    m_methodHeroCallBack(m_HeroId);
                }
            }
        }
        #endregion
        
    }
}
