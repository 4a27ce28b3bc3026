using UnityEngine;

/// <summary>
/// <para>字典名: 任务奖励表</para>
/// <para>Key类型: int</para>
/// </summary>

public class DictTaskReward
{
    /// <summary>
    /// Row type for one task reward, keyed by taskRewardId. It is referenced from the rewards list
    /// of a task row.
    /// </summary>
    [System.Serializable]
    public class Model
    {
        public int taskRewardId;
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
