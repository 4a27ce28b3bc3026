/*
 * Models the levels of the break-through mode. BreakThroughLevel stores the level number and reads
 * its type from the level table on each access. GenerateLevel creates the subclass that matches
 * that type and sets its number. The player-enemy and monster subclasses then fill their details
 * from server messages through InitData, and the monster subclass maps a battle time to a star
 * row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CysaVel;
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel
{
    public class BreakThroughLevel
    {
        int m_level;

        public BreakThroughLevel()
        {

        }

        public int Level
        {
            get
            {
                return m_level;
            }
        }

        public DictBreakThroughLevelTypeEnum Type
        {
            get 
            {
                // Looks the type up in the level table on every read, not only once.
                return GetType(Level);
            }
        }

        #region static function
        public void InitLevel(int level)
        {
            m_level = level;
        }

        public static BreakThroughLevel GenerateLevel(int level)
        {
            BreakThroughLevel breakLevel = null;
            // A type that matches no case leaves breakLevel null, and null is returned.
            DictBreakThroughLevelTypeEnum type = GetType(level);
            switch (type)
            {
                case DictBreakThroughLevelTypeEnum.PlayerEnemyLevel:
                    breakLevel = new BreakThroughLevel_PlayerEnemy();
                    break;
                case DictBreakThroughLevelTypeEnum.MonsterLevel:
                    breakLevel = new BreakThroughLevel_Monster();
                    break;
                case DictBreakThroughLevelTypeEnum.BuyBuffLevel:
                    breakLevel = new BreakThroughLevel_BuyBuff();
                    break;
                case DictBreakThroughLevelTypeEnum.GetRewardLevel:
                    breakLevel = new BreakThroughLevel_GetReward();
                    break;
            }
            if (breakLevel != null)
            {
                // The constructors take no arguments, so the number is set after the subclass is
                // created.
                breakLevel.InitLevel(level);
            }
            return breakLevel;
        }

        public static DictBreakThroughLevel.Model GetLevelModel(int level)
        {
            return DictDataManager.Instance.dictBreakThroughLevel.GetModel(level);
        }

        public static DictBreakThroughLevelTypeEnum GetType(int level)
        {
            // The table's numeric type is cast straight to the enum.
            return (DictBreakThroughLevelTypeEnum)GetLevelModel(level).type;
        }

        public static DictBreakThroughLevelType.Model GetTypeModel(DictBreakThroughLevelTypeEnum type)
        {
            return DictDataManager.Instance.dictBreakThroughLevelType.GetModel((int)type);
        }

        #endregion
    }

    public class BreakThroughLevel_PlayerEnemy : BreakThroughLevel
    {
        List<PreviewPlayerSimple> m_playerEnemy;
        List<BreakThroughPointStar> m_pointStarInfo;
        int m_star;
        long m_selectId;

        public BreakThroughLevel_PlayerEnemy()
        {

        }

        public List<PreviewPlayerSimple> PlayerEnemys
        {
            get
            {
                return m_playerEnemy;
            }
        }

        public List<BreakThroughPointStar> PointStarInfos
        {
            get
            {
                return m_pointStarInfo;
            }
        }

        public int Star
        {
            get
            {
                return m_star;
            }
        }

        public bool IsPass
        {
            get
            {
                // Any star count above zero counts as passed.
                return Star > 0;
            }
        }

        public long SelectId
        {
            get
            {
                return m_selectId;
            }
        }

        public int SelectIndex
        {
            get
            {
                // Linear search on Uid; gives -1 when no enemy matches, and needs InitData to have
                // run.
                for (int i = 0; i < m_playerEnemy.Count; i++)
                {
                    if (m_playerEnemy[i].Uid == SelectId)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        #region init data

        public void InitData(SCBreakThroughGetPlayerEnemyLevel msg)
        {
            // Replaces both lists with ones built from the message.
            m_playerEnemy = PreviewPlayerSimple.GenrateList(msg.playerEnemys);
            m_pointStarInfo = BreakThroughPointStar.GenrateList(msg.pointStarInfo);
            m_star = msg.star;
            m_selectId = msg.selectId;
        }

        #endregion
    }

    public class BreakThroughLevel_Monster : BreakThroughLevel
    {
        int m_copyId;
        List<BreakThroughPointStar> m_pointStarInfo;
        List<int> m_copyTimeLevel;
        int m_star;
        int m_resultLevel;

        public BreakThroughLevel_Monster()
        {

        }

        public int CopyId
        {
            get
            {
                return m_copyId;
            }
        }

        public string MonsterName
        {
            get
            {
                return CopyEnemyModel.name;
            }
        }

        public int HeroId
        {
            get
            {
                return CopyEnemyModel.heroid;
            }
        }

        public DictCopyEnemyManager.Model CopyEnemyModel
        {
            get
            {
                // Loads the copy enemy data on every read before the lookup, so MonsterName and
                // HeroId each load it as well.
                DictCopyEnemyManager.Instance.Load(m_copyId.ToString(), null, true);
                return DictCopyEnemyManager.Instance.GetModel(CopyId);
            }
        }

        public List<BreakThroughPointStar> PointStarInfos
        {
            get
            {
                return m_pointStarInfo;
            }
        }

        public int Star
        {
            get
            {
                return m_star;
            }
        }

        public bool IsPass
        {
            get
            {
                return Star > 0;
            }
        }

        public List<int> CopyTimeLevel
        {
            get
            {
                return m_copyTimeLevel;
            }
        }

        public int ResultLevel
        {
            get
            {
                return m_resultLevel;
            }
        }

        #region init data

        public void InitData(SCBreakThroughGetMonsterLevel msg)
        {
            m_copyId = msg.copyId;
            m_pointStarInfo = BreakThroughPointStar.GenrateList(msg.pointStarInfo);
            m_star = msg.star;
            m_resultLevel = msg.resultLevel;
            // Copied from the message list.
            m_copyTimeLevel = new List<int>(msg.copyTimeLevel);
        }

        public BreakThroughPointStar GetMonsterPointIndex(int time)
        {
            int lastT = 0;
            int index = 0;
            DictBreakThroughLevel.Model breakInfo = BreakThroughLevel.GetLevelModel(Level);
            List<int> tList = breakInfo.copyTimeLevel;
            // Walks the table's time thresholds from the last entry down to index 1, with lastT
            // starting at 0. With [90, 60, 30, 10], time 25 misses (0,10] and then matches (10,30]
            // at index 2, while time 0 or above 60 keeps index 0.
            for (int i = tList.Count - 1; i > 0; i--)
            {
                if (time > lastT && time <= tList[i])
                {
                    index = i;
                    break;
                }
                lastT = tList[i];
            }
            // Indexes the server's star list with a position from the table's threshold list, so
            // the two lists must line up.
            return PointStarInfos[index];
        }

        #endregion


    }


}
