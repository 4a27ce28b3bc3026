/*
 * Base data model for any player: identity, level, VIP, heroes, title, country and union data,
 * arena ranks, player type and worn title (chengHao) details. InitData has two overloads, one for
 * each server record type, and they fill different subsets. The InstPlayer overload sets union id,
 * post and best arena rank, then logs the player id and opens the questionnaire page. The
 * PlayerSimpleInfo overload instead sets the current arena rank and builds the hero dictionary
 * through HeroManager. GetHero needs that hero dictionary, so it only works after the simple
 * overload or after a subclass has filled m_heroDict.
 */
using CysaVel.PB;
using UnityEngine;
using System.Collections.Generic;
using System;


namespace CysaVel
{
    public class User
    {
        protected long m_uid;
        public long Uid
        {
            get
            {
                return m_uid;
            }
        }
        protected string m_name;
        public string Name
        {
            get
            {
                return m_name;
            }
        }
        protected int m_level;
        public int Level
        {
            get
            {
                return m_level;
            }
        }
        protected int m_vipLevel;
        public int VipLevel
        {
            get
            {
                return m_vipLevel;
            }
        }

        /// <summary>
        /// Keyed by hero id, which is how GetHero uses it.
        /// </summary>
        protected Dictionary<int, Hero> m_heroDict;
        public Dictionary<int, Hero> Heros
        {
            get
            {
                return m_heroDict;
            }
        }

        protected Title m_title;
        public Title MyTitle
        {
            get
            {
                return m_title;
            }
        }

        protected UserCountryInfo m_countryInfo;
        public UserCountryInfo MyCountryInfo
        {
            get
            {
                return m_countryInfo;
            }
        }


        protected string m_unionName;
        public string UnionName
        {
            get
            {
                return m_unionName;
            }
        }

        protected DictUnionPositionNameEnum m_postId;
        public DictUnionPositionNameEnum PostId
        {
            get
            {
                return m_postId;
            }
        }
        protected int m_UnionId;
        public int UnionId
        {
            get
            {
                return m_UnionId;
            }
        }

        /// <summary>
        /// Declared beside CurArenaRank but read by BestArenaRank. CurArenaRank reads m_arenaRank,
        /// which is declared below.
        /// </summary>
        protected int m_bestArenaRank;
        public int CurArenaRank
        {
            get
            {
                return m_arenaRank;
            }
        }
        protected int m_arenaRank;
        public int BestArenaRank
        {
            get
            {
                return m_bestArenaRank;
            }
        }

        protected PlayerTypeEnum m_playerType;
        public PlayerTypeEnum PlayerType
        {
            get
            {
                return m_playerType;
            }
        }

        protected int abo;

        protected string m_chengHaoName;
        public string WearChengHaoName
        {
            get
            {
                return m_chengHaoName;
            }
        }
        protected int m_chengHaoLevel;
        public int WearChengHaoLevel
        {
            get
            {
                return m_chengHaoLevel;
            }
        }
        protected string m_chengHaoPic;
        public string WearChengHaoPic
        {
            get
            {
                return m_chengHaoPic;
            }
        }
        protected string m_chengHaoIcon;
        public string WearChengHaoIcon
        {
            get
            {
                return m_chengHaoIcon;
            }
        }

        /// <summary>
        /// Fills everything from the full server record except the heroes, so m_heroDict stays as
        /// it was.
        /// </summary>
        public virtual void InitData(InstPlayer instPlayer)
        {
            m_uid = instPlayer.playerId;
            m_name = instPlayer.nickName;
            m_level = instPlayer.level;
            m_vipLevel = instPlayer.vip;
            m_title = new Title();
            // The title's show flag comes from the record here, whereas the simple overload always
            // passes true.
            m_title.InitData(instPlayer.titleId, instPlayer.showTitle);
            m_countryInfo = new UserCountryInfo();
            m_countryInfo.InitData(instPlayer.country, instPlayer.officeId);
            m_unionName = instPlayer.unionName;
            m_UnionId = instPlayer.unionId;
            // A plain int cast, so a post value with no matching enum member is stored as it is.
            m_postId = (DictUnionPositionNameEnum)instPlayer.post;
            m_bestArenaRank = instPlayer.maxArenRankNum;
            m_playerType = ToPlayerTypeEnum(instPlayer.playerType);
            m_chengHaoName = instPlayer.chengHaoName;
            m_chengHaoLevel = instPlayer.chengHaoLevel;
            m_chengHaoPic = instPlayer.chengHaoPic;
            m_chengHaoIcon = instPlayer.chengHaoIcon;
            // These two calls run on every call of this overload, so each re-initialisation logs
            // the id again and asks BoxManager to open the questionnaire page again.
            LogFact.Inst().LogMsg("Current Player Id:" +m_uid.ToString());
            CysaVel.UI.BoxManager.intance.OpenHgQuestionnairePage(m_uid);
        }
        /// <summary>
        /// Used for other players' summaries. Union id, post and best arena rank are not set here,
        /// and the hero dictionary is rebuilt from the record.
        /// </summary>
        public virtual void InitData(PlayerSimpleInfo instPlayer)
        {
            m_uid = instPlayer.playerId;
            m_name = instPlayer.nickName;
            m_level = instPlayer.level;
            m_vipLevel = instPlayer.vipLevel;
            m_title = new Title();
            m_title.InitData(instPlayer.titleId, true);
            m_countryInfo = new UserCountryInfo();
            m_countryInfo.InitData(instPlayer.countryType, instPlayer.officeId);
            m_unionName = instPlayer.unionName;
            m_arenaRank = instPlayer.areanRank;

            m_playerType = ToPlayerTypeEnum(instPlayer.playerType);
            m_chengHaoName = instPlayer.chengHaoName;
            m_chengHaoLevel = instPlayer.chengHaoLevel;
            m_chengHaoPic = instPlayer.chengHaoPic;
            m_chengHaoIcon = instPlayer.chengHaoIcon;

            // Replaces any earlier hero dictionary with one generated from the record's heroes and
            // heroExc data.
            m_heroDict = HeroManager.Instance.GenerateHeros(instPlayer.heros, instPlayer.heroExc);
        }

        /// <summary>
        /// Returns null for an unknown id rather than throwing. A null m_heroDict, however, makes
        /// the ContainsKey call throw.
        /// </summary>
        public Hero GetHero(int heroId)
        {
            if (m_heroDict.ContainsKey(heroId))
            {
                return m_heroDict[heroId];
            }
            return null;
        }

        /// <summary>
        /// CompareTo uses a culture-sensitive, case-sensitive comparison, and a null str throws.
        /// Any unmatched text falls back to Normal, so "vivoPlayer" gives Vivo while "VivoPlayer"
        /// gives Normal.
        /// </summary>
        public static PlayerTypeEnum ToPlayerTypeEnum(string str)
        {
            if (str.CompareTo("normal") == 0)
            {
                return PlayerTypeEnum.Normal;
            }
            else if (str.CompareTo("beta") == 0)
            {
                return PlayerTypeEnum.Beta;
            }
            else if (str.CompareTo("meizuPlayer") == 0)
            {
                return PlayerTypeEnum.Meizu;
            }
            else if (str.CompareTo("oppoPlayer") == 0)
            {
                return PlayerTypeEnum.Oppo;
            }
            else if (str.CompareTo("vivoPlayer") == 0)
            {
                return PlayerTypeEnum.Vivo;
            }
            else if (str.CompareTo("iqiyiPlayer") == 0)
            {
                return PlayerTypeEnum.AiQiYi;
            }
            else
            {
                return PlayerTypeEnum.Normal;
            }
        }
    }
}
