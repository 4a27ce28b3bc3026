/*
 * Shows a hero's summed attributes in a grid under a collapsible screen. Init recomputes the sums,
 * collapses the screen and rebuilds the cells in the order set for the hero's attack type.
 * OnClickShow toggles the screen and flips the arrow to match.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class ZhenrongAllAtrShow : MonoBehaviour
    {
        public UIGrid m_Grid;
        public HeroAtrCell m_Cell;
        public UILabel m_Title;
        public UISprite m_ShowBtn;
        public GameObject m_showScreen;
        public UILabel m_allAttrTitleLab;

        Hero m_Hero;

        public void Init(Hero h)
        {
            m_allAttrTitleLab.text = LanguageManager.Instance.GetText("zhenRong", "allAtrtitle");
            m_Hero = h;
            m_showScreen.gameObject.SetActive(false);
            // The sums are refreshed before CreatCell reads them.
            m_Hero.UpdateSumAttribute(false);
            //队伍战力收起时箭头朝上，展开时箭头朝下
            if (m_showScreen.activeSelf)
                m_ShowBtn.gameObject.transform.localEulerAngles = new Vector3(180f, 0, 0);
            else
                m_ShowBtn.gameObject.transform.localEulerAngles = new Vector3(0, 0, 0);
            CreatCell();
        }

        void CreatCell()
        {
            // Old cells are cleared before the grid is rebuilt.
            UITools.CleanParentChlid(m_Grid.gameObject);
            List<AttributeEnum> curOrder = UICommon.GetAtrOdrderByType(m_Hero.Model.attackType);
            // For heroes that are not owned, the grid is left empty.
            if (m_Hero.IsOwn)
            {
                foreach (var item in curOrder)
                {
                    string key = string.Empty;
                    string value = string.Empty;
                    if (m_Hero.GetSumAttribute(item).ValueType == 0)
                    {
                        key = m_Hero.GetSumAttribute(item).Text + "：";
                        value = (m_Hero.GetSumAttribute(item).ValueString);
                    }
                    else
                    {
                        key = m_Hero.GetSumAttribute(item).Text + "：";
                        value = m_Hero.GetSumAttribute(item).ValueString ;
                    }
                    // Each cell is a clone of the m_Cell template and is activated explicitly.
                    HeroAtrCell cell = GameObject.Instantiate<GameObject>(m_Cell.gameObject).GetComponent<HeroAtrCell>();
                    cell.Init(key, value);
                    cell.gameObject.SetActive(true);
                    UITools.AddChild(cell.gameObject, m_Grid.gameObject);
                }
                // The grid is enabled and repositioned after all cells are added.
                m_Grid.enabled = true;
                m_Grid.Reposition();
            }
        }

        public void OnClickShow()
        {
            // The arrow is rotated 180 degrees on X when the screen is open and reset to 0 when
            // closed.
            if (m_showScreen.activeSelf)
            {
                m_showScreen.gameObject.SetActive(false);
                m_ShowBtn.gameObject.transform.localEulerAngles = new Vector3(0, 0, 0);
            }
            else
            {
                m_showScreen.gameObject.SetActive(true);
                m_ShowBtn.gameObject.transform.localEulerAngles = new Vector3(180f, 0, 0);
            }
        }
    }
}
