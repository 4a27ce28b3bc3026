/*
 * Shows a summary panel of the attribute bonuses from the player's break-through buffs. Init
 * merges the attributes of every buff whose effect way is not Power into one list, summing the
 * values of equal attribute types. It then adds a cell for each merged attribute with a positive
 * value. The background and scroll panel are sized from the merged count, showing at most
 * Max_AttNum rows before scrolling is turned on.
 */
using System;
using System.Collections.Generic;

namespace CysaVel.UI
{
    using UnityEngine;


    public class UIFourHolesBuff : MonoBehaviour
    {

        public UIGrid m_Grid;
        public UISprite m_BgSp;
        public UnityEngine.GameObject m_addBuffPref;
        public UIScrollView m_scrollView;
        public UILabel m_TitleLb;
        public UIWidget m_Drag;
        /// <summary>
        /// Rows shown before the list scrolls; both sizing methods clamp to it.
        /// </summary>
        private const int Max_AttNum = 10;

        public void Init(List<BreakThroughBuff> buffs)
        {
            UITools.CleanParentChlid(this.m_Grid.gameObject);
            // Works on a copy, so the caller's buff list is only read.
            List<BreakThroughBuff> buffList = new List<BreakThroughBuff>(buffs);
            List<Attribute> attList = new List<Attribute>();
            for (int i = 0; i < buffList.Count; i++)
            {
                BreakThroughLevel_BuyBuff.EffectWay buffEffectWay = BreakThroughLevel_BuyBuff.GetBuffEffectWay(buffList[i].AttrId);
                // Power buffs contribute no attribute rows and are left out of the merge.
                if (buffEffectWay == BreakThroughLevel_BuyBuff.EffectWay.Power)
                {
                    continue;
                }
                attList = this.MergeAtt(attList, buffList[i].BuffAttribute);
            }
            for (int j = 0; j < attList.Count; j++)
            {
                if (attList[j].Value > 0)
                {
                    UnityEngine.GameObject item = UITools.CreatObj("UI/UICom/ComAttCell");
                    item.SetActive(true);
                    ComAttCell attCell = item.GetComponent<ComAttCell>();
                    attCell.Init(attList[j]);
                    attCell.SetAttValueColor(new Color(1f, 1f, 1f));
                    attCell.SetFontSize(18);
                    attCell.SetDistance(90f);
                    UITools.AddChild(item, this.m_Grid.gameObject);
                }
            }
            this.m_Grid.enabled = true;
            this.m_Grid.Reposition();
            // The background must be sized first, because SetScrollViewSize reads m_BgSp.height to
            // place the drag area and scroll view.
            this.SetBgSize(attList.Count);
            this.SetScrollViewSize(attList.Count);
            this.m_TitleLb .text= LanguageManager.Instance.GetText("breakThrough", "buffDetail");
            
        }

        /// <summary>
        /// Returns a new list. Each attribute in att2 has its value added to the entry of the same
        /// type, or is appended as a copy when the type is new. Init starts from an empty list, so
        /// every entry it accumulates is such a copy, and summing never alters the buffs' own
        /// attribute objects. Example: [Atk 10] merged with [Atk 5, Def 3] gives [Atk 15, Def 3].
        /// </summary>
        private List<Attribute> MergeAtt(List<Attribute> att1, List<Attribute> att2)
        {
            List<Attribute> mergedList = new List<Attribute>(att1);
            List<Attribute> addedList = new List<Attribute>(att2);
            foreach (Attribute att in addedList)
            {
                int i;
                for (i = 0; i < mergedList.Count; i++)
                {
                    if (att.Type == mergedList[i].Type)
                    {
                        mergedList[i].Value += att.Value;
                        break;
                    }
                }
                if (i >= mergedList.Count)
                {
                    Attribute item = new Attribute(att.Type, att.Value, att.ExtraValue, att.ValueType);
                    mergedList.Add(item);
                }
            }
            return mergedList;
        }
        /// <summary>
        /// Fits the panel to the row count and centres the grid. With cellHeight 30 and 4 rows, the
        /// panel is 120 high, scrolling is off and the grid sits at y = 45. With 14 rows, the
        /// height stays at 300 and scrolling is on. The drag area matches the panel size, and both
        /// it and the scroll view sit lower by half of the background height minus 46, plus 40.
        /// </summary>
        private void SetScrollViewSize(int AttNum)
        {
            UIPanel panel = this.m_scrollView.GetComponent<UIPanel>();
            // Without a UIPanel nothing is resized or moved.
            if (panel == null)
            {
                return;
            }
            if (AttNum <= Max_AttNum)
            {
                panel.SetRect(0f, 0f, panel.GetViewSize().x, this.m_Grid.cellHeight * AttNum);
                this.m_scrollView.enabled = false;
            }
            else
            {
                AttNum = Max_AttNum;
                panel.SetRect(0f, 0f, panel.GetViewSize().x, this.m_Grid.cellHeight * Max_AttNum);
                this.m_scrollView.enabled = true;
            }
            this.m_Drag.height = (int)panel.GetViewSize().y;
            this.m_Drag.width = (int)panel.GetViewSize().x;
            this.m_Grid.transform.localPosition = new Vector3(15f, (AttNum - 1) * this.m_Grid.cellHeight / 2f, 0f);
            this.m_Drag.transform.localPosition = new Vector3(0f, -((this.m_BgSp.height - 46) / 2 + 40), 0f);
            this.m_scrollView.transform.localPosition = new Vector3(0f, -((this.m_BgSp.height - 46) / 2 + 40), 0f);
        }

        private void SetBgSize(int AttNum)
        {
            if (AttNum > Max_AttNum)
            {
                AttNum = Max_AttNum;
            }
            // The cast applies to cellHeight before multiplying; with cellHeight 30 and 4 rows the
            // background is 170 high.
            this.m_BgSp.height = (int)this.m_Grid.cellHeight * AttNum + 50;
        }
    }
}
