using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// <para>字典名: 任务表</para>
/// <para>Key类型: int</para>
/// </summary>

public class DictTaskBase
{
    /// <summary>
    /// Row type for the task table, keyed by taskId. The rewards list holds ids from the task
    /// reward table.
    /// </summary>
    [System.Serializable]
    public class Model
    {
        public int taskId;
        public int taskType;
        public string title;
        public string story;
        public int preTaskIdCondition;
        public int levelCondition;
        public int countryCondition;
        public int autoOpen;
        public int autoFinish;
        public int acceptNpcId;
        public int acceptEpId;
        public int deliverNpcId;
        public int deliverEpId;
        /// <summary>
        /// Ids of rows in the task reward table.
        /// </summary>
        public List<int> rewards;

        /// <summary>
        /// Shallow copy. The clone shares the same rewards list, so adding to or removing from it
        /// changes the stored row too.
        /// </summary>
        public virtual Model Clone()
        {
            var ret = MemberwiseClone() as Model;
            return ret;
        }
    }
}
