/*
 * Fills one label with a title bonus line. The line is the name text of an attribute picked from a
 * numeric code, followed by the bonus value as either a percentage or a flat amount. InitNull
 * instead shows a localised placeholder from LanguageManager.
 */
using System;
using UnityEngine;

namespace CysaVel.UI
{
    public class UITitleLabel : MonoBehaviour
    {
        public UILabel m_label;

        public void Init(int attrType, string valueType, double attrValue)
        {
            string labelText = string.Empty;
            // Codes 0 to 19 each select one AttributeEnum. An unknown code falls through the
            // default case and keeps this Hp attribute, so the label shows the Hp name.
            Attribute valueText = new Attribute(AttributeEnum.Hp);
            switch(attrType)
            {
                case 0:
                    valueText = new Attribute(AttributeEnum.Hp);
                    break;
                case 1:
                    valueText = new Attribute(AttributeEnum.Mp);
                    break;
                case 2:
                    valueText = new Attribute(AttributeEnum.Anger);
                    break;
                case 3:
                    valueText = new Attribute(AttributeEnum.PhysicsAttack);
                    break;
                case 4:
                    valueText = new Attribute(AttributeEnum.MagicAttack);
                    break;
                case 5:
                    valueText = new Attribute(AttributeEnum.PhysicsDefence);
                    break;
                case 6:
                    valueText = new Attribute(AttributeEnum.MagicDefence);
                    break;
                case 7:
                    valueText = new Attribute(AttributeEnum.CriteRate);
                    break;
                case 8:
                    valueText = new Attribute(AttributeEnum.AntiCriteRate);
                    break;
                case 9:
                    valueText = new Attribute(AttributeEnum.CriteDamage);
                    break;
                case 10:
                    valueText = new Attribute(AttributeEnum.BlockRate);
                    break;
                case 11:
                    valueText = new Attribute(AttributeEnum.AntiBlockRate);
                    break;
                case 12:
                    valueText = new Attribute(AttributeEnum.BlockMitigate);
                    break;
                case 13:
                    valueText = new Attribute(AttributeEnum.AccuRate);
                    break;
                case 14:
                    valueText = new Attribute(AttributeEnum.DodgeRate);
                    break;
                case 15:
                    valueText = new Attribute(AttributeEnum.DamageRate);
                    break;
                case 16:
                    valueText = new Attribute(AttributeEnum.Mitigate);
                    break;
                case 17:
                    valueText = new Attribute(AttributeEnum.Speed);
                    break;
                case 18:
                    valueText = new Attribute(AttributeEnum.HpRecover);
                    break;
                case 19:
                    valueText = new Attribute(AttributeEnum.MpRecover);
                    break;
                default:
                    break;
            }
            labelText = valueText.Text;
            // "p" appends a plus sign, the value and a percent sign; "a" appends just the plus
            // sign and the value; any other type leaves the name alone. The cast to int drops the
            // fraction toward zero. For example, code 3, type "p" and value 12.7 give the
            // PhysicsAttack text followed by +12%, and a value of -0.5 would become +0.
            switch(valueType)
            {
                case "p":
                    labelText = labelText + "+" + (int)attrValue + "%";
                    break;
                case "a":
                    labelText = labelText + "+" + (int)attrValue;
                    break;
                default:
                    break;
            }
            m_label.text = labelText;
        }
        public void InitNull()
        {
            // Replaces the whole label with the text LanguageManager returns for these keys, so no
            // attribute or value is shown.
            m_label.text = LanguageManager.Instance.GetText("chenghao","nil");
        }
    }
}
