using UnityEngine;

/// <summary>
/// <para>字典名: 任务假模型表</para>
/// <para>Key类型: int</para>
/// </summary>

public class DictTaskFakeModel
{
    /// <summary>
    /// Row type for the placeholder model table, keyed by taskId.
    /// </summary>
    [System.Serializable]
    public class Model
    {
        public int taskId;
        public string model;

        /// <summary>
        /// Shallow copy. The model string is shared, which is harmless because strings are
        /// immutable.
        /// </summary>
        public virtual Model Clone()
        {
            var ret = MemberwiseClone() as Model;
            return ret;
        }
    }
}
