/*
 * Holds one hero slot read from a PB.ChampionsZhenRongHeroInfo message: its position type, the
 * hero in it and a change flag. GenrateList converts a list of these messages into wrapper objects
 * in the same order.
 */
using System.Collections.Generic;

namespace CysaVel {
    public class ChampionsZhenRongHeroInfo {
        public enum HeroChangeRight {
            CannotChangeIndex=0,
            CanChangeIndex=1
        }

        /// <summary>
        /// Position type copied from msg.postTyp as an int.
        /// </summary>
        int m_championHeroPosType;

        Hero m_posHero;

        /// <summary>
        /// Raw flag value. HeroIsCanChangePos is true only when it equals CanChangeIndex (1), so
        /// any other number counts as not changeable.
        /// </summary>
        int m_isCanChange;
        public int ChampionHeroPos {
            get {
                return m_championHeroPosType;
            }
        }
        public Hero PosHero {
            get {
                return m_posHero;
            }
        }
        public int IsCanChangePos {
            get {
                return m_isCanChange;
            }
        }
        public bool HeroIsCanChangePos {
            get {
                return m_isCanChange == (int)HeroChangeRight.CanChangeIndex;
            }
        }
        public ChampionsZhenRongHeroInfo() {

        }

        public void InitData(PB.ChampionsZhenRongHeroInfo msg) {

            m_championHeroPosType =(int) msg.postTyp;
            // With no playerHero, m_posHero is left unchanged: null on a new object, or the
            // earlier hero if InitData runs again.
            if (msg.playerHero != null) {
                m_posHero = new Hero();
                m_posHero.InitData(msg.playerHero);
            }
            m_isCanChange = msg.canChange;
        }
        /// <summary>
        /// An empty input gives an empty list, and a null input throws.
        /// </summary>
        public static List < ChampionsZhenRongHeroInfo > GenrateList(List<PB.ChampionsZhenRongHeroInfo> heroInfo) {
            List<ChampionsZhenRongHeroInfo> list = new List<ChampionsZhenRongHeroInfo>();
            foreach(PB.ChampionsZhenRongHeroInfo info in heroInfo) {
                var info2 = new ChampionsZhenRongHeroInfo();
                info2.InitData(info);
                list.Add(info2);
            }
            return list;
        }
    }
}
