/*
 * Drives the talisman rebuild panel on top of the shared talisman list from TalismanScrollView.
 * Show rebuilds the list, which picks a talisman and calls the SetTalismanData override. That
 * override fills the left grid with the current basic attributes. When a rebuild result is pending
 * in toBasicAttrResetList, it also fills the right grid with the new attributes, and it sets the
 * power, material and cost labels and the button states. The rebuild, continue and save buttons
 * send requests through the base class for curClickData. The rebuild and save hooks store the
 * returned talisman in curClickData, TalismanManager and the matching list entry, then redraw.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
    public class TalismanRebuild : TalismanScrollView
    {

        public GameObject noTalismanObj;
        public GameObject detailsObj;
        public GameObject saveBtnObj;
        public GameObject buildBtnObj;
        public GameObject reBuildBtnObj;

        public GameObject rightNoneTipObj;
        public GameObject rightRectObj;

        public GameObject itemClone;

        public UILabel leftPowerLabel;
        public UILabel rightPowerLabel;

        public UIGrid leftRectGrid;
        public UIGrid rightRectGrid;

        public UILabel costLabel;
        public UILabel materialPriceLabel;

        public TalismanMaterialInfo materialInfo;

        public UILabel leftTitleLabel;
        public UILabel rightTitleLabel;
        public UILabel rightMidLabel;

        public UILabel buildBtnLabel;
        public UILabel saveBtnLabel;
        public UILabel rebuildtBtnLabel;

        

        /// <summary>
        /// The list is rebuilt first, so curClickData and both grids are set before the static
        /// titles are localized.
        /// </summary>
        public override void Show()
        {
            InitTalismanDataList();
            InitLabels();
        }

        /// <summary>
        /// Removes the generated attribute cells so the grids start empty the next time the panel
        /// is shown; the null checks cover grid references left unassigned.
        /// </summary>
        void OnDisable()
        {
            if (leftRectGrid != null)
            {
                UITools.CleanParentChlid(leftRectGrid.gameObject);
            }
            if (rightRectGrid != null)
            {
                UITools.CleanParentChlid(rightRectGrid.gameObject);
            }
        }

        private void InitLabels()
        {
            leftTitleLabel.text = GetLanguage("oldAtt");
            rightTitleLabel.text = GetLanguage("newAtt");
            rightMidLabel.text = GetLanguage("randomValueTip");

            buildBtnLabel.text = GetLanguage("rebuildBtnLabel");
            saveBtnLabel.text = GetLanguage("saveBtnLabel");
            rebuildtBtnLabel.text = GetLanguage("continueRebuildBtnLabel");
        }

        /// <summary>
        /// A null data, as when the talisman list is empty, shows the no-talisman object, hides the
        /// details and material info, zeroes the cost and stops there.
        /// </summary>
        protected override void  SetTalismanData(TalismanData data)
        {
            noTalismanObj.SetActive(data == null);
            detailsObj.SetActive(data != null);
            materialInfo.SetActive(data != null);

            if (data == null)
            {
                costLabel.text = "0";
                return;
            }
           

            // Remembered so that InitTalismanDataList reselects and scrolls to this talisman the
            // next time the list is built.
            TalismanManager.Instance.LastChoseTalismanId = data.talismanId;//记忆最后选择的宝物Id

            InitAttrCell(data.basicAttrList, leftRectGrid);

            // Each power value is wrapped in NGUI color markup and inserted into the localized
            // atrrGrade format: oldRebuildPower on the left, newRebuildPower on the right.
            leftPowerLabel.text = string.Format(GetLanguage("atrrGrade"),"[ff8a00]"+data.oldRebuildPower.ToString()+"[-]");
            rightPowerLabel.text = string.Format(GetLanguage("atrrGrade"),"[ff8a00]"+ data.newRebuildPower.ToString() + "[-]");

            // A non-empty toBasicAttrResetList means an unsaved rebuild result exists; only then
            // is the right grid filled, otherwise the none tip shows in its place.
            rightNoneTipObj.SetActive(data.toBasicAttrResetList.Count <= 0);
            rightRectObj.SetActive(data.toBasicAttrResetList.Count > 0);
            if (data.toBasicAttrResetList.Count > 0)
            {
                InitAttrCell(data.toBasicAttrResetList, rightRectGrid);
            }


            

            // With a rebuild material, materialInfo gets its id and count, the cost label shows
            // reBuildCost.Num and the price comes from TalismanManager; without one the cost shows
            // 0, the price is cleared and an error with the talisman id and name is logged.
            if (data.reBuildMaterial != null)
            {
                materialInfo.InitLabel(data.reBuildMaterial.ObjId,data.reBuildMaterial.Num);
                costLabel.text = data.reBuildCost.Num.ToString();
                materialPriceLabel.text = string.Format(GetLanguage("costPrice"),
                    TalismanManager.Instance.GetMaterialPrice(data.reBuildMaterial.ObjId).ToString());
            }
            else
            {
                costLabel.text = "0";
                materialPriceLabel.text = string.Empty;
                LogFact.Inst().LogError("法宝重铸材料为null，法宝id：" + data.talismanId+",法宝名称为:"+data.name);
            }

            SetBtnActive(data);

        }

        /// <summary>
        /// Clears the grid, then creates one HeroAtrCell per attribute from itemClone. The bar
        /// fraction is where value sits between minAttrValue and maxAttrValue: min 10, max 30,
        /// value 20 gives 0.5. Equal bounds count as full, and the result is clamped to
        /// 0.01..0.975, so a value at max shows 0.975. The cell text uses AttValue rather than
        /// value.
        /// </summary>
        void InitAttrCell(List<TalismanAttrValueInfo> list, UIGrid grid)
        {
            if (list == null || itemClone == null)
            {
                return;
            }
            UITools.CleanParentChlid(grid.gameObject);
            for (int i = 0; i < list.Count; i++)
            {
                GameObject obj = UITools.CreatObj(itemClone);
                UITools.AddChild(obj, grid.gameObject);
                obj.SetActive(true);
                HeroAtrCell cell = obj.GetComponent<HeroAtrCell>();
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

                    if (percentage <= 0.01f)
                    {
                        percentage = 0.01f;
                    }
                    if (percentage >0.975f)
                    {
                        percentage = 0.975f;
                    }

                    cell.Init(list[i].name, list[i].AttValue.ToString(), percentage);
                    LogFact.Inst().LogMsg(grid.name+"  "+list[i].name + " curValue="+list[i].AttValue+",minValue=" + list[i].minAttrValue + ", maxValue=" + list[i].maxAttrValue);
                }
            }

            // Asks the UIGrid to lay out the newly added children on its next update.
            grid.repositionNow = true;
        }

        //设置按钮显示状态
        public void SetBtnActive(TalismanData data)
        {
            // With a pending result, save and continue-rebuild show and build hides; with a null
            // or empty list only build shows.
            saveBtnObj.SetActive(data.toBasicAttrResetList != null && data.toBasicAttrResetList.Count > 0);
            reBuildBtnObj.SetActive(data.toBasicAttrResetList != null && data.toBasicAttrResetList.Count > 0);
            buildBtnObj.SetActive(data.toBasicAttrResetList == null || data.toBasicAttrResetList.Count == 0);
        }

        //点击重铸
        public void OnClickRebuild()
        {
            // Without a selected talisman an error is logged and no request is sent.
            if (curClickData == null)
            {
                LogFact.Inst().LogError("没有宝物，不能置换！");
                return;
            }

            // When isNB[0] is set, a confirm box opens and the rebuild request is sent only if the
            // player confirms; otherwise it is sent at once. materialInfo.isAuto goes along with
            // the talisman id.
            if (curClickData.isNB[0])//提示是否重铸得到更好的值再保存
            {
                BoxManager.intance.CreateTextTipWithTitle(GetLanguage("ok"), GetLanguage("cancel"),
                    GetLanguage("rebuildTitle"),GetLanguage("giveUpReBuild"), (result) => {if (result){ SendHttpRequestRebuild(curClickData.talismanId, materialInfo.isAuto);}  }, false);
            }
            else
            {
                SendHttpRequestRebuild(curClickData.talismanId, materialInfo.isAuto);
            }
                
        }

        //点击继续重铸
        public void OnClickContinueRebuild()
        {
            // Continuing takes the same path as the first rebuild, including the confirmation.
            OnClickRebuild();
        }

        /// <summary>
        /// Rebuild hook: the returned talisman replaces curClickData and the manager's copy and
        /// redraws the panel. The list entry for its id is refreshed only if one exists in
        /// modelDataDict.
        /// </summary>
        protected override void OnRebuildCallback(TalismanData talisman)
        {
            curClickData = talisman;
            TalismanManager.Instance.UpdateTalismanInfo(talisman);
            SetTalismanData(talisman);
            if (modelDataDict.ContainsKey(talisman.talismanId))
            {
                modelDataDict[talisman.talismanId].UpdataTalismanData(talisman);
            } 

            LogFact.Inst().LogMsg("重铸成功！正在重新显示新数据！");
        }

        /// <summary>
        /// Same updates as the rebuild hook, except that the list entry is refreshed before the
        /// panel is redrawn.
        /// </summary>
        protected override void OnRebuildSaveCallback(TalismanData talisman)
        {
            curClickData = talisman;
            TalismanManager.Instance.UpdateTalismanInfo(talisman);
            if (modelDataDict.ContainsKey(talisman.talismanId))
            {
                modelDataDict[talisman.talismanId].UpdataTalismanData(talisman);
            } 

            SetTalismanData(talisman);
            LogFact.Inst().LogMsg("重铸保存成功！");
        }

        /// <summary>
        /// Sends the save request for the selected talisman's id; nothing is sent when no talisman
        /// is selected.
        /// </summary>
        public void OnClickSave()
        {
            if (curClickData == null)
            {
                LogFact.Inst().LogError("当前宝物为null，无法保存重铸结果！");
                return;
            }
            SendHttpRequestRebuildSave(curClickData.talismanId);
           
        }
    }

}
