/*
 * Plain holder for one damage-ranking row, which InitData copies field by field from a server
 * playerHurtRankItem for the ranking display.
 */
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// BOSS排行界面显示用的玩家数据 
    /// </summary>
    public class WorldBossPlayerSimpleInfo
    {
        public int rank;//名次
        public string name;//姓名
        public int hurt;//伤害总数
        public long playerId;

        public WorldBossPlayerSimpleInfo()
        {
        }

        public void InitData(playerHurtRankItem data)
        {
            rank = data.rank;
            name = data.playerName;
            hurt = data.hurt;
            playerId = data.playerId;
        }
    }
}
