using UnityEngine;

/// <summary>
/// <para>字典名: 模型动作表</para>
/// <para>Key类型: int</para>
/// </summary>

public class DictTaskAnim
{
    /// <summary>
    /// Row type for the task animation table, keyed by taskId, so there is one row per task.
    /// </summary>
    [System.Serializable]
    public class Model
    {
        public int taskId;
        public int taskState;
        public string aniName;

        /// <summary>
        /// Shallow copy. The aniName string is shared, which is harmless because strings are
        /// immutable.
        /// </summary>
        public virtual Model Clone()
        {
            var ret = MemberwiseClone() as Model;
            return ret;
        }
    }
}
