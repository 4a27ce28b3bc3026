using UnityEngine;

/// <summary>
/// <para>字典名: 任务星级奖励表</para>
/// <para>Key类型: int</para>
/// </summary>

public class DictTaskStarReward
{
    /// <summary>
    /// Row type for star-rating rewards. A row matches by taskType and star within the level range
    /// from minLevel to maxLevel.
    /// </summary>
    [System.Serializable]
    public class Model
    {
        public int taskStarRewardId;
        public int taskType;
        public int minLevel;
        public int maxLevel;
        public int star;
        public int rewardClassId;
        public int rewardObjId;
        public int rewardValNum;

        /// <summary>
        /// Shallow copy. Every field is a value type, so the copy is independent.
        /// </summary>
        public virtual Model Clone()
        {
            var ret = MemberwiseClone() as Model;
            return ret;
        }
    }
}
