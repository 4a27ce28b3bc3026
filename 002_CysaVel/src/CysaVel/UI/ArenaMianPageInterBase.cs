/*
 * Supplies default, empty hooks for arena main page behaviour; a subclass overrides the ones it
 * needs and reaches the page through m_pageData. The constructor stores the page before calling
 * the virtual InitInterBase, so an override can already use m_pageData but runs before the
 * subclass constructor body.
 */
namespace CysaVel.UI
{
    public class ArenaMianPageInterBase
    {
        /// <summary>
        /// Set once by the constructor and not replaced here; every hook reaches the page through
        /// it.
        /// </summary>
        protected UIArenaMainPage m_pageData;
        public ArenaMianPageInterBase(UIArenaMainPage p)
        {
            m_pageData = p;
            InitInterBase();
        }

        public virtual void InitInterBase(){}

        public virtual void GetSerData(bool isNeedSer)
        {
        }

        public virtual void CreateTopBar(PageTopBar topbar)
        {
        }

        public virtual void CreatTab()
        {
        }

        public virtual void OnClickRulesRewards()
        {
        }

        public virtual void OnClickGetPlayerDetailInfo()
        {
        }

        public virtual void OnClickRefreshPlayer()
        {
        }

        public virtual void OnClickBuyAttactCount( )
        {
        }

        public virtual void OnClickResetAttactCd()
        {
        }

        public virtual void OnClickAttact()
        {
        }

        public virtual void OnClickBuyChangeTeamCount()
        {
        }

        public virtual void OnClickChangeTeam()
        {
        }

        public virtual void RefreshButton()
        {
        }

        public virtual void OnClickWordShip()
        {
        }

        public virtual void SetShowHero()
        {
        }

        public virtual void OnClickShop()
        {
        }
    }
}
