/*
 * Turns server attribute values into buff entries that can be shown, using the break-through buff
 * table. The table's attribute type decides the entries: a plain type gives one Attribute, and
 * type 100 or 101 gives a physical and a magical pair with the same value. GenrateList builds one
 * buff for each input, in the same order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CysaVel;
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel
{
    public class BreakThroughBuff
    {
        /// <summary>
        /// Stays null when InitData finds no table model, and stays empty when the table type is
        /// not handled.
        /// </summary>
        List<Attribute> m_buff;
        int m_attrId;      

        public BreakThroughBuff()
        {

        }

        public int AttrId
        {
            get
            {
                return m_attrId;
            }
        }

        public List<Attribute> BuffAttribute
        {
            get
            {
                return m_buff;
            }
        }

        public string Text
        {
            get
            {   
                // Puts the localized "whole" prefix in front of the attribute's name.
                string wholetxt = LanguageManager.Instance.GetText("breakThrough", "whole");

                return wholetxt + AttriText;
            }
        }

        public string ValueText
        {

            get
            {
                // Reads only the first entry; for the paired types both entries hold the same
                // value, so this stands for both. It needs InitData to have added at least one
                // entry.
                return m_buff[0].ValueString;
            }
        }

        private string AttriText
        {
            get
            {
                string txt = Attribute.GetText((AttributeEnum)m_attrId);
                return txt;
            }
        }

        public void InitData(AttrValue attr)
        {
            // Stored before the table lookup, so Text still works when the model is missing.
            m_attrId = attr.attrId;

            AttributeValueEnum attreValueType = Attribute.GetAttributeValueEnum(attr.attrValueType);

            DictBreakThroughBuff.Model model = DictDataManager.Instance.dictBreakThroughBuff.GetModel(attr.attrId);

            if (model == null){
                return;
            }

            // The attribute kind comes from the table model's attrId, not from the incoming id.
            int type = model.attrId;

            m_buff = new List<Attribute>();


            // For example, type 100 with value 50 gives PhysicsAttack 50 and MagicAttack 50, and
            // type 101 gives the two defences. Any other type of 32 or more leaves the list empty.
            if (type < 32)
            {
                Attribute tmp = new Attribute((AttributeEnum)type, (double)attr.attrValue, attreValueType);
                m_buff.Add(tmp);
            }
            else if(type == 100)
            {
                Attribute tmp = new Attribute(AttributeEnum.PhysicsAttack, (double)attr.attrValue, attreValueType);
                m_buff.Add(tmp);

                Attribute tmp1 = new Attribute(AttributeEnum.MagicAttack, (double)attr.attrValue, attreValueType);
                m_buff.Add(tmp1);
            }
            else if(type == 101)
            {
                Attribute tmp = new Attribute(AttributeEnum.PhysicsDefence, (double)attr.attrValue, attreValueType);
                m_buff.Add(tmp);

                Attribute tmp1 = new Attribute(AttributeEnum.MagicDefence, (double)attr.attrValue, attreValueType);
                m_buff.Add(tmp1);
            }
        }

        public static List<BreakThroughBuff> GenrateList(List<AttrValue>  attrs)
        {
            List<BreakThroughBuff> list = new List<BreakThroughBuff>();
            // Adds a buff even when its InitData returned early, so the output count always equals
            // the input count.
            for (int i = 0; i < attrs.Count; i++)
            {
                BreakThroughBuff buff = new BreakThroughBuff();
                buff.InitData(attrs[i]);
                list.Add(buff);
            }
            return list;
        }

    }

}
