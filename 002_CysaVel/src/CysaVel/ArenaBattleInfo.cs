/*
 * Holds the inputs and results of one arena or tianti duel: the random seed, the outcome, the ruby
 * reward and the engine input data for the attacking and attacked sides. The ArenaBattleInfoEnum
 * value chosen at construction decides which scene config and which DataUtil converter the Set
 * methods use. ArenaBattleLog is a separate read-only view of one server battle-log record, filled
 * by InitData, with a relative-time description.
 */
using Battle;
using System.Collections.Generic;
using CysaVel.PB;
using CysaVel;
using CysaVel.UI;

namespace CysaVel
{
    public class ArenaBattleInfo
    {
        private long m_Randomseed;
        private bool m_IsWin;
        private int m_GetRuby;

        private string m_Seed;
        private List<Battle.Engine.InputData.InputPlayerData> m_AttactPlayerData;
        private List<Battle.Engine.InputData.InputPlayerData> m_AttactedPlayerData;

        /// <summary>
        /// Server fighting data for the defender. AttactedPlayerId reads it and returns 0 while it
        /// is null.
        /// </summary>
        internal CysaVel.PB.PlayerFightingObj attackedPlayerInfo;
        internal CysaVel.PB.PlayerFightingObj attackPlayerInfo;

        /// <summary>
        /// Defaults to ARENA when no type is given.
        /// </summary>
        public ArenaBattleInfo(ArenaBattleInfoEnum t= ArenaBattleInfoEnum.ARENA)
        {
            ArenaBattleinfoType = t;
        }

        public ArenaBattleInfoEnum ArenaBattleinfoType { get; set; }

        public bool IsRecordPlay { get; set; }
        public bool IsCheckBattle { get; set; }
        public string Seed
        {
            get { return m_Seed; }
            set { m_Seed = value; }
        }
        public long Randomseed
        {
            get { return m_Randomseed; }
            set { m_Randomseed = value; }
        }
        public bool IsWin
        {
            get { return m_IsWin; }
            set { m_IsWin = value; }
        }
        public int GetRuby
        {
            get { return m_GetRuby; }
            set { m_GetRuby = value; }
        }
        public List<Battle.Engine.InputData.InputPlayerData> AttactPlayer
        {
            get { return m_AttactPlayerData; }
        }
        public List<Battle.Engine.InputData.InputPlayerData> AttactedPlayer
        {
            get { return m_AttactedPlayerData; }
        }
        /// <summary>
        /// Looked up again on every read. ARENA uses the arena scene id from common config, and
        /// TIANTI uses the scene id held by the tianti manager. Any other type returns null.
        /// </summary>
        public DictScene.Model SceneModel
        {
            get 
            {
                DictScene.Model sceneModel = null;
                switch (ArenaBattleinfoType)
                {
                    case ArenaBattleInfoEnum.ARENA:
                        sceneModel = DictDataManager.Instance.dictScene.GetModel(ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ArenaBattleSceneId));
                        break;
                    case ArenaBattleInfoEnum.TIANTI:
                        sceneModel = DictDataManager.Instance.dictScene.GetModel(KuaFuManager.Instance.TiantiManager.TiantiInfo.TiantiSceneId);
                        break;
                }
                
                return sceneModel;
            }
        }
        /// <summary>
        /// Read from common config on each access. It is converted to int before being widened to
        /// long.
        /// </summary>
        public static long ArenaBattleTotleTime
        {
            get { return ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ArenaBattleTotleTime); }
        }
        public string ArenaBattleCurTime
        {
            get
            {
                string re = string.Empty;
                // When the engine reports no time left, or a negative value, the full configured
                // duration is formatted instead of the remaining time.
                if (SceneManager.Instance.m_battleEngine.GetFightRemaindTime() <= 0)
                {
                    re = UICommon.DivisionTimeDescFormat_Minute((int)ArenaBattleTotleTime, ":");
                }
                else
                {
                    re = UICommon.DivisionTimeDescFormat_Minute(SceneManager.Instance.m_battleEngine.GetFightRemaindTime(), ":");
                }
                return re;
            }
        }
        public long AttactedPlayerId
        {
            get { return attackedPlayerInfo != null ? attackedPlayerInfo.instPlayers.playerId : 0; }
        }

        /// <summary>
        /// Clears the attacker's data first, so a type other than ARENA or TIANTI leaves it null.
        /// The true flag passed to the converter marks the attacking side.
        /// </summary>
        public void SetAttactPlayerAndHeros(PlayerFightingObj playerDatas, Battle.Engine.RandomUtil random)
        {
            m_AttactPlayerData = null;
            switch (ArenaBattleinfoType)
            {
                case ArenaBattleInfoEnum.ARENA:
                    m_AttactPlayerData = DataUtil.GetArenaInputPlayerData(playerDatas, random, true);
                    break;
                case ArenaBattleInfoEnum.TIANTI:
                    m_AttactPlayerData = DataUtil.GetKuafuTiantiInputPlayerData(playerDatas, random, true);
                    break;
            }
        }
        /// <summary>
        /// Mirrors SetAttactPlayerAndHeros for the defender, passing false as the side flag. It
        /// also resets to null first.
        /// </summary>
        public void SetAttactedPlayerAndHeros(PlayerFightingObj playerDatas, Battle.Engine.RandomUtil random)
        {
            m_AttactedPlayerData = null;
            switch (ArenaBattleinfoType)
            {
                case ArenaBattleInfoEnum.ARENA:
                    m_AttactedPlayerData = DataUtil.GetArenaInputPlayerData(playerDatas, random, false);
                    break;
                case ArenaBattleInfoEnum.TIANTI:
                    m_AttactedPlayerData = DataUtil.GetKuafuTiantiInputPlayerData(playerDatas, random, false);
                    break;
            }
        }

        /// <summary>
        /// Builds the attacker from a team dictionary through the battle data initialiser. This
        /// overload ignores ArenaBattleinfoType and always uses the arena calculation.
        /// </summary>
        public void SetAttactPlayerAndHeros(Dictionary<int, int> team, Battle.Engine.RandomUtil random)
        {
            m_AttactPlayerData = Battle.Engine.BattleDataIniter.GetCalculateArenaPlayerData(true, team, DictDataManager.Instance, random);
        }
        /// <summary>
        /// Defender counterpart of the team-based overload, passing false as the side flag.
        /// </summary>
        public void SetAttactedPlayerAndHeros(Dictionary<int, int> team, Battle.Engine.RandomUtil random)
        {
            m_AttactedPlayerData = Battle.Engine.BattleDataIniter.GetCalculateArenaPlayerData(false, team, DictDataManager.Instance, random);
        }
    }

    public class ArenaBattleLog
    {
        /// <summary>
        /// Values match the server's integer resultType, which InitData casts directly. An unknown
        /// number becomes an unnamed enum value and raises no error.
        /// </summary>
        public enum BattleResult
        {
            Lose = 0,
            Win = 1,
            Draw = 2,
        }
        private long m_battleId;
        private PreviewPlayerSimple m_attackPlayer;
        private PreviewPlayerSimple m_attackedPlayer;

        private BattleResult m_result;
        private int m_afterRank;

        private long m_time;

        private long m_attackPlayerId;
        private long m_attackedPlayerId;

        private string m_attackPlayerName;
        private string m_attackedPlayerName;

        public long BattleId
        {
            get { return m_battleId; }
        }
        public long AttackPlayerId
        {
            get { return m_attackPlayerId; }
        }
        public long AttackedPlayerId
        {
            get { return m_attackedPlayerId; }
        }
        public string AttackPlayerName
        {
            get { return m_attackPlayerName; }
        }
        public string AttackedPlayerName
        {
            get { return m_attackedPlayerName; }
        }
        public BattleResult Result
        {
            get { return m_result; }
        }
        public long BattleTime
        {
            get { return m_time; }
        }
        public int Rank
        {
            get { return m_afterRank; }
        }
        public string BattleTimeDesc
        {
            get
            {
                // The time since the battle is divided by 1000 before formatting. For example, a
                // gap of 90000 becomes 90 and is passed to TimeBeforeDescFormat.
                long diff = (ServerTimerTool.ServerUtcNow - BattleTime) / (1000);
                return CysaVel.UI.UICommon.TimeBeforeDescFormat(diff);
            }
        }

        /// <summary>
        /// Copies scalar fields only. The two PreviewPlayerSimple fields are not set here.
        /// </summary>
        public void InitData(CysaVel.PB.ArenaBattleLog battleLog)
        {
            m_battleId = battleLog.battleId;
            m_result = (BattleResult)(battleLog.resultType);
            m_time = battleLog.battleTime;
            m_attackPlayerId = battleLog.attackPlayerId;
            m_attackedPlayerId = battleLog.attackedPlayerId;
            m_attackPlayerName = battleLog.attackPlayerNickName;
            m_attackedPlayerName = battleLog.attackedPlayerNickname;
            m_afterRank = battleLog.afterRank;
        }
    }
}
