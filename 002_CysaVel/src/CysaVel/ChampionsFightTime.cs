/*
 * Two field-for-field identical holders for the next and the current champions fight phase: wait,
 * no-change, fight start and fight end times, plus the phase's ChampionsFightType.
 */
using UnityEngine;
using Battle;

namespace CysaVel
{
    public class NextFightTime
    {
        public long m_waitTime;
        public long m_noChangeTime;
        public long m_startFightTime;
        public long m_endFightTime;
        public Battle.ChampionsFightType m_step;
    }
    public class CurFightTime
    {
        public long m_waitTime;
        public long m_noChangeTime;
        public long m_startFightTime;
        public long m_endFightTime;
        public Battle.ChampionsFightType m_step;
    }
}
