/*
 * Shows the details of one talisman for the decompose-and-sale page: its look, durability, score,
 * xilian value and attribute lists. With no talisman it shows a placeholder instead. Init fills
 * the labels and rebuilds the basic grid, the attach table and the advance grid from clones of
 * template objects. It pads the empty grid until attach, random and advanced rows plus padding
 * reach m_emptyCloneAmount. Finally it repositions the outer table and resets the scroll view.
 * Each rebuild clears its container's children first, so a later Init replaces the rows it
 * rebuilds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace CysaVel.UI
{
    public class UITalismanDetailForSale : MonoBehaviour
    {
        /// <summary>
        /// 宝物显示物体
        /// </summary>
        public TalismanCompounItem item;
        /// <summary>
        /// 耐久度
        /// </summary>
        public UILabel durabilityLabel;
        /// <summary>
        /// 耐久度空标签
        /// </summary>
        public UILabel durabilityZeroLabel;
        /// <summary>
        /// 评分
        /// </summary>
        public UILabel scoreLabel;
        /// <summary>
        /// 洗练值
        /// </summary>
        public UILabel xilianScoreLabel;
        /// <summary>
        /// 基础属性标题
        /// </summary>
        public UILabel basicTipLabel;
        /// <summary>
        /// 附加属性标题
        /// </summary>
        public UILabel attchTipLabel;
        /// <summary>
        /// 进阶属性标题
        /// </summary>
        public UILabel advanceTipLabel;
        /// <summary>
        /// 基本属性克隆物体
        /// </summary>
        public GameObject basicClone;
        /// <summary>
        /// 附加、进阶属性克隆
        /// </summary>
        public GameObject addClone;
        /// <summary>
        /// 空格克隆
        /// </summary>
        public GameObject emptyClone;
        /// <summary>
        ///没选择宝物时显示的精灵
        /// </summary>
        public GameObject noTalismanSprObj;
        /// <summary>
        /// 详情面板
        /// </summary>
        public GameObject detailsPanelObj;
        /// <summary>
        /// 基本属性格子
        /// </summary>
        public UIGrid basicGrid;
        /// <summary>
        /// 附加属性格子
        /// </summary>
        public UITable attachGrid;
        /// <summary>
        /// 进阶属性格子
        /// </summary>
        public UIGrid advanceGrid;
        /// <summary>
        /// 空位格子
        /// </summary>
        public UIGrid emptyGrid;
        /// <summary>
        /// 属性列表格子
        /// </summary>
        public UITable table;
        /// <summary>
        /// 需要显示的组件数组
        /// </summary>
        public List<GameObject> basicTitleShowObjs;
        public List<GameObject> attachTitleShowObjs;
        public List<GameObject> advanceTitleShowObjs;

        public UIScrollView scrollAttr;

        /// <summary>
        /// 空格数
        /// </summary>
        public int m_emptyCloneAmount = 11;

        private TalismanData curData;

        /// <summary>
        /// Looks the key up in the Talisman section of the language table.
        /// </summary>
        protected string GetLanguage(string keyString)
        {
            return LanguageManager.Instance.GetText("Talisman", keyString);
        }

        private System.Action<bool> fixAction;
        /// <summary>
        /// 初始化所有
        /// </summary>
        /// <param name="data"></param>
        public void Init(TalismanData data, Action<bool> _fixAction)
        {
            // The placeholder and panel are switched before the null check, so a null call still
            // shows the placeholder before it returns.
            noTalismanSprObj.SetActive(data == null);
            detailsPanelObj.SetActive(data != null);
            fixAction = _fixAction;
            if (data == null)
            {
                LogFact.Inst().LogError("当前点击的宝物信息无法获取！");
                return;
            }
            curData = data;
            //外形
            item.InitDetailPanelSale(data);
            // Durability of 30 or less is wrapped in an NGUI red colour tag. The label then reads
            // like 25/100 with the current value in red.
            string durability = data.CurDurability.ToString();
            if (data.CurDurability <= 30)
            {
                durability = "[ff0000]" + durability + "[-]";
            }
            durabilityLabel.text = string.Format(GetLanguage("oneSaleColorFormat"), GetLanguage("durabilityTxt"), durability + "/" + data.durabilityMax);
            // The zero-durability notice is shown only at exactly 0.
            durabilityZeroLabel.gameObject.SetActive(data.CurDurability == 0);
            scoreLabel.text = string.Format(GetLanguage("oneSaleColorFormat"), GetLanguage("gradeTxt"), data.score);
            xilianScoreLabel.text = string.Format(GetLanguage("oneSaleColorFormat"), GetLanguage("xilianScoreTxt"), data.xiLianScore);
            basicTipLabel.text = GetLanguage("basicAttrTxt");
            attchTipLabel.text = GetLanguage("attachAttrTxt");
            advanceTipLabel.text = GetLanguage("advanceAttrTxt");

            //基础属性相关
            for (int i = 0; i < basicTitleShowObjs.Count; i++)
            {
                // Section titles are shown only when their list has entries. The grid is rebuilt
                // only in that case as well.
                basicTitleShowObjs[i].SetActive((data.basicAttrList.Count > 0));
            }
            if (data.basicAttrList.Count > 0)
            {
                BasicAttrInit(data.basicAttrList);
            }

            //附加属性相关
            for (int i = 0; i < attachTitleShowObjs.Count; i++)
            {
                // The attach section covers both fixed and random attributes.
                attachTitleShowObjs[i].SetActive((data.fixedAttrList.Count > 0 || data.randomAttrList.Count > 0));
            }
            if (attachGrid != null)
            {
                if ((data.randomAttrList.Count > 0 || data.fixedAttrList.Count > 0))
                {
                    UITools.CleanParentChlid(attachGrid.gameObject);
                    // Fixed attributes go in first and random ones after them in the same table.
                    // Each is marked with its own label.
                    NoBasicAttrInit(data.fixedAttrList, addClone, attachGrid, true);
                    NoBasicAttrInit(data.randomAttrList, addClone, attachGrid, false);
                }
            }

            //进阶属性相关
            for (int i = 0; i < advanceTitleShowObjs.Count; i++)
            {
                advanceTitleShowObjs[i].SetActive((data.advancedAttrList.Count > 0));
            }
            if (advanceGrid != null)
            {
                if (data.advancedAttrList.Count > 0)
                {
                    UITools.CleanParentChlid(advanceGrid.gameObject);
                    // Advanced attributes use the UIGrid overload with isFixed true, so they carry
                    // the fixed label.
                    NoBasicAttrInit(data.advancedAttrList, addClone, advanceGrid, true);
                }
            }

            //空位相关
            int attrCount = data.fixedAttrList.Count + data.randomAttrList.Count + data.advancedAttrList.Count;
            // Padding counts fixed, random and advanced attributes but not basic ones. For
            // example, 3 + 2 + 1 = 6 against the default 11 adds 5 empty clones, and 11 or more
            // adds none.
            UITools.CleanParentChlid(emptyGrid.gameObject);
            if (attrCount < m_emptyCloneAmount && emptyGrid != null)
            {
                for (int i = 0; i < m_emptyCloneAmount - attrCount; i++)
                {
                    EmptyAttrInit();
                }
                emptyGrid.enabled = true;
                emptyGrid.Reposition();
                emptyGrid.repositionNow = true;
            }

            //全部小格子
            if (table != null)
            {
                // The outer table is repositioned after all inner grids have been filled.
                table.enabled = true;
                table.Reposition();
                table.repositionNow = true;
            }

            if (scrollAttr)
            {
                // Moves the scroll view back to its start for the new talisman.
                scrollAttr.ResetPosition();
            }

        }

        private void EmptyAttrInit()
        {
            // The clone is activated explicitly, because an instantiated object keeps its
            // template's active state.
            GameObject obg = GameObject.Instantiate(emptyClone) as GameObject;
            UITools.AddChild(obg, emptyGrid.gameObject);
            obg.SetActive(true);
        }

        /// <summary>
        /// 基础属性添加
        /// </summary>
        /// <param name="list"></param>
        private void BasicAttrInit(List<TalismanAttrValueInfo> list)
        {
            // Nothing is built if the template or the grid is missing.
            if (basicClone == null || basicGrid == null)
            {
                return;
            }
            UITools.CleanParentChlid(basicGrid.gameObject);
            //基础 属性 是两个两个添加的 
            for (int i = 0; i < list.Count; i += 2)
            {
                // Each cell holds two attributes. A list of 5 gives 3 cells, and the last one has
                // an empty second text.
                GameObject obg = GameObject.Instantiate(basicClone) as GameObject;//克隆
                UITools.AddChild(obg, basicGrid.gameObject);//添加到格子
                obg.SetActive(true);

                HeroAtrCell cell = obg.GetComponent<HeroAtrCell>();
                if (cell != null)
                {
                    //属性第一项的值
                    string atrCell = "   [F5DFA0]" + list[i].name + "：[-]" + list[i].AttValue;
                    string atrCell2 = string.Empty;//是否有第二项，就设置第二项
                    // True when another item follows index i in the list.
                    if (i + 1 <= list.Count - 1)
                    {
                        atrCell2 = "    [F5DFA0]" + list[i + 1].name + "：[-]" + list[i + 1].AttValue;
                    }


                    cell.Init(atrCell, atrCell2);
                }
            }
            // Enabling the grid, calling Reposition and setting repositionNow makes NGUI lay out
            // the new children now and again on its next update.
            basicGrid.enabled = true;
            basicGrid.Reposition();
            basicGrid.repositionNow = true;
        }

        /// <summary>
        /// 附加属性和精进属性初始化
        /// </summary>
        /// <param name="list"></param>
        /// <param name="clone"></param>
        /// <param name="grid"></param>
        /// <param name="isFixed"></param>
        private void NoBasicAttrInit(List<TalismanAttrValueInfo> list, GameObject clone, UIGrid grid, bool isFixed)
        {
            if (clone == null || grid == null)
            {
                return;
            }
            foreach (TalismanAttrValueInfo info in list)
            {
                GameObject obg = GameObject.Instantiate(clone) as GameObject;
                UITools.AddChild(obg, grid.gameObject);
                obg.SetActive(true);
                TalismanAtrCell cell = obg.GetComponent<TalismanAtrCell>();
                if (cell != null)
                {
                    //百分比属性的特殊处理
                    string attEquals = string.Empty;
                    // Type "a" puts a full-width colon between name and value. Other types print
                    // the value right after the name.
                    if (info.valueType == "a")
                    {
                        attEquals = "：";
                    }
                    // For fixed attributes the cell's second text gets the fixed label. For random
                    // attributes the third text gets the random label.
                    if (isFixed)
                    {
                        cell.Init("   [F5DFA0]" + info.name + attEquals + "[-]" + info.AttValue, GetLanguage("fixedText"), string.Empty);
                    }
                    else
                    {
                        cell.Init("   [F5DFA0]" + info.name + attEquals + "[-]" + info.AttValue, string.Empty, GetLanguage("randomText"));
                    }
                }
            }
            grid.enabled = true;
            grid.Reposition();
            grid.repositionNow = true;
        }

        /// <summary>
        /// 附加属性和精进属性初始化
        /// </summary>
        /// <param name="list"></param>
        /// <param name="clone"></param>
        /// <param name="table"></param>
        /// <param name="isFixed"></param>
        private void NoBasicAttrInit(List<TalismanAttrValueInfo> list, GameObject clone, UITable table, bool isFixed)
        {
            // Does the same as the UIGrid overload but fills and lays out a UITable. It is used
            // for the attach section.
            if (clone == null || table == null)
            {
                return;
            }
            foreach (TalismanAttrValueInfo info in list)
            {
                GameObject obg = GameObject.Instantiate(clone) as GameObject;
                UITools.AddChild(obg, table.gameObject);
                obg.SetActive(true);
                TalismanAtrCell cell = obg.GetComponent<TalismanAtrCell>();
                if (cell != null)
                {
                    //百分比属性的特殊处理
                    string attEquals = string.Empty;
                    if (info.valueType == "a")
                    {
                        attEquals = "：";
                    }
                    if (isFixed)
                    {
                        cell.Init("   [F5DFA0]" + info.name + attEquals + "[-]" + info.AttValue, GetLanguage("fixedText"), string.Empty);
                    }
                    else
                    {
                        cell.Init("   [F5DFA0]" + info.name + attEquals + "[-]" + info.AttValue, string.Empty, GetLanguage("randomText"));
                    }
                }
            }
            table.enabled = true;
            table.Reposition();
            table.repositionNow = true;
        }
    }
}
