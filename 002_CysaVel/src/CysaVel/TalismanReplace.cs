/*
 * Drives the talisman replace panel on top of the shared talisman list from TalismanScrollView.
 * The SetTalismanData override shows the talisman's fixed and random attributes on the left. On
 * the right it shows any pending replacement from toReplaceFixedAttrList and
 * toReplaceRandomAttrList, and it sets power, material cost and button states. A running
 * replaceIndex counter numbers every created cell, and the cell whose number equals
 * data.replaceIndex is highlighted. Replace, continue and save send requests through the base
 * class for curClickData, and the hooks store the returned talisman in curClickData,
 * TalismanManager and the list entry before redrawing.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
    public class TalismanReplace : TalismanScrollView
    {
        public UIGrid leftGrid;

        public UIGrid rightGrid;

        public UILabel leftPowerLabel;
        public UILabel rightPowerLabel;

        public GameObject itemClone;
        public GameObject detailsPanel;
        public GameObject noTalismanTipsPanel;
        public GameObject noneTips;
        public GameObject rightDetails;

        public UILabel saveBtnLabel;
        public UILabel replaceBtnLabel;
        public UILabel continutReplaceBtnLabel;

        public UILabel costLabel;
        public UILabel materialPriceLabel;

        //action btns
        public GameObject saveBtnObj;
        public GameObject replaceBtnObj;
        public GameObject continueRepalceBtnObj;

        public UILabel leftTitleLabel;
        public UILabel rightTitleLabel;
        public UILabel rightMidLabel;

        public TalismanMaterialInfo materialInfo;

        //增加ReplaceIndex是为了与fx配合起来 
        int replaceIndex=0;

        // Use this for initialization
        void Start()
        {

            // Button captions are set once in Start, while the titles in InitLabels are set again
            // on every Show.
            saveBtnLabel.text = GetLanguage("saveBtnLabel");
            replaceBtnLabel.text = GetLanguage("replaceBtnLabel");
            continutReplaceBtnLabel.text = GetLanguage("continueReplaceBtnLabel");
        }

        public override void Show()
        {
            InitTalismanDataList();
            InitLabels();
        }

        /// <summary>
        /// Removes the generated attribute cells so both grids start empty the next time the panel
        /// is shown.
        /// </summary>
        void OnDisable()
        {
            if (leftGrid != null)
            {
                UITools.CleanParentChlid(leftGrid.gameObject);
            }
            if (rightGrid != null)
            {
                UITools.CleanParentChlid(rightGrid.gameObject);
            }
        }

        private void InitLabels()
        {
            leftTitleLabel.text = GetLanguage("oldAtt");
            rightTitleLabel.text = GetLanguage("replaceAtt");
            rightMidLabel.text = GetLanguage("replaceValueTip");
        }

        /// <summary>
        /// A null data hides the details and material info, shows the no-talisman panel, zeroes the
        /// cost and stops there.
        /// </summary>
        protected override void SetTalismanData(TalismanData data)
        {
            noTalismanTipsPanel.SetActive(data == null);
            detailsPanel.SetActive(data != null);
            materialInfo.SetActive(data != null);

            if (data == null)
            {
                costLabel.text = "0";
                return;
            }
            // Remembered so the list reselects and scrolls to this talisman when it is rebuilt.
            TalismanManager.Instance.LastChoseTalismanId = data.talismanId;

            //替换不为空的情况下
            noneTips.SetActive(data.toReplaceFixedAttrList.Count == 0 && data.toReplaceRandomAttrList.Count == 0);
            // A pending replacement exists when either pending list is non-empty; only when both
            // are empty does noneTips show.
            rightDetails.SetActive((data.toReplaceFixedAttrList.Count > 0 || data.toReplaceRandomAttrList.Count > 0));

            // For the _VN language type both grids use a cell height of 40.
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN))
            {
                leftGrid.cellHeight = 40;
                rightGrid.cellHeight = 40;
            }
            

            // InitAttrCell here does not clear its grid, so each grid is cleared before it is
            // filled.
            UITools.CleanParentChlid(leftGrid.gameObject);
            List<TalismanAttrValueInfo> InfoList = new List<TalismanAttrValueInfo>();
            InfoList.AddRange(data.fixedAttrList);
            InfoList.AddRange(data.randomAttrList);
            // The left grid is numbered from 0 across fixed and then random attributes. The right
            // grid is cleared once and filled by two appending calls, numbered from 100: 2 fixed
            // and 1 random pending give 100, 101 and 102, so a data.replaceIndex of 102 highlights
            // the random one.
            replaceIndex = 0;
            InitAttrCell(InfoList, leftGrid, data);
            replaceIndex = 100;
            UITools.CleanParentChlid(rightGrid.gameObject);
            InitAttrCell(data.toReplaceFixedAttrList, rightGrid, data);
            InitAttrCell(data.toReplaceRandomAttrList, rightGrid, data); 

            // Each power value is wrapped in NGUI color markup: oldReplacePower on the left,
            // newReplacePower on the right.
            leftPowerLabel.text = string.Format(GetLanguage("atrrGrade"),"[ff8a00]"+ data.oldReplacePower.ToString()+"[-]");
            rightPowerLabel.text = string.Format(GetLanguage("atrrGrade"),"[ff8a00]"+ data.newReplacePower.ToString() + "[-]");

            //材料价格
            if (data.replaceMaterial != null)
            {
                // The material count goes to materialInfo, the cost label shows replaceCost.Num
                // and the price comes from TalismanManager for the material id.
                materialInfo.InitLabel(data.replaceMaterial.ObjId, data.replaceMaterial.Num);

                costLabel.text = data.replaceCost.Num.ToString();
                materialPriceLabel.text = string.Format(GetLanguage("costPrice"),
                    TalismanManager.Instance.GetMaterialPrice(data.replaceMaterial.ObjId).ToString()); 
            }
            else
            {
                // Without a replace material the cost shows 0 and the price label is cleared.
                costLabel.text = "0";
                materialPriceLabel.text = string.Empty;
            }

            SetBtnActive(data);

        }

        /// <summary>
        /// Creates one ReplaceAtrCell per attribute from itemClone and appends it to the grid. The
        /// bar fraction is (value - min) / (max - min): min 0, max 50, value 40 gives 0.8. Equal
        /// bounds give 1, and only the lower end is clamped, to 0.01. Each cell is highlighted when
        /// the current replaceIndex equals data.replaceIndex.
        /// </summary>
        void InitAttrCell(List<TalismanAttrValueInfo> list, UIGrid grid, TalismanData data)
        {
            if (list == null || itemClone == null)
            {
                return;
            }
            for (int i = 0; i < list.Count; i++)
            {
                GameObject obj = UITools.CreatObj(itemClone);
                UITools.AddChild(obj, grid.gameObject);
                obj.SetActive(true);
                ReplaceAtrCell cell = obj.GetComponent<ReplaceAtrCell>();
                if (cell != null)
                {
                    float percentage = 0.01f;
                    if (list[i].maxAttrValue == list[i].minAttrValue)
                    {
                         percentage = 1;
                    }
                    else
                    {
                        percentage = (list[i].value - list[i].minAttrValue) / (list[i].maxAttrValue - list[i].minAttrValue) * 1.0f;
                    }

                    percentage = percentage < 0.01f ? 0.01f : percentage;

                    cell.Init(list[i].name, list[i].AttValue, percentage, replaceIndex == data.replaceIndex);

                    // The counter advances only for objects that have a ReplaceAtrCell, so the
                    // numbering follows the initialized cells.
                    replaceIndex++;
                    LogFact.Inst().LogMsg(grid.name+"  "+list[i].name + " curValue="+list[i].value+",minValue=" + list[i].minAttrValue + ", maxValue=" + list[i].maxAttrValue);
                    
                }
            }

            // Asks the UIGrid to lay out the appended children on its next update.
            grid.repositionNow = true;
        }

        //设置按钮显示状态
        public void SetBtnActive(TalismanData data)
        {
            // isContain is true when either pending list is non-empty. Then save and continue show
            // and replace hides; otherwise only replace shows.
            bool isContain = false;
            if (data.toReplaceFixedAttrList.Count > 0 || data.toReplaceRandomAttrList.Count > 0)
            {
                isContain = true;
            }
            saveBtnObj.SetActive(isContain);
            replaceBtnObj.SetActive(!isContain);
            continueRepalceBtnObj.SetActive(isContain);
        }

        //点击置换按钮
        public void OnReplace()
        {

            // Without a selected talisman an error is logged and no request is sent.
            if (curClickData == null)
            {
                LogFact.Inst().LogError("没有宝物，不能置换！");
                return;
            }

            // When isNB[1] is set, a confirm box opens and the replace request is sent only if the
            // player confirms; otherwise it is sent at once with materialInfo.isAuto.
            if (curClickData.isNB[1])//提示是否重铸得到更好的值再保存
            {
                BoxManager.intance.CreateTextTipWithTitle(GetLanguage("ok"), GetLanguage("cancel"),
                GetLanguage("replaceTitle"), GetLanguage("RepalceResult"), (result) => { if (result) { SendHttpRequestReplace(curClickData.talismanId, materialInfo.isAuto); } }, false);
            }
            else
            {
                SendHttpRequestReplace(curClickData.talismanId, materialInfo.isAuto);
            }
            
        }


        public void OnContinueReplace()
        {
            // Continuing takes the same path as the first replace, including the confirmation.
            OnReplace();
        }

        public void OnClickSaveRepalce()
        {
            // Without a selected talisman an error is logged and nothing is saved.
            if (curClickData == null)
            {
                LogFact.Inst().LogError("没有宝物，不能置换！");
                return;
            }
            SendHttpRequestReplaceSave(curClickData.talismanId);
        }


        /// <summary>
        /// Replace hook: the returned talisman replaces curClickData and the manager's copy,
        /// redraws the panel and refreshes its list entry if one exists.
        /// </summary>
        protected override void OnReplaceCallback(TalismanData talisman)
        {
            curClickData = talisman;
            TalismanManager.Instance.UpdateTalismanInfo(talisman);
            SetTalismanData(talisman);
            if (modelDataDict.ContainsKey(talisman.talismanId))
            {
                modelDataDict[talisman.talismanId].UpdataTalismanData(talisman);
            } 
        }

        /// <summary>
        /// Save hook with the same updates in the same order as the replace hook.
        /// </summary>
        protected override void OnReplaceSaveCallback(TalismanData talisman)
        {
            
            curClickData = talisman;
            TalismanManager.Instance.UpdateTalismanInfo(talisman);
            SetTalismanData(talisman);
            if (modelDataDict.ContainsKey(talisman.talismanId))
            {
                modelDataDict[talisman.talismanId].UpdataTalismanData(talisman);
            } 
        }
    }



}
