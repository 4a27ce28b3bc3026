using UnityEngine;

/// <summary>
/// <para>字典名: 武将模型法宝皮肤</para>
/// <para>Key类型: int</para>
/// </summary>

public class DictTalismanSkinLib
{
    /// <summary>
    /// Row type for the talisman skin table, keyed by id. It holds five score bounds and five
    /// resource ids, one of each per numbered slot.
    /// </summary>
    [System.Serializable]
    public class Model
    {
        public int id;
        public int score_range1;
        public int score_range2;
        public int score_range3;
        public int score_range4;
        public int score_range5;
        public string part_unit_res_id1;
        public string part_unit_res_id2;
        public string part_unit_res_id3;
        public string part_unit_res_id4;
        public string part_unit_res_id5;

        /// <summary>
        /// This is a shallow copy. Value fields are duplicated, but reference fields are shared
        /// with the source row.
        /// </summary>
        public virtual Model Clone()
        {
            var ret = MemberwiseClone() as Model;
            return ret;
        }
    }
}
