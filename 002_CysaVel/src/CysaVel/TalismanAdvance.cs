/*
 * Drives the talisman advance screen: the selected talisman, a preview of its next stage, two
 * slots that take other talismans as material, and a goods material with its price. Show resets
 * the selection state and has the base scroll view rebuild its list. SetTalismanData then repaints
 * the detail area for the chosen entry. The slot handlers open TalismanAdvanceMaterialPanel and
 * store whatever it returns. OnClickAdvance sends the selected id and the slot ids after a
 * confirmation box, and OnAdvanceCallback writes the result into TalismanManager and resets the
 * slots.
 */
using System.Collections.Generic;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;

namespace CysaVel
{
    public class TalismanAdvance : TalismanScrollView
    {
        public BackpackIcon curIcon;
        public BackpackIcon leftIcon;
        public BackpackIcon rightIcon;
        public BackpackIcon nextIcon;
        public GameObject leftMatSprOb;
        public GameObject rightMatSprOb;
        public UILabel leftTipLabel;
        public UILabel rightTipLabel;
        public UILabel costLabel;
        public UILabel advanceTopLabel;
        public UILabel advanceBtnLabel;
        public GameObject detailParent;
        public GameObject noTalismanTip;
        /// <summary>
        /// curData is the talisman now shown. materialLeft and materialRight are the talismans
        /// placed in slot 1 and slot 2, or null while a slot is empty.
        /// </summary>
        private TalismanData curData;
        private TalismanData materialLeft;
        private TalismanData materialRight;
        public GameObject topParent;
        public TalismanAdvanceMaterialPanel matPanel;
        public TalismanDetails detailsPanel;
        /// <summary>
        /// Preview of the talisman after its next advance. The next icon's click handler reads it
        /// when clicked, so it must be refreshed whenever curData changes.
        /// </summary>
        private TalismanData nextAdvanceData;

        //宝物使用材料
        public BackpackIcon materialIcon;
        public UILabel materialNameLabel;
        public UILabel materialNumLabel;
        public UILabel materialTipLabel;
        public UILabel materialTip2Label;
        public TalismanMaterialInfo materialInfo;

        public override void Show()
        {
            // Zeroed on entry, so only a confirmed advance sets it again.
            TalismanManager.Instance.LastAdvanceTalismanId = 0;
            nextAdvanceData = null;
            materialLeft = null;
            materialRight = null;
            curData = null;
            matPanel.gameObject.SetActive(false);
            InitLabel();
            InitTalismanDataList(true);
        }

        private void InitLabel()
        {
            advanceBtnLabel.text = GetLanguage("advanceBtnLabel");
            leftTipLabel.text = GetLanguage("advanceAddTips");
            rightTipLabel.text = GetLanguage("advanceAddTips");
        }

        /// <summary>
        /// Passed to detailsPanel.Init. The bool it reports turns the red background of the
        /// currently clicked list item on or off; with no clicked item it does nothing.
        /// </summary>
        private void OnFixCallBack(bool result)
        {
            if (curClickModel != null)
            {
                curClickModel.SetRedBg(result);
            }
        }

        protected override void SetTalismanData(TalismanData data)
        {
            // A null entry means nothing to show: the empty tip replaces the detail area, and
            // ClearData wipes icons, slots and cost.
            noTalismanTip.SetActive(data == null);
            detailParent.SetActive(data != null);
            if (materialInfo != null)
            {
                materialInfo.gameObject.SetActive(data != null);
            }
            if (data == null)
            {
                ClearData();
                return;
            }
            // Material choices belong to one target, so switching to another talisman empties both
            // slots and shows their placeholders. Passing the same object again keeps the choices.
            if (data != curData)
            {
                materialLeft = null;
                materialRight = null;
                leftMatSprOb.SetActive(true);
                leftIcon.ClearIcon();
                rightMatSprOb.SetActive(true);
                rightIcon.ClearIcon();
            }
            nextAdvanceData = TalismanData.GetNextTalismanData(data);

            curData = data;
            curIcon.Init(data.goodId);

            // An advance is offered only when both the next-stage attribute list and a cost exist.
            // If either is null, the preview is hidden, the cost reads "0" and the top-stage label
            // is shown instead.
            if (data.nextAdvanceAttrList != null && data.advanceCost != null)
            {
                nextIcon.gameObject.SetActive(true);
                costLabel.text = data.advanceCost.Num.ToString();
                advanceTopLabel.gameObject.SetActive(false);
                // The preview reuses the current goodId. Clicking it switches the details panel to
                // nextAdvanceData, while the end of this method shows the current data.
                nextIcon.Init(data.goodId, false, true, (int id, BackpackIcon _icon) =>
                {
                    if (nextAdvanceData != null && detailsPanel != null)
                    {
                        detailsPanel.gameObject.SetActive(true);
                        detailsPanel.Init(nextAdvanceData, OnFixCallBack);
                    }
                });
            }
            else //神器到顶
            {
                nextIcon.gameObject.SetActive(false);
                costLabel.text = "0";
                advanceTopLabel.gameObject.SetActive(true);
                advanceTopLabel.text = GetLanguage("advanceTop");
            }

            //进阶材料
            materialInfo.gameObject.SetActive(data.advanceMaterial != null);
            // The count label shows owned over required: 3 owned against a requirement of 5 reads
            // "3/5".
            if (data.advanceMaterial != null)
            {
                materialIcon.Init(data.advanceMaterial.ObjId);
                materialNameLabel.text = "[ffd386]" + data.name + "[-]";
                materialNumLabel.text = GoodsManager.Instance.GetGoodsNum(data.advanceMaterial.ObjId) + "/" + data.advanceMaterial.Num;                
                materialTipLabel.text = GetLanguage("costDes");
                materialTip2Label.text = string.Format(GetLanguage("costPrice"), TalismanManager.Instance.GetMaterialPrice(data.advanceMaterial.ObjId));

                materialInfo.InitLabel(data.advanceMaterial.ObjId, data.advanceMaterial.Num);
            }

            // Runs after the preview handler is attached, so the panel first shows the current
            // talisman; a later click on the preview replaces it with the next stage.
            if (detailsPanel != null)
            {
                detailsPanel.gameObject.SetActive(true);
                detailsPanel.Init(data, OnFixCallBack);
            }
        }
        public void OnClickAdvance()
        {
            GameAudioMgr.Inst.Play("fabaoshengxing");
            // The advance acts on curClickData from the base view, not on curData.
            if (curClickData == null)
            {
                LogFact.Inst().LogError("没有可进阶的宝物！");
                return;
            }
            // Ids are added in slot order, left then right, so the list holds zero, one or two
            // material talisman ids.
            List<long> matList = new List<long>();
            if (materialLeft != null)
            {
                matList.Add(materialLeft.talismanId);
            }
            if (materialRight != null)
            {
                matList.Add(materialRight.talismanId);
            }
            string textYes = LanguageManager.Instance.GetText("common", "OKSpace");
            string textNo = LanguageManager.Instance.GetText("common", "cancelSpace");
            string text = LanguageManager.Instance.GetText("Talisman", "advanceConfirm");
            string level = LanguageManager.Instance.GetText("Talisman", "composeLevel" + curClickData.level);
            text = string.Format(text, curClickData.name, level);
            // The callback runs when the player answers, so curClickData is read at that moment
            // rather than when the box was created.
            BoxManager.intance.CreatYesAndNoBox(textYes, textNo, text, isSuccess =>
            {
                if (isSuccess)
                {
                    // Recorded before the request is sent, so the id is already set when the
                    // response is handled.
                    TalismanManager.Instance.LastAdvanceTalismanId = curClickData.talismanId;
                    SendHttpRequestAdvance(curClickData.talismanId, matList, materialInfo.isAuto);
                }
                else
                {
                    matList.Clear();
                }
            });
        }

        public void OnClickLeftMat()
        {
            if (matPanel != null)
            {
                matPanel.gameObject.SetActive(true);
                // Index 1 marks the left slot. Both current choices are passed so the panel can
                // keep either one from being picked twice.
                matPanel.Init(curData, materialLeft, materialRight, 1, (data) =>
                {
                    matPanel.gameObject.SetActive(false);
                    materialLeft = data;
                    if (data != null)
                    {
                        leftMatSprOb.SetActive(false);
                        // The filled slot's icon reopens the same panel, so the player can replace
                        // the choice.
                        leftIcon.Init(materialLeft.goodId, false, true, (id, ic) =>
                        {
                            OnClickLeftMat();
                        });
                    }
                });
            }
        }

        public void OnClickRightMat()
        {
            if (matPanel != null)
            {
                matPanel.gameObject.SetActive(true);
                // Same flow as the left slot, using index 2 and the right-side fields.
                matPanel.Init(curData, materialLeft, materialRight, 2, (data) =>
                {
                    matPanel.gameObject.SetActive(false);
                    materialRight = data;
                    if (data != null)
                    {
                        rightMatSprOb.SetActive(false);
                        rightIcon.Init(materialRight.goodId, false, true, (id, ic) =>
                        {
                            OnClickRightMat();
                        });
                    }
                });
            }
        }

        /// <summary>
        /// Returns the detail area to its empty state: all four icons cleared, both slots emptied
        /// and the cost set to "0".
        /// </summary>
        private void ClearData()
        {
            leftIcon.ClearIcon();
            rightIcon.ClearIcon();
            curIcon.ClearIcon();
            nextIcon.ClearIcon();

            materialLeft = null;
            materialRight = null;

            leftMatSprOb.SetActive(true);
            rightMatSprOb.SetActive(true);
            costLabel.text = "0";
        }

        /// <summary>
        /// The advanced talisman replaces its cached entry, but only if that entry already exists.
        /// Each consumed material id is removed from the cache, the list is rebuilt, and the slot
        /// icons go back to placeholders.
        /// </summary>
        protected override void OnAdvanceCallback(TalismanData talisman, List<long> talismanIds)
        {
            TalismanManager.Instance.UpdateTalismanInfo(talisman);
            foreach (var id in talismanIds)
            {
                TalismanManager.Instance.RemoveTalismanInfo(id);
            }
            InitTalismanDataList(true);
            leftIcon.ClearIcon();
            rightIcon.ClearIcon();
            leftMatSprOb.SetActive(true);
            rightMatSprOb.SetActive(true);
        }
    }
}
