/*
 * Shows a hero's attribute list and YuanFen list in nested tables. Init recomputes the hero's
 * summed attributes, keeps the full attribute order for its attack type plus a short list of the
 * first four, and draws the short list. OnClickAtrDetail switches between the two lists and turns
 * the arrow sprite. RefreshAtr draws a header row of aptitude and star stage, then buffers
 * attributes in m_OneAtr and lets AddAtrCell turn each pair into one two-column row. Inner tables
 * are repositioned before the outer one, so the outer layout sees their new size.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    /// <summary>
    /// 英雄界面
    /// </summary>
    public class ZhenRongHeroInfo : MonoBehaviour
    {
        /// <summary>
        /// 整体table
        /// </summary>
        public UITable m_UITable;

        /// <summary>
        /// 展示元素
        /// </summary>
        public UITable m_AtrTable;

        /// <summary>
        /// 元分
        /// </summary>
        public UITable m_LotTable;

        /// <summary>
        /// 属性
        /// </summary>
        public UILabel m_AtrTitle;

        /// <summary>
        /// 缘分
        /// </summary>
        public UILabel m_yuanfenTItle;

        /// <summary>
        /// 属性展示是否为细节
        /// </summary>
        private bool IsDetail;

        /// <summary>
        /// 所有属性
        /// </summary>
        public UISprite m_DetailSp;
        /// <summary>
        /// Every attribute in display order for the hero's attack type.
        /// </summary>
        List<AttributeEnum> m_AllData;
        /// <summary>
        /// First four entries of m_AllData, shown while collapsed.
        /// </summary>
        List<AttributeEnum> m_LowData;
        /// <summary>
        /// Buffer of up to two attributes waiting for AddAtrCell, which clears it after each row.
        /// </summary>
        private List<AttributeEnum> m_OneAtr = new List<AttributeEnum>();
         Hero m_Hero;

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void Init(Hero hero)
        {
            IsDetail = false;
            m_Hero = hero;
            //所有属性
            m_AllData = UICommon.GetAtrOdrderByType(hero.Model.attackType);
            m_LowData = new List<AttributeEnum>();
            // Summed attributes are updated before any row reads them.
            m_Hero.UpdateSumAttribute(false);
            // Takes the first four entries, so m_AllData must hold at least four.
            for (int i = 0; i < 4; i++)
            {
                var data = m_AllData[i];
                m_LowData.Add(data);
            }

            m_AtrTitle.text = LanguageManager.Instance.GetText("CommonLangue", "atrtitle");
            m_yuanfenTItle.text = LanguageManager.Instance.GetText("CommonLangue", "yuanfentitle");
            RefreshAtr(m_LowData);

            RefreshLog(m_LowData);

        }

        /// <summary>
        /// 刷新属性
        /// </summary>
        private void RefreshAtr(List<AttributeEnum> data)
        {
            CleanCell(m_AtrTable);
            GameObject obj = UITools.CreatObj("UI/Pages/ZhenRong/HeroAtrCell");

            HeroAtrCell heroAtrCell = obj.GetComponent<HeroAtrCell>();
            UITools.AddChild(obj, m_AtrTable.gameObject);
            // The header gradient runs from RGB (255, 232, 187) at the top to (251, 207, 121) at
            // the bottom, written as 0-1 floats.
            heroAtrCell.m_ContentLb1.gradientTop = new Color(255.0f / 255.0f, 232.0f / 255.0f, 187.0f / 255.0f);
            heroAtrCell.m_ContentLb1.gradientBottom = new Color(251.0f / 255.0f, 207.0f / 255.0f, 121.0f / 255.0f);

            string str1 = LanguageManager.Instance.GetText("zhenRong", "aptitude") + "：     " + m_Hero.Model.aptitude;
            string str2 = "[" + UICommon.GetColorStringByColor(UICommon.GetHeroColor(m_Hero.Star)) + "]" +
                           UICommon.GetHeroStarStageDesc(UICommon.GetHeroStarStage(m_Hero.Star)) + "：     " +
                            UICommon.GetHeroCurStar(m_Hero.Star) + LanguageManager.Instance.GetText("zhenRong", "starOne")+ "[-]";
            heroAtrCell.Init(str1, str2);

            // Every second attribute flushes a row: four attributes give rows after the 2nd and
            // the 4th, and a leftover odd one is flushed after the loop.
            for (int i = 0; i < data.Count; i++)
            {
                m_OneAtr.Add(data[i]);
                if (m_OneAtr.Count == 2)
                {
                    AddAtrCell();
                }
            }

            if (m_OneAtr.Count != 0)
            {
                AddAtrCell();
            }

            // Inner table first, then the outer table, so the outer layout uses the inner table's
            // new size.
            m_AtrTable.enabled = true;
            m_AtrTable.Reposition();
            m_UITable.enabled = true;
            m_UITable.Reposition();
        }

        private void AddAtrCell()
        {
            GameObject obj = UITools.CreatObj("UI/Pages/ZhenRong/HeroAtrCell");
            // leftCount puts a comma between entries but not after the last, so a pair becomes
            // "first,second".
            int leftCount = m_OneAtr.Count;

            string msg = string.Empty;


            // Owned heroes show values from GetSumAttribute; other heroes show values from
            // GetHeroAttribute.
            if (m_Hero.IsOwn)
            {
                foreach (var temp in m_OneAtr)
                {
                    if (m_Hero.GetSumAttribute(temp).ValueType == AttributeValueEnum.Absolute)
                    {
                        msg += "[baac83]" + m_Hero.GetSumAttribute(temp).Text + "：     [-]" + "[ffffff]" + m_Hero.GetSumAttribute(temp).ValueString + "[-]";
                    }
                    else
                    {
                        msg += "[baac83]" + m_Hero.GetSumAttribute(temp).Text + "：     [-]" + "[ffffff]" + m_Hero.GetSumAttribute(temp).ValueString + "[-]";
                    }
                    leftCount--;
                    if (leftCount > 0)
                    {
                        msg += ",";
                    }
                }
            }
            else
            {
                foreach (var temp in m_OneAtr)
                {
                    if (m_Hero.GetHeroAttribute(temp).ValueType == AttributeValueEnum.Absolute)
                    {
                        msg += "[baac83]" + m_Hero.GetHeroAttribute(temp).Text + "：     [-]" + "[ffffff]" + m_Hero.GetHeroAttribute(temp).ValueString + "[-]";
                    }
                    else
                    {
                        msg += "[baac83]" + m_Hero.GetHeroAttribute(temp).Text + "：     [-]" + "[ffffff]" + m_Hero.GetHeroAttribute(temp).ValueString + "[-]";
                    }

                    leftCount--;
                    if (leftCount > 0)
                    {
                        msg += ",";
                    }
                }
            }

            // Splits at the first comma into the two column texts.
            int tempInt = msg.IndexOf(",");
            var str1 = msg.Substring(0, tempInt);
            var str2 = msg.Substring(tempInt + 1, msg.Length - (tempInt + 1));

            obj.GetComponent<HeroAtrCell>().m_ContentLb1.effectStyle = UILabel.Effect.None;
            obj.GetComponent<HeroAtrCell>().m_ContentLb2.effectStyle = UILabel.Effect.None;
            obj.GetComponent<HeroAtrCell>().Init(str1, str2);
            UITools.AddChild(obj, m_AtrTable.gameObject);
            // Clearing the buffer lets RefreshAtr start the next pair.
            m_OneAtr.Clear();
        }

        /// <summary>
        /// 刷新元分
        /// </summary>
        private void RefreshLog(List<AttributeEnum> data)
        {
            CleanCell(m_LotTable);
            // One cell per YuanFen entry of the hero, in list order.
            List<YuanFen> allData = m_Hero.GetAllYuanFens();
            foreach (var temp in allData)
            {
                GameObject obj = UITools.CreatObj("UI/Pages/ZhenRong/HeroLotCell");
                HeroLotCell heroAtrCell = obj.GetComponent<HeroLotCell>();
                heroAtrCell.Init(temp);
                UITools.AddChild(obj, m_LotTable.gameObject);
            }
            m_LotTable.enabled = true;
            m_LotTable.Reposition();
            m_UITable.enabled = true;
            m_UITable.Reposition();
        }

        /// <summary>
        /// DestroyImmediate removes the children at once, so the Reposition that follows in the
        /// same call does not lay out the old cells.
        /// </summary>
        private void CleanCell(UITable parent)
        {
            foreach (var temp in parent.GetChildList())
            {
                DestroyImmediate(temp.gameObject);
            }
        }

        public void OnClickAtrDetail()
        {
            // Collapsed: shows all attributes and turns the arrow to 180 degrees. Expanded: shows
            // the four again and turns it back to 0. IsDetail flips after each redraw.
            if (!IsDetail)
            {
                RefreshAtr(m_AllData);
                //箭头动画
                IsDetail = !IsDetail;
                m_DetailSp.transform.localEulerAngles = new Vector3(m_DetailSp.transform.localEulerAngles.x, m_DetailSp.transform.localEulerAngles.y, 180);
            }
            else
            {
                RefreshAtr(m_LowData);
                IsDetail = !IsDetail;

                m_DetailSp.transform.localEulerAngles = new Vector3(m_DetailSp.transform.localEulerAngles.x, m_DetailSp.transform.localEulerAngles.y, 0);
            }


        }
    }
}
