/*
 * Describes one effect entry of an action: its class, source and target heroes, and a value whose
 * meaning depends on the class. Subclasses add buff-influence amounts and movement data.
 */
using UnityEngine;

namespace Battle.Engine
{
    /// <summary>
    /// 伤害基类
    /// </summary>
    public class ExportValue : BattleObject
    {
        public ExportValueClass exportValClass;
        public double value;
        public EngineHero source;
        public EngineHero target;
        public HpInfSpecialType damageType=HpInfSpecialType.None;
        public string hitAniRes = string.Empty;
        public double height = 0.0f;

        /// <summary>
        /// Init overwrites every base field and resets hitAniRes and height, so callers must set
        /// those two after calling Init.
        /// </summary>
        public void Init(EngineHero source, EngineHero target, double exportVal, ExportValueClass evc,HpInfSpecialType hpSpecialType = HpInfSpecialType.None)
        {
            this.source = source;
            this.target = target;
            this.value = exportVal;
            this.exportValClass = evc;
            this.damageType = hpSpecialType;
            this.hitAniRes = string.Empty;
            this.height = 0.0f;
        }
    }

    public class ExportBuffInfValue : ExportValue
    {
        public double infVal;

        /// <summary>
        /// Always allocates a new instance.
        /// </summary>
        public static ExportBuffInfValue GetObj()
        {
            return new ExportBuffInfValue();
        }
    }

    public class ExportSkillMoveValue : ExportValue
    {
        /// <summary>
        /// The movement direction, which the export code copies into both the client and server
        /// move messages.
        /// </summary>
        public Vector3 moveDir;
        public double duration;
        public bool isPurch = false;
        public bool accord = false;
        public int cameraSprint=0;
    }
}
