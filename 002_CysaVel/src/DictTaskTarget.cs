using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// <para>字典名: 任务目标表</para>
/// <para>Key类型: int</para>
/// </summary>

public class DictTaskTarget
{
    /// <summary>
    /// Row type for one task goal, keyed by taskTargetId. Several rows can share a taskId.
    /// </summary>
    [System.Serializable]
    public class Model
    {
        public int taskTargetId;
        public int taskId;
        public int step;
        public string desc;
        public int targetType;
        public int targetNum1;
        public int targetNum2;
        public int targetNum3;
        public int sceneId;
        public int positionId;
        public int isNpcCameraFeature;
        /// <summary>
        /// Parsed from a single cell into a list.
        /// </summary>
        public List<double> featureAngles;
        public int beforeDialogId;
        public int afterDialogId;

        /// <summary>
        /// Shallow copy. The clone shares the featureAngles list with the stored row.
        /// </summary>
        public virtual Model Clone()
        {
            var ret = MemberwiseClone() as Model;
            return ret;
        }
    }
}
