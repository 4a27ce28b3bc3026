/*
 * Fills the talisman detail panel from one TalismanData. It shows durability, score and xilian
 * score, then builds attribute rows in four containers: basic pairs, fixed and random attached
 * attributes, advanced attributes, and empty filler rows. Each container is cleared before it is
 * rebuilt and cleared again in OnDisable. Init must run with data before OnClickRepair, because
 * the repair request uses the stored talisman id. The repair callback updates that same object and
 * the manager, then reports back through the action given to Init.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel
{
    public class TalismanDetails : UINetTalisman
    {
        #region 控件绑定组
        /// <summary>
        /// 宝物信息展示--宝物图标
        /// </summary>
        public TalismanCompounItem item;
        /// <summary>
        /// 宝物耐久度
        /// </summary>
        public UILabel durabilityLabel;
        public UILabel durabilityZeroLabel;
        /// <summary>
        /// 宝物成长值
        /// </summary>
        public UILabel scoreLabel;
        /// <summary>
        /// 宝物洗练积分
        /// </summary>
        public UILabel xilianScoreLabel;
        /// <summary>
        /// 宝物修复按钮--修复label
        /// </summary>
        public UILabel fixBtnLabel;
        /// <summary>
        /// 基础属性标题
        /// </summary>
        public UILabel basicTipLabel;
        /// <summary>
        /// 贴附属性标题
        /// </summary>
        public UILabel attchTipLabel;
        /// <summary>
        /// 额外属性标题
        /// </summary>
        public UILabel advanceTipLabel;
        /// <summary>
        /// 基础属性克隆体
        /// </summary>
        public GameObject basicClone;
        /// <summary>
        /// 固定或随机属性克隆体
        /// </summary>
        public GameObject addClone;
        /// <summary>
        /// 空属性克隆体
        /// </summary>
        public GameObject emptyClone;

        /// <summary>
        /// Target count of rows in the attached, advanced and empty area. The gap is filled with
        /// empty clones.
        /// </summary>
        public int m_emptyCloneAmount = 11;
        /// <summary>
        /// 没有宝物提示图片
        /// </summary>
        public GameObject noTalismanSprObj;
        /// <summary>
        /// 宝物详情panel
        /// </summary>
        public GameObject detailsPanelObj;
        /// <summary>
        /// 基础属性组
        /// </summary>
        public UIGrid basicGrid;
        /// <summary>
        /// 固定及随机贴附属性组
        /// </summary>
        public UITable attachGrid;
        /// <summary>
        /// 额外属性组
        /// </summary>
        public UIGrid advanceGrid;
        /// <summary>
        /// 空属性组
        /// </summary>
        public UIGrid emptyGrid;


        public UITable table;

        public List<GameObject> basicTitleShowObjs;
        public List<GameObject> attachTitleShowObjs;
        public List<GameObject> advanceTitleShowObjs;
        #endregion

        /// <summary>
        /// Talisman last passed to Init with non-null data. The repair click and the repair
        /// callback both use it.
        /// </summary>
        TalismanData curData;
        System.Action<bool> fixAction;
        /// <summary>
        /// 初始化界面数据
        /// </summary>
        public void Init(TalismanData data, System.Action<bool> _fixAction)
        {
            // Null data shows the no-talisman image and hides the details. fixAction is still
            // stored before the early return.
            noTalismanSprObj.SetActive(null == data);
            detailsPanelObj.SetActive(null != data);
            fixAction = _fixAction;
            if (null == data)
            {
                LogFact.Inst().LogError("当前点击的宝物信息无法获取！");
                return;
            }
            curData = data;
            item.InitDetailPanelItem(data, false);
            string durabilityStr = data.CurDurability.ToString();
            // Durability of 30 or less is wrapped in a red color tag, for example
            // "[ff0000]25[-]/100".
            if (data.CurDurability <= 30)
            {
                durabilityStr = "[ff0000]" + durabilityStr + "[-]";
            }
            durabilityLabel.text = string.Format(GetLanguage("durability"), durabilityStr + "/" + data.durabilityMax);
            durabilityZeroLabel.text = GetLanguage("durabilityZeroLabel");
            durabilityZeroLabel.gameObject.SetActive(0 == data.CurDurability);
            scoreLabel.text = string.Format(GetLanguage("grade"), "[ff8a00]" + data.score + "[-]");
            xilianScoreLabel.text = string.Format(GetLanguage("xilianScore"), data.xiLianScore);
            basicTipLabel.text = GetLanguage("basicAttrLabel");
            attchTipLabel.text = GetLanguage("attachAttrLabel");
            advanceTipLabel.text = GetLanguage("randomAttrLabel");
            fixBtnLabel.text = GetLanguage("repairBtnLabel");
            #region 基础属性初始化
            for (int i = 0; i < basicTitleShowObjs.Count; i++)
            {
                basicTitleShowObjs[i].SetActive((data.basicAttrList.Count > 0));
            }
            // With no basic attributes, the grid is cleared instead of filled.
            if (data.basicAttrList.Count > 0)
            {
                BasicAttrInit(data.basicAttrList);
            }
            else if (null != basicGrid)
            {
                UITools.CleanParentChlid(basicGrid.gameObject);
            }
            #endregion
            #region 贴附称号属性
            for (int i = 0; i < attachTitleShowObjs.Count; i++)
            {
                attachTitleShowObjs[i].SetActive((data.fixedAttrList.Count > 0 || data.randomAttrList.Count > 0));
            }
            // Fixed attributes are added before random ones, so fixed rows appear first in the
            // table.
            if (null != attachGrid)
            {
                UITools.CleanParentChlid(attachGrid.gameObject);
                if (data.randomAttrList.Count > 0 || data.fixedAttrList.Count > 0)
                {
                    NoBasicAttrInit(data.fixedAttrList, addClone, attachGrid, true);
                    NoBasicAttrInit(data.randomAttrList, addClone, attachGrid, false);
                }
            }
            #endregion
            #region 额外属性初始化
            for (int i = 0; i < advanceTitleShowObjs.Count; i++)
            {
                advanceTitleShowObjs[i].SetActive((data.advancedAttrList.Count > 0));
            }
            if (null != advanceGrid)
            {
                UITools.CleanParentChlid(advanceGrid.gameObject);
            }
            if (null != advanceGrid && data.advancedAttrList.Count > 0)
            {
                NoBasicAttrInit(data.advancedAttrList, addClone, advanceGrid, true);
            }
            #endregion
            #region 空白属性初始化
            // Basic attributes are not counted. For example, 3 fixed, 2 random and 1 advanced give
            // 6, so 11 - 6 = 5 empty rows are added. A total of 11 or more adds none.
            int attSum = data.fixedAttrList.Count + data.randomAttrList.Count + data.advancedAttrList.Count;
            UITools.CleanParentChlid(emptyGrid.gameObject);
            if (attSum < m_emptyCloneAmount && null != emptyGrid)
            {
                for (int j = 0; j < m_emptyCloneAmount - attSum; j++)
                {
                    EmptyAttrInit();
                }
                #region 重新计算自动排序
                emptyGrid.enabled = true;
                emptyGrid.Reposition();
                emptyGrid.repositionNow = true;
                #endregion
            }
            #endregion

            // The outer table is repositioned last, after all child grids have their rows.
            if (null != table)
            {
                table.enabled = true;
                table.Reposition();
                table.repositionNow = true;
            }
        }

        /// <summary>
        /// Clears all four containers so the next Init starts without stale rows.
        /// </summary>
        void OnDisable()
        {
            if (null != basicGrid)
            {
                UITools.CleanParentChlid(basicGrid.gameObject);
            }
            if (null != attachGrid)
            {
                UITools.CleanParentChlid(attachGrid.gameObject);
            }
            if (null != advanceGrid)
            {
                UITools.CleanParentChlid(advanceGrid.gameObject);
            }
            if (null != emptyGrid)
            {
                UITools.CleanParentChlid(emptyGrid.gameObject);
            }
        }
        #region 存在属性内容初始化
        /// <summary>
        /// Clones the empty-row template under emptyGrid and activates it, in case the template is
        /// inactive.
        /// </summary>
        private void EmptyAttrInit()
        {
            GameObject go = Instantiate(emptyClone);
            UITools.AddChild(go, emptyGrid.gameObject);
            go.SetActive(true);
        }

        private void BasicAttrInit(List<TalismanAttrValueInfo> list)
        {
            if (null == basicClone || null == basicGrid)
            {
                return;
            }
            UITools.CleanParentChlid(basicGrid.gameObject);
            // Two attributes share one row. Five attributes give rows at indexes 0, 2 and 4, and
            // the last row has an empty right side.
            for (int i = 0; i < list.Count; i += 2)
            {
                GameObject temp = Instantiate(basicClone);
                UITools.AddChild(temp, basicGrid.gameObject);
                temp.SetActive(true);
                HeroAtrCell tempCell = temp.GetComponent<HeroAtrCell>();
                if (null != tempCell)
                {
                    string leftStr = "   [baac83]" + list[i].name + "：[-]" + list[i].AttValue;
                    string rightStr = string.Empty;
                    if ((i + 1) <= (list.Count - 1))
                    {
                        rightStr = "    [baac83]" + list[i + 1].name + "：[-]" + list[i + 1].AttValue;
                    }
                    tempCell.Init(leftStr, rightStr);
                }
            }
            basicGrid.enabled = true;
            basicGrid.Reposition();
            basicGrid.repositionNow = true;
        }
        private void NoBasicAttrInit(List<TalismanAttrValueInfo> list, GameObject clone, UIGrid grid, bool isFixed)
        {
            if (null == clone || null == grid)
            {
                return;
            }
            foreach (var item in list)
            {
                GameObject temp = Instantiate(clone);
                UITools.AddChild(temp, grid.gameObject);
                temp.SetActive(true);
                TalismanAtrCell tempCell = temp.GetComponent<TalismanAtrCell>();
                if (null != tempCell)
                {
                    string str = string.Empty;
                    // A colon separates name and value only when valueType is "a". Other types put
                    // the value right after the name.
                    if (item.valueType == "a")
                    {
                        str = "：";
                    }
                    // The fixed label goes in the second slot of the cell and the random label in
                    // the third. The unused slot gets an empty string.
                    if (isFixed)
                        tempCell.Init("   [baac83]" + item.name + str + "[-]" + item.AttValue, GetLanguage("fixedText"), string.Empty);
                    else
                        tempCell.Init("   [baac83]" + item.name + str + "[-]" + item.AttValue, string.Empty, GetLanguage("randomText"));
                }
            }
            grid.enabled = true;
            grid.Reposition();
            grid.repositionNow = true;
        }
        /// <summary>
        /// 针对UITable的属性初始化
        /// </summary>
        private void NoBasicAttrInit(List<TalismanAttrValueInfo> list, GameObject clone, UITable table, bool isFixed)
        {
            if (null == clone || null == table)
            {
                return;
            }
            foreach (var item in list)
            {
                GameObject temp = Instantiate(clone);
                UITools.AddChild(temp, table.gameObject);
                temp.SetActive(true);
                TalismanAtrCell tempCell = temp.GetComponent<TalismanAtrCell>();
                if (null != tempCell)
                {
                    string str = string.Empty;
                    if (item.valueType == "a")
                    {
                        str = "：";
                    }
                    if (isFixed)
                        tempCell.Init("   [baac83]" + item.name + str + "[-]" + item.AttValue, GetLanguage("fixedText"), string.Empty);
                    else
                        tempCell.Init("   [baac83]" + item.name + str + "[-]" + item.AttValue, string.Empty, GetLanguage("randomText"));
                }
            }
            table.enabled = true;
            table.Reposition();
            table.repositionNow = true;
        }
        #endregion
        /// <summary>
        /// 点击修复按钮
        /// </summary>
        public void OnClickRepair()
        {
            SendHttpRequestRepair(curData.talismanId);
        }
        /// <summary>
        /// 修复成功回调函数
        /// </summary>
        protected override void OnRepairCallback(long talismanId, int durability)
        {
            // A reply for a different talisman is logged and ignored, leaving the display
            // unchanged.
            if (talismanId != curData.talismanId)
            {
                LogFact.Inst().LogError("宝物本地存储和服务器传送的修复对象不相等！");
                return;
            }
            // Goes through the property, so repairing from 0 also triggers the manager's hero
            // attribute refresh.
            curData.CurDurability = durability;
            TalismanManager.Instance.UpdateTalismanInfo(curData);
            // This rewrite does not apply the red coloring that Init uses for low durability.
            durabilityLabel.text = string.Format(GetLanguage("durability"), curData.CurDurability + "/" + curData.durabilityMax);
            durabilityZeroLabel.gameObject.SetActive(false);
            LogFact.Inst().LogMsg("修复成功！");

            if (null != fixAction)
                fixAction(false);
            if (null != item)
                item.SetRedBg(false);
        }
    }
}
