/*
 * Fills a brief equipment panel: a name colored by quality, an icon with its outer stars, a
 * star-count row, one row for each nonzero attribute, and a quality background effect. Init runs
 * each of these steps in order and stores the equipment for ShowEffect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class EquipBriefAttShow : MonoBehaviour
    {
        public UILabel m_EquipNameLb;
        public GameObject[] m_Pos;
        public GameObject m_EquipStarId;
        public UIWidget m_effect;
        public UISprite m_EquipBgSp;
        public UIWidget m_EquipIcon;

        private Equip m_Equip;

        public void Init(Equip equip)
        {
            m_Equip = equip;
            // A nonzero QualityId is appended as "+N" inside the color tag; for example, quality 3
            // shows the name followed by "+3", while quality 0 shows the plain name.
            string equipStarStr = m_Equip.QualityId != 0 ? "+" + m_Equip.QualityId.ToString() : string.Empty;
            m_EquipNameLb.text = string.Format("[{0}]{1}[-]", UICommon.GetEquipNameColor(m_Equip.QualityId), m_Equip.GetName() + equipStarStr);
            EquipIcon equipIcon = IconFact.CreateEquipIcon(m_Equip, true);
            equipIcon.ShowOutterStar = true;
            UITools.AddChildAutoDepth(equipIcon.gameObject, m_EquipIcon);
            // Only the outer star row's y is moved, to -80; x and z are kept.
            equipIcon.m_outterStarList.transform.localPosition = new Vector3(equipIcon.m_outterStarList.transform.localPosition.x, -80, equipIcon.m_outterStarList.transform.localPosition.z);

            GameObject starShow = UITools.CreatObj("UI/Pages/ZhenRong/EquipAttCell");
            starShow.GetComponent<EquipAttCell>()
                .Init(LanguageManager.Instance.GetText("zhenRong", "equipStarUpBtn"), m_Equip.StarId.ToString() + "/" + m_Equip.GetMaxStar().ToString());
            UITools.AddChild(starShow, m_EquipStarId);
            SetEquipAtr(m_Equip, m_Pos);
            ShowEffect();
        }

        private void SetEquipAtr(Equip equip, GameObject[] pos)
        {
            List<Attribute> attributeList = new List<Attribute>();
            // Only the first 32 attribute enum values are checked, and an attribute is kept only
            // when its Value is above zero.
            for (int i = 0; i < 32; i++)
            {
                if (equip.GetAttribute((AttributeEnum)i).Value > 0)
                {
                    attributeList.Add(equip.GetAttribute((AttributeEnum)i));
                }
            }
            int tempNum = 0;
            // A Blend attribute with ExtraValue above zero uses two slots (extra first, then
            // base), and tempNum counts those extra slots. For example, [A blend with extra, B]
            // puts A's extra in pos 0, A's base in pos 1 and B in pos 2, so pos must hold that
            // many entries.
            for (int i = 0; i < attributeList.Count; i++)
            {
                //高级属性 有额外值 有基础值
                if (attributeList[i].ValueType == AttributeValueEnum.Blend && attributeList[i].ExtraValue > 0)
                {
                    pos[i + tempNum].gameObject.SetActive(true);
                    Attribute att = attributeList[i];
                    GameObject attType = UITools.CreatObj("UI/Pages/ZhenRong/EquipAttCell");
                    attType.GetComponent<EquipAttCell>().Init(att.Text, "+" + att.ExtraValueString);
                    UITools.AddChild(attType, pos[i + tempNum]);
                    tempNum++;
                }
                //默认都有基础值
                pos[i + tempNum].gameObject.SetActive(true);
                Attribute attAlt = attributeList[i];
                GameObject noAdvAttType = UITools.CreatObj("UI/Pages/ZhenRong/EquipAttCell");
                noAdvAttType.GetComponent<EquipAttCell>().Init(attAlt.Text, "+" + attAlt.ValueString);
                UITools.AddChild(noAdvAttType, pos[i + tempNum]);
            }
        }

        public void ShowEffect()
        {
            // If the effect holder already has a child, the method returns, so repeated calls do
            // not stack effects.
            if (m_effect.transform.childCount != 0)
            {
                return;
            }
            string effectName = "zhuangbei_beijing_" + UICommon.GetEquipQualityColor(m_Equip.QualityId) + "_fy";
            GameObject effect = UITools.CreatEffect(effectName, 0);
            UITools.AddChildSafe(effect, m_effect.gameObject);
        }
    }
}
