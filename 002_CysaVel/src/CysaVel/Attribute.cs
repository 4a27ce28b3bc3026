/*
 * Models a hero stat as a typed value with an optional extra value and a value kind (absolute,
 * percent or blend), plus static helpers to classify, label, format, convert and combine such
 * stats. When no kind is given, it comes from GetArributeValueType, and GetValueText and
 * GetExtraValueText turn the two values into strings. GenerateAttributeDict expands table
 * attribute ids into dictionaries, MergeDict sums them, and the MergeAttack and SortAttack helpers
 * fold physics and magic attack into one Attack entry. AddValue combines parts of differing kinds
 * by switching to Blend, where Value holds the percent part and ExtraValue the absolute part.
 * MainAttribute adds an AttributeDetail breakdown whose SumValue combines base, percent and flat
 * parts.
 */
using System;
using System.Collections.Generic;

namespace CysaVel
{
    public class Attribute
    {
        #region Fields
        protected AttributeEnum m_type;
        /// <summary>
        /// Holds the absolute amount, or a fraction (0.25 for 25%) when the kind is Percent; in
        /// Blend it holds the percent part.
        /// </summary>
        protected double m_value = 0;
        /// <summary>
        /// Carries the absolute part of a Blend attribute; only the last constructor and AddValue
        /// set it to anything but 0.
        /// </summary>
        protected double m_extraValue = 0;
        protected AttributeValueEnum m_valueType;
        #endregion

        #region Creator
        public Attribute(AttributeEnum type)
        {
            m_type = type;
            m_value = 0;
            m_extraValue = 0;
            m_valueType = GetArributeValueType(m_type);
        }

        public Attribute(AttributeEnum type, AttributeValueEnum valueType)
        {
            m_type = type;
            m_value = 0;
            m_extraValue = 0;
            m_valueType = valueType;
        }

        public Attribute(AttributeEnum type, double value)
        {
            m_type = type;
            m_value = value;
            m_extraValue = 0;
            m_valueType = GetArributeValueType(m_type);
        }

        public Attribute(AttributeEnum type, double value, AttributeValueEnum valueType)
        {
            m_type = type;
            m_value = value;
            m_extraValue = 0;
            m_valueType = valueType;
        }

        public Attribute(AttributeEnum type, double value, double extraValue, AttributeValueEnum valueType)
        {
            m_type = type;
            m_value = value;
            m_extraValue = extraValue;
            m_valueType = valueType;
        }
        #endregion

        #region Query
        public AttributeEnum Type
        {
            get { return m_type; }
        }

        public double Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        public double ExtraValue
        {
            get { return m_extraValue; }
            set { m_extraValue = value; }
        }

        /// <summary>
        /// Formats Value by the current kind, so changing ValueType changes the text of the same
        /// number.
        /// </summary>
        public string ValueString
        {
            get { return GetValueText(ValueType, Value); }
        }

        public string ExtraValueString
        {
            get { return GetExtraValueText(ValueType, ExtraValue); }
        }

        public AttributeValueEnum ValueType
        {
            get { return m_valueType; }
            set { m_valueType = value; }
        }

        public string Text
        {
            get { return GetText(m_type); }
        }

        public string SymbolAddOrSub
        {
            get { return GetSymbolAddOrSub(m_type); }
        }

        /// <summary>
        /// Only the six Sub* damage types get "-"; every other type, unlisted ones included, gets
        /// "+".
        /// </summary>
        private static string GetSymbolAddOrSub(AttributeEnum type)
        {
            switch (type)
            {
                case AttributeEnum.Hp:
                case AttributeEnum.Mp:
                case AttributeEnum.Anger:
                case AttributeEnum.PhysicsAttack:
                case AttributeEnum.MagicAttack:
                case AttributeEnum.PhysicsDefence:
                case AttributeEnum.MagicDefence:
                case AttributeEnum.CriteRate:
                case AttributeEnum.AntiCriteRate:
                case AttributeEnum.CriteDamage:
                case AttributeEnum.BlockRate:
                case AttributeEnum.AntiBlockRate:
                case AttributeEnum.BlockMitigate:
                case AttributeEnum.AccuRate:
                case AttributeEnum.DodgeRate:
                case AttributeEnum.DamageRate:
                case AttributeEnum.Mitigate:
                case AttributeEnum.Speed:
                case AttributeEnum.HpRecover:
                case AttributeEnum.MpRecover:
                    return "+";
                case AttributeEnum.AddWomenDamage:
                case AttributeEnum.AddMenDamage:
                case AttributeEnum.AddAttackerDamage:
                case AttributeEnum.AddControlerDamage:
                case AttributeEnum.AddAssistDamage:
                case AttributeEnum.AddDefenseDamage:
                    return "+";
                case AttributeEnum.SubWomenDamage:
                case AttributeEnum.SubMenDamage:
                case AttributeEnum.SubAttackerDamage:
                case AttributeEnum.SubControlerDamage:
                case AttributeEnum.SubAssistDamage:
                case AttributeEnum.SubDefenseDamage:
                    return "-";
                case AttributeEnum.Attack:
                case AttributeEnum.Defence:
                default:
                    return "+";
            }
        }

        /// <summary>
        /// Absolute values are truncated to an int (99.9 shows "99"). Any other kind, Unkown
        /// included, is treated as a fraction and shown as a percent: 0.25 gives "25%", 0.125 gives
        /// 12.5 and shows "12.5%", and 0.1234 is rounded by F1 to "12.3%".
        /// </summary>
        public static string GetValueText(AttributeValueEnum valueType, double value)
        {
            if (valueType == AttributeValueEnum.Absolute)
            {
                int temp = (int)value;
                return temp.ToString();
            }
            else
            {
                double temp1 = value * 100;
                if (MathsTools.IsInt(temp1))
                {
                    int temp2 = (int)temp1;
                    return string.Format("{0}", temp2) + "%";
                }
                else
                {
                    return string.Format("{0:F1}", value * 100) + "%";
                }
            }
        }

        /// <summary>
        /// Only a Blend attribute shows an extra value, its absolute part truncated to an int;
        /// every other kind gets an empty string.
        /// </summary>
        public static string GetExtraValueText(AttributeValueEnum valueType, double value)
        {
            if (valueType == AttributeValueEnum.Blend)
            {
                return ((int)value).ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Five types count as main; Mp and Anger are listed only to make their false result
        /// explicit.
        /// </summary>
        public static bool IsHeroMainAttribute(AttributeEnum type)
        {
            switch (type)
            {
                case AttributeEnum.Hp:
                case AttributeEnum.PhysicsAttack:
                case AttributeEnum.MagicAttack:
                case AttributeEnum.PhysicsDefence:
                case AttributeEnum.MagicDefence:
                    return true;
                case AttributeEnum.Mp:
                case AttributeEnum.Anger:
                default:
                    return false;
            }
        }

        /// <summary>
        /// The plain negation of IsHeroMainAttribute, so every type outside the five main ones,
        /// unknown values included, counts as vice.
        /// </summary>
        public static bool IsHeroViceAttribute(AttributeEnum type)
        {
            return !IsHeroMainAttribute(type);
        }

        public static bool IsAttack(AttributeEnum type)
        {
            return type == AttributeEnum.PhysicsAttack || type == AttributeEnum.MagicAttack;
        }

        public static bool IsDefence(AttributeEnum type)
        {
            return type == AttributeEnum.PhysicsDefence || type == AttributeEnum.MagicDefence;
        }
        #endregion

        #region Public
        public static AttributeValueEnum GetArributeValueType(AttributeEnum type)
        {
            switch (type)
            {
                case AttributeEnum.Hp:
                case AttributeEnum.Mp:
                case AttributeEnum.Anger:
                case AttributeEnum.PhysicsAttack:
                case AttributeEnum.MagicAttack:
                case AttributeEnum.PhysicsDefence:
                case AttributeEnum.MagicDefence:
                case AttributeEnum.Speed:
                case AttributeEnum.Attack:
                case AttributeEnum.Defence:
                    return AttributeValueEnum.Absolute;
                case AttributeEnum.CriteRate:
                case AttributeEnum.AntiCriteRate:
                case AttributeEnum.CriteDamage:
                case AttributeEnum.BlockRate:
                case AttributeEnum.AntiBlockRate:
                case AttributeEnum.BlockMitigate:
                case AttributeEnum.AccuRate:
                case AttributeEnum.DodgeRate:
                case AttributeEnum.DamageRate:
                case AttributeEnum.Mitigate:
                case AttributeEnum.HpRecover:
                case AttributeEnum.MpRecover:
                    return AttributeValueEnum.Percent;
                default:
                    return AttributeValueEnum.Unkown;
            }
        }
        #endregion

        #region Text
        public static string GetText(string strKey)
        {
            return LanguageManager.Instance.GetText_Attribute(strKey);
        }

        /// <summary>
        /// Maps each type to its language key; Attack and Defence go through the shared helpers,
        /// and an unlisted type yields an empty string without a lookup.
        /// </summary>
        public static string GetText(AttributeEnum type)
        {
            switch (type)
            {
                case AttributeEnum.Hp:
                    return GetText("hp");
                case AttributeEnum.Mp:
                    return GetText("mp");
                case AttributeEnum.Anger:
                    return GetText("anger");
                case AttributeEnum.PhysicsAttack:
                    return GetText("physicsAttack");
                case AttributeEnum.MagicAttack:
                    return GetText("magicAttack");
                case AttributeEnum.PhysicsDefence:
                    return GetText("physicsDefence");
                case AttributeEnum.MagicDefence:
                    return GetText("magicDefence");
                case AttributeEnum.CriteRate:
                    return GetText("criteRate");
                case AttributeEnum.AntiCriteRate:
                    return GetText("antiCriteRate");
                case AttributeEnum.CriteDamage:
                    return GetText("criteDamage");
                case AttributeEnum.BlockRate:
                    return GetText("blockRate");
                case AttributeEnum.AntiBlockRate:
                    return GetText("antiBlockRate");
                case AttributeEnum.BlockMitigate:
                    return GetText("blockMitigate");
                case AttributeEnum.AccuRate:
                    return GetText("accuRate");
                case AttributeEnum.DodgeRate:
                    return GetText("dodgeRate");
                case AttributeEnum.DamageRate:
                    return GetText("damageRate");
                case AttributeEnum.Mitigate:
                    return GetText("mitigate");
                case AttributeEnum.Speed:
                    return GetText("speed");
                case AttributeEnum.HpRecover:
                    return GetText("hpRecover");
                case AttributeEnum.MpRecover:
                    return GetText("mpRecover");
                case AttributeEnum.AddWomenDamage:
                    return GetText("addWomenDamage");
                case AttributeEnum.SubWomenDamage:
                    return GetText("subWomenDamage");
                case AttributeEnum.AddMenDamage:
                    return GetText("addMenDamage");
                case AttributeEnum.SubMenDamage:
                    return GetText("subMenDamage");
                case AttributeEnum.AddAttackerDamage:
                    return GetText("addAttackerDamage");
                case AttributeEnum.SubAttackerDamage:
                    return GetText("subAttackerDamage");
                case AttributeEnum.AddControlerDamage:
                    return GetText("addControlerDamage");
                case AttributeEnum.SubControlerDamage:
                    return GetText("subControlerDamage");
                case AttributeEnum.AddAssistDamage:
                    return GetText("addAssistDamage");
                case AttributeEnum.SubAssistDamage:
                    return GetText("subAssistDamage");
                case AttributeEnum.AddDefenseDamage:
                    return GetText("addDefenseDamage");
                case AttributeEnum.SubDefenseDamage:
                    return GetText("subDefenseDamage");
                case AttributeEnum.Attack:
                    return GetTextAttack();
                case AttributeEnum.Defence:
                    return GetTextDefence();
                default:
                    return string.Empty;
            }
        }

        public static string GetTextAttack()
        {
            return GetText("attack");
        }

        public static string GetTextDefence()
        {
            return GetText("defence");
        }
        #endregion

        #region Static
        /// <summary>
        /// Converts by integer value alone, so it relies on both enums using the same numbering;
        /// the reverse helper below does the same.
        /// </summary>
        public static AttributeEnum DictHeroAttrTypeEumToAttributeEnum(DictHeroAttrTypeEnum type)
        {
            int index = (int)type;
            return (AttributeEnum)index;
        }        

        public static DictHeroAttrTypeEnum AttributeEnumToDictHeroAttrTypeEum(AttributeEnum type)
        {
            int index = (int)type;
            return (DictHeroAttrTypeEnum)index;
        }

        /// <summary>
        /// Ids 100 and 101 each expand into two entries with the same value: physics and magic
        /// attack for 100, physics and magic defence for 101. Any other id is taken as a
        /// DictHeroAttrTypeEnum value and mapped to a single entry. Each Attribute takes its kind
        /// from its type.
        /// </summary>
        public static Dictionary<AttributeEnum, Attribute> GenerateAttributeDict(int attrId, double value)
        {
            Dictionary<AttributeEnum, Attribute> ret = new Dictionary<AttributeEnum, Attribute>();
            if (attrId == 100)
            {
                Attribute attr = new Attribute(AttributeEnum.PhysicsAttack, value);
                ret.Add(AttributeEnum.PhysicsAttack, attr);
                Attribute attr1 = new Attribute(AttributeEnum.MagicAttack, value);
                ret.Add(AttributeEnum.MagicAttack, attr1);
            }
            else if (attrId == 101)
            {
                Attribute attr = new Attribute(AttributeEnum.PhysicsDefence, value);
                ret.Add(AttributeEnum.PhysicsDefence, attr);
                Attribute attr1 = new Attribute(AttributeEnum.MagicDefence, value);
                ret.Add(AttributeEnum.MagicDefence, attr1);
            }
            else
            {
                AttributeEnum type = DictHeroAttrTypeEumToAttributeEnum((DictHeroAttrTypeEnum)attrId);
                Attribute attr = new Attribute(type, value);
                ret.Add(type, attr);
            }

            return ret;
        }

        /// <summary>
        /// Adds the entries of add into ret in place and returns ret. For a shared key only Value
        /// is summed (Hp 100 plus Hp 50 gives 150), and ret keeps its own ExtraValue and kind. A
        /// new key gets a copied Attribute, so later sums do not alter the objects in add.
        /// </summary>
        public static Dictionary<AttributeEnum, Attribute> MergeDict(Dictionary<AttributeEnum, Attribute> ret, Dictionary<AttributeEnum, Attribute> add)
        {
            foreach (KeyValuePair<AttributeEnum, Attribute> one in add)
            {
                if (ret.ContainsKey(one.Key))
                {
                    ret[one.Key].Value += one.Value.Value;
                }
                else
                {
                    Attribute newAttr = new Attribute(one.Value.Type, one.Value.Value, one.Value.ExtraValue, one.Value.ValueType);
                    ret.Add(one.Key, newAttr);
                }
            }

            return ret;
        }

        /// <summary>
        /// Only "a" maps to Absolute; any other string, null included, maps to Percent.
        /// </summary>
        public static AttributeValueEnum GetAttributeValueEnum(string valueType)
        {
            int ret;
            if (valueType == "a")
            {
                ret = (int)AttributeValueEnum.Absolute;
            }
            else
            {
                ret = (int)AttributeValueEnum.Percent;
            }

            return (AttributeValueEnum)ret;
        }

        /// <summary>
        /// Walks integer values 0 to 31 in order. PhysicsAttack becomes a new Attack entry with its
        /// value and kind, MagicAttack is dropped, and every other present type is added as the
        /// same object held in source. Keys whose integer value is outside that range are left out.
        /// </summary>
        public static List<Attribute> MergeAttackDict(Dictionary<AttributeEnum, Attribute> source)
        {
            List<Attribute> ret = new List<Attribute>();
            for (int i = 0; i < 32; i++)
            {
                AttributeEnum type = (AttributeEnum)i;
                if (source.ContainsKey(type))
                {
                    if (type == AttributeEnum.PhysicsAttack)
                    {
                        // Carries only the physics value; the magic attack value is not added in.
                        Attribute newPhysicsAttack = new Attribute(AttributeEnum.Attack, source[type].Value, source[type].ValueType);
                        ret.Add(newPhysicsAttack);
                    }
                    else if (type == AttributeEnum.MagicAttack)
                    {
                        continue;
                    }
                    else
                    {
                        ret.Add(source[type]);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Unlike MergeAttackDict, it emits an entry for every walked index whether or not attrs
        /// has it, and fills gaps with zero-valued attributes; entries that do exist are the same
        /// objects held in attrs.
        /// </summary>
        public static List<Attribute> SortAttackDictToList(Dictionary<AttributeEnum, Attribute> attrs)
        {
            List<Attribute> ret = new List<Attribute>();

            // Physics and magic attack will be thought as attack. 
            for (int i = 0; i < 32; i++)
            {
                // MagicAttack gets no entry and its value is ignored; the Attack entry below
                // stands for both.
                if (i == (int)AttributeEnum.MagicAttack)
                {
                    continue;
                }

                Attribute attr;

                if (i == (int)AttributeEnum.PhysicsAttack)
                {
                    if (attrs.ContainsKey(AttributeEnum.PhysicsAttack))
                    {
                        attr = new Attribute(AttributeEnum.Attack, attrs[AttributeEnum.PhysicsAttack].Value, attrs[AttributeEnum.PhysicsAttack].ValueType);
                    }
                    else
                    {
                        // With no PhysicsAttack, the Attack entry is 0 with PhysicsAttack's
                        // default kind, so it still formats as an absolute number.
                        attr = new Attribute(AttributeEnum.Attack, 0, GetArributeValueType(AttributeEnum.PhysicsAttack));
                    }
                }
                else
                {
                    if (attrs.ContainsKey((AttributeEnum)i))
                    {
                        attr = attrs[(AttributeEnum)i];
                    }
                    else
                    {
                        // The single-argument constructor gives the type's default kind and a
                        // value of 0.
                        attr = new Attribute((AttributeEnum)i);
                    }
                }

                ret.Add(attr);
            }

            return ret;
        }

        /// <summary>
        /// Folds the same way as MergeAttackDict but builds a dictionary; the converted physics
        /// attack is keyed by AttributeEnum.Attack, not PhysicsAttack.
        /// </summary>
        public static Dictionary<AttributeEnum, Attribute> MergeAttackDictReturnDict(Dictionary<AttributeEnum, Attribute> source)
        {
            Dictionary<AttributeEnum, Attribute> ret = new Dictionary<AttributeEnum, Attribute>();

            // Physics and magic attack will be thought as attack. 
            for (int i = 0; i < 32; i++)
            {
                AttributeEnum type = (AttributeEnum)i;
                if (source.ContainsKey(type))
                {
                    if (type == AttributeEnum.PhysicsAttack)
                    {
                        Attribute newPhysicsAttack = new Attribute(AttributeEnum.Attack, source[type].Value, source[type].ValueType);

                        ret.Add(newPhysicsAttack.Type, newPhysicsAttack);
                    }
                    else if (type == AttributeEnum.MagicAttack)
                    {
                        continue;
                    }
                    else
                    {
                        ret.Add(type, source[type]);
                    }
                }
            }

            return ret;
        }
        #endregion

        #region Public
        public bool IsHeroBaseAttribute()
        {
            return IsHeroMainAttribute(m_type);
        }

        /// <summary>
        /// When the incoming kind matches the current one, val and extraval are simply added.
        /// Otherwise the attribute becomes Blend: an Absolute amount already in Value first moves
        /// to ExtraValue, then absolute input goes to ExtraValue, percent input to Value, and blend
        /// input to both. Example: Absolute 100 plus AddValue(Percent, 0.1) leaves ExtraValue 100,
        /// Value 0.1 and kind Blend.
        /// </summary>
        public void AddValue(AttributeValueEnum type, float val, float extraval = 0)
        {
            if (ValueType != type)
            {
                if (ValueType == AttributeValueEnum.Absolute)
                {
                    // Runs before the kind changes, so the absolute amount moves to the slot Blend
                    // uses for absolute parts instead of being read as a percent.
                    ExtraValue += Value;
                    Value = 0;
                }

                // A Percent attribute reaching here keeps its Value as the percent part of the
                // blend.
                ValueType = AttributeValueEnum.Blend;
                switch (type)
                {
                    case AttributeValueEnum.Absolute:
                        {
                            ExtraValue += val;
                            break;
                        }
                    case AttributeValueEnum.Percent:
                        {
                            Value += val;
                            break;
                        }
                    case AttributeValueEnum.Blend:
                        {
                            Value += val;
                            ExtraValue += extraval;
                            break;
                        }
                    // An Unkown incoming kind still switches the attribute to Blend but adds
                    // nothing.
                    default:
                        break;
                }
            }
            else
            {
                Value += val;
                ExtraValue += extraval;
            }
        }
        #endregion
    }

    /// <summary>
    /// Attribute plus an AttributeDetail breakdown; each instance starts with its own zeroed
    /// detail, and none of its constructors take an extra value.
    /// </summary>
    public class MainAttribute : Attribute
    {
        private AttributeDetail m_detail = new AttributeDetail();

        public MainAttribute(AttributeEnum type) : base(type)
        {
        }

        public MainAttribute(AttributeEnum type, AttributeValueEnum valueType) : base(type, valueType)
        {
        }

        public MainAttribute(AttributeEnum type, double value) : base(type, value)
        {
        }

        public MainAttribute(AttributeEnum type, double value, AttributeValueEnum valueType) : base(type, value, valueType)
        {
        }

        public AttributeDetail Detail
        {
            get
            {
                return m_detail;
            }
            set
            {
                m_detail = value;
            }
        }
    }

    /// <summary>
    /// Breaks a stat into a base value, a fractional percent bonus that scales only the base, and
    /// two flat additions.
    /// </summary>
    public class AttributeDetail
    {
        private double m_baseValue = 0;
        /// <summary>
        /// A fraction, so 0.2 means +20% of BaseValue.
        /// </summary>
        private double m_percentValue = 0;
        private double m_extraValue = 0;
        private double m_rideExtraValue = 0;

        public AttributeDetail()
        {
            m_baseValue = 0;
            m_percentValue = 0;
            m_extraValue = 0;
            m_rideExtraValue = 0;
        }

        /// <summary>
        /// Example: base 1000, percent 0.2, extra 50 and ride extra 30 give 1000 × 1.2 + 50 + 30 =
        /// 1280.
        /// </summary>
        public double SumValue
        {
            get { return (BaseValue * (1 + PercentValue)) + ExtraValue + RideExtraValue; }
        }

        public double BaseValue
        {
            get { return m_baseValue; }
            set { m_baseValue = value; }
        }

        public double PercentValue
        {
            get { return m_percentValue; }
            set { m_percentValue = value; }
        }

        public double ExtraValue
        {
            get { return m_extraValue; }
            set { m_extraValue = value; }
        }

        public double RideExtraValue
        {
            get { return m_rideExtraValue; }
            set { m_rideExtraValue = value; }
        }
    }
}
