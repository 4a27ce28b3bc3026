/*
 * Holds a grid of passive skill cells for one hero; InitData stores the hero id and clears the
 * grid's children.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class SkillPassiveInfo : MonoBehaviour
    {
        public UIGrid m_SkillCellGrid;
        public UIScrollView m_ScrollView;
        private List<SkillPassiveLevelUpCell> m_Skills;
        private int m_HeroId;

        public void InitData(int heroId)
        {
            m_HeroId = heroId;
            UITools.CleanParentChlid(m_SkillCellGrid.gameObject);
        }

    }
}
