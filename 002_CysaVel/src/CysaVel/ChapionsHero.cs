/*
 * Holds a hero id and a position type, and builds PB.ChampionHeroInfo messages from these objects.
 * InitData sets both values. GeneratePBChapionsHeroList maps a list in order through
 * GeneratePBChapionsHero.
 */
using System.Collections.Generic;
namespace CysaVel {
    public class ChapionsHero {
        int m_heroId;
        int m_heroPosType;

        public int HeroId {
            get { return m_heroId; }
        }
        public int HeroPosType
        {
            get { return m_heroPosType; }
        }
        /// <summary>
        /// Casts the stored int to the enum without a range check, so a value outside the enum
        /// stays as a plain number.
        /// </summary>
        public PB.ChampionsZhenRongPostType PosType{
            get {
                return (PB.ChampionsZhenRongPostType)m_heroPosType;
            }
        }

        public void InitData(int heroId,int heroPosType) {
            m_heroId = heroId;
            m_heroPosType = heroPosType;

        }

        public static PB.ChampionHeroInfo GeneratePBChapionsHero(ChapionsHero info) {
            PB.ChampionHeroInfo heroInfo = new PB.ChampionHeroInfo();
            heroInfo.heroId = info.HeroId;
            // The message gets the enum from PosType, not the raw int.
            heroInfo.postTyp = info.PosType;
            return heroInfo;
        } 

        /// <summary>
        /// Output has the same count and order as the input, and an empty input gives an empty
        /// list.
        /// </summary>
        public static List<PB.ChampionHeroInfo> GeneratePBChapionsHeroList(List<ChapionsHero> infos) {
            List<PB.ChampionHeroInfo> infoPBList = new List<PB.ChampionHeroInfo>();
            for (int i = 0; i < infos.Count; i++) {
                PB.ChampionHeroInfo info = GeneratePBChapionsHero(infos[i]);
                infoPBList.Add(info);
            }
            return infoPBList;
        }

    }
}
