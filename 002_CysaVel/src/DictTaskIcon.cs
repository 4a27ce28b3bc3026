using UnityEngine;

/// <summary>
/// <para>字典名: 模型任务ICON表</para>
/// <para>Key类型: int</para>
/// </summary>

public class DictTaskIcon
{
    /// <summary>
    /// Row type for the task icon table, keyed by taskId.
    /// </summary>
    [System.Serializable]
    public class Model
    {
        public int taskId;
        public string iconName;

        /// <summary>
        /// Shallow copy. The iconName string is shared, which is harmless because strings are
        /// immutable.
        /// </summary>
        public virtual Model Clone()
        {
            var ret = MemberwiseClone() as Model;
            return ret;
        }
    }
}
