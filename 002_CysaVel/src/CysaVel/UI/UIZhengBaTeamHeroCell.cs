/*
 * A selectable list cell that hosts a UIZhengBaHeroIcon for one hero, or shows a "click to add"
 * tip when the hero is null. Clicking passes the hero id to the registered callback and sets the
 * in-team badge from its answer. The badge shows only when the cell is in the team and the show
 * flag given to Init is also true.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UIZhengBaTeamHeroCell : MonoBehaviour
    {

        public UIWidget m_battleHero;
        public UISprite m_battleSp;
        public UISprite m_BGSp;
        public UIWidget m_boxCollider;
        public UILabel m_clickTopHero;

        public delegate bool ClickHeroCallBack(int a);
        Hero m_hero;
        bool m_isInTeam;
        ClickHeroCallBack m_clickHeroCallBack;
        bool m_isShowBattleSp = false;
        public bool IsInTeam
        {
            set
            {
                m_isInTeam = value;
                InitBattleShowState();
            }
        }

        public int HeroId
        {
            // Throws on a cell made with a null hero, such as the one from CreateEmpty.
            get { return m_hero.Id; }
        }
        public void Init(Hero hero, bool isTeam,bool isCanShowBattleSp)
        {
            m_hero = hero;
            m_isInTeam = isTeam;
            m_isShowBattleSp = isCanShowBattleSp;
            IsShowAddTip(m_hero == null);
            InitBattleShowState();
            InitHeroInfo();
            // Each Init call adds another UIDragScrollView to the collider object.
            AddDragScrollView();
        }

        void InitHeroInfo()
        {
            UITools.CleanParentChlid(m_battleHero.gameObject);
            GameObject heroIcon = UITools.CreatObj("UI/Pages/ZhengBa/BattleTeam/UIZhengBaHeroIcon");
            if (heroIcon != null)
            {
                UIZhengBaHeroIcon heroIconDrag = heroIcon.GetComponent<UIZhengBaHeroIcon>();
                // Built through Init(Hero), which gives the icon no slot info, so it cannot be
                // dragged.
                heroIconDrag.Init(m_hero);
                UITools.AddChildAutoDepth(heroIcon, m_battleHero);
            }
        }

        void InitBattleShowState()
        {
            if (m_battleSp != null)
            {
                m_battleSp.gameObject.SetActive(m_isInTeam && m_isShowBattleSp);
            }
        }

        void IsShowAddTip(bool isShow)
        {
            m_clickTopHero.text = LanguageManager.Instance.GetText("zhengbaChangeTeam", "clickTopToAdd"); ;
            m_clickTopHero.gameObject.SetActive(isShow);
            m_battleHero.gameObject.SetActive(!isShow);
        }

        public void OnClickToSelect()
        {
            if (m_clickHeroCallBack != null && m_hero != null)
            {
                // When several callbacks are chained through AddClickCallBack, the delegate
                // returns the last one's result. The cell's in-team state is set to the negation
                // of that result.
                bool inTeam = m_clickHeroCallBack(m_hero.Id);
                IsInTeam = !inTeam;
            }
        }


        public void AddClickCallBack(ClickHeroCallBack callBack)
        {
            m_clickHeroCallBack += callBack;
        }

        public void AddDragScrollView()
        {
            m_boxCollider.gameObject.AddComponent<UIDragScrollView>();
        }

        public static GameObject CreateEmpty()
        {
            GameObject heroIcon = UITools.CreatObj("UI/Pages/ZhengBa/BattleTeam/UIZhengBaTeamHeroCell");
            if (heroIcon != null)
            {
                UIZhengBaTeamHeroCell cell = heroIcon.GetComponent<UIZhengBaTeamHeroCell>();
                // A null hero shows the add tip and hides the hero widget. If the prefab fails to
                // load, null is returned.
                cell.Init(null, false,false);
            }
            return heroIcon;
        }
    }
}
