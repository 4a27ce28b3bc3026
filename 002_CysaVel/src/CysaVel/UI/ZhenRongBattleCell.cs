/*
 * Represents one team slot on the formation screen. Init records the slot and hero ids and shows
 * the lock overlay when UserManager reports the slot locked. For a positive hero id it spawns a
 * UIBattleDragHeroCell prefab under m_HeroPos, initialised with the same slot and hero. Clicking
 * an unlocked, occupied slot asks the UIBattleShowHero page to remove its hero, and
 * OpenChangeEffect plays one of two swap effects.
 */
namespace CysaVel.UI
{
    using UnityEngine;

    public class ZhenRongBattleCell : MonoBehaviour
    {
        public UIWidget m_HeroPos;

        public int m_HeroId;

        private int m_placeId;

        public GameObject m_Effect;

        public GameObject m_Lock;

        /// <summary>
        /// Assigned when SetPlaceHero spawns the draggable cell; that cell is given this slot's
        /// placeId and heroId.
        /// </summary>
        public UIBattleDragHeroCell m_MoveHero;


        public void Init(int placeId, int heroId)
        {
            this.m_HeroId = heroId;
            this.m_placeId = placeId;
            this.m_Lock.gameObject.SetActive(!UserManager.Instance.IsTeamPosIsUnLock(this.m_placeId));
            this.SetPlaceHero(heroId);

        }

        private void SetPlaceHero(int heroId)
        {
            // Old children are cleared first, so an empty slot (hero id zero or below) ends with
            // no hero cell.
            UITools.CleanParentChlid(this.m_HeroPos.gameObject);
            if (heroId <= 0)
            {
                return;
            }
            m_MoveHero = UITools.CreatObj("UI/Pages/Fuben/UIBattleDragHeroCell").GetComponent<UIBattleDragHeroCell>();
            m_MoveHero.Init(this.m_placeId, this.m_HeroId);
            UITools.AddChildAutoDepth(this.m_MoveHero.gameObject, this.m_HeroPos);
        }

        public void OnClickCell()
        {
            // The removal happens only when the slot is unlocked and holds a hero.
            if (UserManager.Instance.IsTeamPosIsUnLockAttention(this.m_placeId) && this.m_HeroId > 0)
            {
                UIBattleShowHero page = UIPageManager.Instance.GetPage("Fuben/UIBattleShowHero") as UIBattleShowHero;
                page.DeletePlaceData(this.m_placeId);
            }
        }

        public void OpenChangeEffect(bool effcetType)
        {
            // Any running effect is cleared first; true selects the first effect resource and
            // false the second.
            UITools.CleanParentChlid(m_Effect.gameObject);
            if (effcetType)
            {
                GameObject effect1 = UITools.CreatEffect("mf_zhufuduiwu_jiaohuan_zhu");

                UITools.AddChildSafe(effect1, m_Effect);
            }
            else
            {
                GameObject effect2 = UITools.CreatEffect("mf_zhufuduiwu_jiaohuan_fu");

                UITools.AddChildSafe(effect2, m_Effect);
            }

        }
    }
}
