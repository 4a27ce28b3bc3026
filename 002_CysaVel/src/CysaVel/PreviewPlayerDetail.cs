/*
 * Extends the simple preview with the player's team layout and three fight-power totals derived
 * from it. InitData first fills the base fields, including the hero dictionary, from simpleInfo,
 * and then builds a TeamInfo from the captain id and the two team lists. The getters look up hero
 * ids through GetHero in that dictionary, so both InitData steps must have run before any total is
 * read.
 */
using CysaVel.PB;
using UnityEngine;

namespace CysaVel
{
    public class PreviewPlayerDetail : PreviewPlayerSimple
    {
        protected TeamInfo m_teamInfo;
        public TeamInfo Team
        {
            get
            {
                return m_teamInfo;
            }
        }
        //总战力 根据主角色信息判断
        public int MMOFightPower
        {
            get
            {
                // Only the captain's MMO value counts. If the captain id is missing from the hero
                // dictionary, the result is 0 rather than an error.
                Hero captainHero = GetHero(m_teamInfo.MMOCaptainHeroId);
                if (captainHero != null)
                {
                    return captainHero.FightPower.MMOValue;
                }
                return 0;
            }
        }
        //副本战力 根据队伍信息计算
        public int FubenFightPower
        {
            get
            {
                int fightPower = 0;
                // Sums the FubenValue of each hero id in the team and skips ids that are absent
                // from the hero dictionary. For example, a team {1:10, 2:11} where only hero 10 is
                // known returns hero 10's FubenValue alone.
                foreach (var item in m_teamInfo.FubenTeam.Values)
                {
                    Hero hero = GetHero(item);
                    if (hero == null)
                    {
                        continue;
                    }
                    fightPower += hero.FightPower.FubenValue;
                }
                return fightPower;
            }
        }
        //竞技场战力 根据队伍信息计算
        public int AreanFightPower
        {
            get
            {
                int fightPower = 0;
                // Uses the same skip rule as FubenFightPower, applied to the arena team and to
                // ArenaValue.
                foreach (var item in m_teamInfo.ArenaTeam.Values)
                {
                    Hero hero = GetHero(item);
                    if (hero == null)
                    {
                        continue;
                    }
                    fightPower += hero.FightPower.ArenaValue;
                }
                return fightPower;
            }
        }

        public void InitData(PlayerDetailInfo detailInfo)
        {
            // Must run first: it fills the hero dictionary that the power getters depend on.
            InitData(detailInfo.simpleInfo);
            m_teamInfo = new TeamInfo();
            m_teamInfo.InitData(detailInfo.capatainHeroId, detailInfo.pveTeam, detailInfo.arenaTeam);
        }
    }
}
