/*
 * Plain data classes for talismans (宝物): one attribute value with its display text, a skill
 * improvement tied to a career and hero, and entries used when resetting (洗炼) attributes. Only
 * TalismanAttrValueInfo has logic: it formats its value by a one-letter type code and maps that
 * code to absolute or percent.
 */
using System;
using Battle.Engine;
using CysaVel.PB;
using CysaVel.UI;
namespace CysaVel
{
    #region 宝物属性值

    /// <summary>
    /// 宝物属性值
    /// </summary>
    public class TalismanAttrValueInfo
    {
        public Int32 id;
        public String name;
        public String valueType;
        public float value;
        public float minAttrValue;//最小属性值
        public float maxAttrValue;//最大属性值

        public String AttValue
        {
            get
            {
                // With value 0.25, "a" gives "0.25", "f" gives "0", "p" gives "25%", "d" gives
                // "+0.25" and "e" gives "+0"; any other code, a null one included, gives an empty
                // string.
                switch (valueType)
                {
                    case "a":
                        return value.ToString();
                    case "f":
                        return ((int)value).ToString ();
                    case "p":
                        return (value * 100) + "%";
                    case "d":
                        return "+"+value;
                    case "e":
                        return "+"+(int)value;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Unlike AttValue, this getter calls Equals on valueType, so valueType must be set before
        /// it is read.
        /// </summary>
        public AttributeValueEnum ValueType
        {
            get
            {
                // Only "a" maps to Absolute; every other type counts as Percent.
                return valueType.Equals("a") ? AttributeValueEnum.Absolute : AttributeValueEnum.Percent;
            }
        }
    }
    #endregion    
    #region 宝物技改
    /// <summary>
    /// 宝物技改
    /// </summary>
    public class TalismanImproveSkill
    {
        CareeEnum m_career;

        public CareeEnum Career
        {
            get { return m_career; }
            set { m_career = value; }
        }

        int heroID;

        public int HeroID
        {
            get { return heroID; }
            set { heroID = value; }
        }

        int skillId;

        public int SkillId
        {
            get { return skillId; }
            set { skillId = value; }
        }

        int level;

        public int Level
        {
            get { return level; }
            set { level = value; }
        }        
    }
    #endregion

    #region   宝物洗炼
    /// <summary>
    /// 宝物洗炼
    /// </summary>
    public class ReduceTalismanValue
    {
        public TalismanAttrValue attrInfo;
        public float value;
    }

    /// <summary>
    /// 替换属性参考数值描述类
    /// </summary>
    public class TargetOfResetTalismanAttr
    {
        public TalismanAttrValue attrInfo;
        public bool isCheck;
    }
    #endregion
}
