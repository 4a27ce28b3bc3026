/*
 * Influence describes what a buff changes: its type, a career filter, percent or flat, and extra
 * parameters, all read from a release-buff model. InfluenceValues holds the amount for one
 * application and a running total.
 */
using System.Collections.Generic;

namespace Battle.Engine
{
    public class Influence:BattleObject
    {
        public BufferInfluenceType type;
        public CareeEnum effectCareer;
        public bool isPercent;
        public Dictionary<string, string> influnceParams;

        public Influence()
            : base()
        {

        }

        public void SetData(DictHeroSkillReleaseBuff.Model modelData)
        {
            this.type = (BufferInfluenceType)modelData.factorType;
            this.effectCareer = (CareeEnum)modelData.effectCareer;
            // isPercent is true only when ValType is exactly "p"; any other string, including
            // null, means a flat value.
            this.isPercent = modelData.ValType == "p";
            this.influnceParams = DictDataManager.Instance.dictHeroSkillReleaseBuff.GetExtendParamsByID(modelData.id);
        }
    }

    public class InfluenceValues : BattleObject
    {
        public double value;
        public double totalValue;

        public InfluenceValues()
            : base()
        {
        }

        public void SetData(double value)
        {
            this.value = value;
            // The total starts at 0; PropertyInfluenceBuffer adds value on each application and
            // undoes the whole total on removal.
            this.totalValue = 0;
        }
    }
}
