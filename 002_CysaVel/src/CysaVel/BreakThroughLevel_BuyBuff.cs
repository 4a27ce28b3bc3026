/*
 * Holds a break-through level where buffs can be bought: the offered buff ids and a list of bought
 * flags, both copied from server messages. The InitData overloads fill both lists, and
 * UpdateBuyBuffInfo later replaces only the flags. Static helpers look a buff id up in the
 * break-through buff dictionary and turn its integer fields into enums, its description or
 * formatted value text.
 */
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
    public class BreakThroughLevel_BuyBuff : BreakThroughLevel
    {
        public enum EffectType
        {
            Whole = 0,
            Single,
        }

        public enum EffectWay
        {
            Power = 0,
            Attribute,
        }

        List<int> m_canBuyBuffIds;
        List<bool> m_haveBuyStates;

        public List<int> CanBuyBuffIds
        {
            get { return m_canBuyBuffIds; }
        }

        public bool IsHaveBuy(int index)
        {
            // A negative or too-large index reports "not bought" instead of throwing, but
            // m_haveBuyStates must first be set by an InitData overload.
            if (index < 0 || index >= m_haveBuyStates.Count) return false;
            return m_haveBuyStates[index];
        }

        public static EffectType GetBuffEffectType(int buffId)
        {
            // Any effectType other than 0 or 1 matches no case and keeps this default, so 5 gives
            // Whole.
            EffectType result = EffectType.Whole;
            var model = GetBuffModel(buffId);
            switch (model.effectType)
            {
                case (int)EffectType.Whole:
                    result = EffectType.Whole;
                    break;
                case (int)EffectType.Single:
                    result = EffectType.Single;
                    break;
            }
            return result;
        }

        public static EffectWay GetBuffEffectWay(int buffId)
        {
            // As with effect type, an effectWay outside 0 and 1 keeps this default of Power.
            EffectWay result = EffectWay.Power;
            var model = GetBuffModel(buffId);
            switch (model.effectWay)
            {
                case (int)EffectWay.Power:
                    result = EffectWay.Power;
                    break;
                case (int)EffectWay.Attribute:
                    result = EffectWay.Attribute;
                    break;
            }
            return result;
        }

        public static DictBreakThroughBuff.Model GetBuffModel(int buffId)
        {
            return DictDataManager.Instance.dictBreakThroughBuff.GetModel(buffId);
        }

        public static string GetBuffDesc(int buffId)
        {
            var model = GetBuffModel(buffId);
            return model.desc;
        }

        public static string GetBuffValueText(int buffId)
        {
            var model = GetBuffModel(buffId);
            // The model's attribute id, value and value type are wrapped in an Attribute, whose
            // ValueString gives the display text.
            var attrValueType = Attribute.GetAttributeValueEnum(model.attrValueType);
            var attrEnum = Attribute.DictHeroAttrTypeEumToAttributeEnum((DictHeroAttrTypeEnum)model.attrId);
            var attr = new Attribute(attrEnum, model.attrValue, attrValueType);
            return attr.ValueString;
        }

        public void InitData(SCBreakThroughGetBuffLevel msg)
        {
            // new List copies the message arrays, so the level keeps its own lists.
            m_canBuyBuffIds = new List<int>(msg.canBuyBuffIds);
            m_haveBuyStates = new List<bool>(msg.haveBuyStates);
        }

        public void InitData(BreakThroughBuffBuyInfo msg)
        {
            // Unlike the other overload, this one also sets the level from the message.
            InitLevel(msg.level);
            m_canBuyBuffIds = new List<int>(msg.canBuyBuffIds);
            m_haveBuyStates = new List<bool>(msg.haveBuyStates);
        }

        public void UpdateBuyBuffInfo(SCBreakThroughBuyBuff msg)
        {
            // Only the bought flags change after a purchase; the offered ids stay as InitData set
            // them.
            m_haveBuyStates = new List<bool>(msg.haveBuyStates);
        }
    }
}
