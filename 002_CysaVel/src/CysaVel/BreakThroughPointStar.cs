/*
 * Holds one star tier of point configuration taken from a server message: a star bonus, a base
 * point value and a list of float point bonuses. GenrateList turns a whole message list into these
 * objects, keeping the same order.
 */
using System.Collections.Generic;

namespace CysaVel
{
    public class BreakThroughPointStar
    {
        private int m_starPlus;
        private int m_basePoint;
        private List<float> m_pointPlus;

        public int StarPlus
        {
            get { return m_starPlus; }
        }

        public int BasePoint
        {
            get { return m_basePoint; }
        }

        public List<float> PointPlus
        {
            get { return m_pointPlus; }
        }

        public void InitData(PB.BreakThroughPointStarInfo info)
        {
            m_starPlus = info.starPlus;
            m_basePoint = info.basePoint;
            // Copies the message's list into a new List, so later changes to the message list do
            // not reach this object.
            m_pointPlus = new List<float>(info.pointPlus);
        }

        public static List<BreakThroughPointStar> GenrateList(List<PB.BreakThroughPointStarInfo> infos)
        {
            List<BreakThroughPointStar> pointStars = new List<BreakThroughPointStar>();
            for (int i = 0; i < infos.Count; ++i)
            {
                BreakThroughPointStar pointStar = new BreakThroughPointStar();
                pointStar.InitData(infos[i]);
                pointStars.Add(pointStar);
            }
            return pointStars;
        }
    }
}
