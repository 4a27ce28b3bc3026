using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// One battle of a sweep (quick clear): its order, the exp and gold it gave, and its drops and
    /// extra goods merged into one reward list.
    /// </summary>
    public class FubenJumpInfo
    {
        public int Index { get; private set; }
        public int AddExp { get; private set; }
        public int AddGold { get; private set; }
        public List<Reward> Rewards { get; private set; }

        public void ParseData(JumpFubenResult result)
        {
            Index = result.battleOrder;
            AddExp = result.playerAddExp;
            AddGold = result.addMoney;
            List<Reward> drops = new List<Reward>();
            foreach (FubenDropInfo drop in result.dropGoods)
            {
                drops.Add(new Reward(drop.dropItem));
            }
            Rewards = Reward.MergeRewards(drops, Reward.GenrateRewardList(result.extraGoods));
        }
    }
}
