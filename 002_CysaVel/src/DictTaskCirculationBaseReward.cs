using UnityEngine;

/// <summary>
/// <para>字典名: 循环任务基础奖励表</para>
/// <para>Key类型: int</para>
/// </summary>

public class DictTaskCirculationBaseReward
{
    /// <summary>
    /// Row type for base rewards of repeatable tasks. Each row applies to one taskId within the
    /// level range from minLevel to maxLevel.
    /// </summary>
    [System.Serializable]
    public class Model
    {
        public int id;
        public int taskId;
        public int minLevel;
        public int maxLevel;
        public int classId;
        public int objId;
        public int valNum;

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
