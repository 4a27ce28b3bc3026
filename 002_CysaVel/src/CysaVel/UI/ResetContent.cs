/*
 * Drives the attribute re-roll panel for one talisman. It shows the current attributes beside the
 * pending re-rolled ones, the coin and material cost, and buttons for a single re-roll, an
 * automatic repeated re-roll and saving the result. Each server reply with error code 0 refetches
 * the talisman from TalismanManager and calls Refresh, which rebuilds every label, grid and button
 * through Init while keeping the auto-use toggle. Automatic re-rolling runs on a repeating timer
 * whose id is kept in timerId, where -1 means no timer. RemoveTimer is the one place that stops it
 * and restores the auto and stop buttons.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class ResetContent : TalismanScrollView
    {
        public UILabel m_oldAttLb;//原始属性
        public UILabel m_newAttLb;//新属性
        //属性grid
        public UIGrid m_oldAttGrid;
        public UIGrid m_newAttGrid;

        public UILabel m_fightPower;
        public UILabel m_newFightPower;

        public UILabel m_buildScore;
        public UILabel m_saveLb;
        public UIButton m_saveObj;
        public UILabel m_buildLb;
        public UIButton m_buildObj;
        public UILabel m_autoBuildLb;
        public UIButton m_autoBuildObj;
        public UILabel m_stopAutoResetLb;
        public UIButton m_stopAutoResetObj;

        public UILabel m_moneyLb;
        public UIWidget m_goodIcon;
        public UILabel m_goodsName;
        public UILabel m_goodNum;
        public UILabel m_noGoodsLb;
        public UILabel materialPriceLabel;
        private GoodsIcon m_costIcon;

        public UIToggle m_autoMoney;//是否自动使用钻石
        public GameObject m_leftBtnObj;
        public GameObject m_rightBtnObj;

        //详情
        public UILabel m_detailLb;
        public UILabel m_extraLb;//额外属性洗练

        public UILabel m_noResetAtt;//未洗练过
        //显示对象
        public GameObject m_detailObj;
        public GameObject m_oldInfo;
        public GameObject m_newInfo;
        public GameObject m_arrow;
        public GameObject m_coinCost;

        public GameObject m_haveObj;
        public GameObject m_noObj;
        /// <summary>
        /// Id of the repeating auto re-roll timer from TimerFactory, or -1 while none runs.
        /// </summary>
        private int timerId = -1;

        TalismanData m_data;

        /// <summary>
        /// Holds the toggle value across Refresh, since Init resets the toggle to false.
        /// </summary>
        bool m_isAutoRuby = false;
        /// <summary>
        /// Attribute ids picked on the target page; they are sent with every automatic re-roll
        /// request and handed back to the confirm page.
        /// </summary>
        private List<int> m_userChoiceAttId;

        public ResetContent()
        {

        }

        public override void Show()
        {
            // The base class supplies the talisman list; the chosen entry arrives through
            // SetTalismanData and then InitData.
            InitTalismanDataList(false);
        }


        /// <summary>
        /// Stops the auto re-roll timer and empties both attribute grids, so a hidden panel neither
        /// sends requests nor keeps stale cells.
        /// </summary>
        void OnDisable()
        {
            RemoveTimer();
            if (m_oldAttGrid != null)
                UITools.CleanParentChlid(m_oldAttGrid.gameObject);
            if (m_newAttGrid != null)
                UITools.CleanParentChlid(m_newAttGrid.gameObject);
        }
        /// <summary>
        /// A null talisman shows the empty-state object. Otherwise the id is stored as the
        /// manager's last choice and the whole panel is rebuilt.
        /// </summary>
        public void InitData(TalismanData data)
        {
            m_data = data;
            if (m_data != null)
            {
                TalismanManager.Instance.LastChoseTalismanId = data.talismanId;
                Init(m_data.talismanId);
                m_noObj.SetActive(false);
                m_haveObj.SetActive(true);
            }
            else
            {
                m_noObj.SetActive(true);
                m_haveObj.SetActive(false);
            }
        }
        /// <summary>
        /// Reloads the talisman by id, so the view reflects the manager's copy rather than the
        /// passed object. The order matters: InitText writes m_buildLb first, and InitBtnShow,
        /// called after it, overwrites that label and places the buttons. Under the _HG language
        /// type the auto re-roll button and the detail object are hidden after the earlier steps
        /// have shown them.
        /// </summary>
        public void Init(long talisId)
        {
            m_data = TalismanManager.Instance.GetTalismanInfo(talisId);
            m_autoMoney.value = false;
            InitText();
            InitOldAttGrid();
            InitNewAttGrid();
            InitBtnShow();
            InitCostCoin();
            InitCostGoods();
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
            {
                m_autoBuildObj.gameObject.SetActive(false);
                m_detailObj.gameObject.SetActive(false);
            }
        }


        protected override void SetTalismanData(TalismanData data)
        {
            InitData(data);
        }
        public void InitText()
        {
            m_oldAttLb.text = GetLanguage("oldAtt");
            m_newAttLb.text = GetLanguage("newAtt");
            m_stopAutoResetLb.text = LanguageManager.Instance.GetText("Talisman", "stopReset");
            // Both power labels wrap the number in an orange colour tag. The new value is cleared
            // below when no pending result exists.
            m_fightPower.text = string.Format(GetLanguage("atrrGrade"), "[ff8a00]" + m_data.oldResetPower + "[-]");
            m_newFightPower.text = string.Format(GetLanguage("atrrGrade"), "[ff8a00]" + m_data.newResetPower + "[-]");

            m_saveLb.text = GetLanguage("saveBtnLabel");
            m_autoBuildLb.text = GetLanguage("autoXiLian");
            if (m_data.IsHaveNewXiLianAtt())
            {
                m_buildLb.text = GetLanguage("autoXiLian");
                m_newFightPower.text = string.Format(GetLanguage("atrrGrade"), "[ff8a00]" + m_data.newResetPower + "[-]");
                //更换额外属性
                m_detailObj.SetActive(true);
                // Example: 3 pending random and 2 pending fixed attributes against 2 current
                // random ones give allCount 5 and the increase text. Equal random counts hide the
                // detail object instead.
                int allCount = m_data.toResetRandomAttrList.Count + m_data.toResetFixedAttrList.Count;
                int newCount = m_data.toResetRandomAttrList.Count;
                int oldCount = m_data.randomAttrList.Count;
                if (newCount > oldCount)
                {
                    m_extraLb.text = string.Format(GetLanguage("extraAttNumAndChange"), allCount) + GetLanguage("increase");
                }
                else if (newCount < oldCount)
                {
                    m_extraLb.text = string.Format(GetLanguage("extraAttNumAndChange"), allCount) + GetLanguage("decrease");
                }
                else
                {
                    m_extraLb.text = string.Empty;
                    m_detailObj.SetActive(false);
                }
            }
            else
            {
                m_buildLb.text = GetLanguage("continueXiLian");
                m_newFightPower.text = string.Empty;
                m_detailObj.SetActive(false);
                m_extraLb.text = string.Empty;

            }
            m_detailLb.text = GetLanguage("detail");
        }

        /// <summary>
        /// Fixed attributes are added before random ones, so the grid lists them first; Reposition
        /// then lays out the new children.
        /// </summary>
        public void InitOldAttGrid()
        {
            // Under the _VN language type rows are 40 tall.
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN))
            {
                m_oldAttGrid.cellHeight = 40f;
            }
            UITools.CleanParentChlid(m_oldAttGrid.gameObject);
            for (int i = 0; i < m_data.fixedAttrList.Count; i++)
            {
                GameObject gObj = UITools.CreatObj("UI/Pages/Talisman/TalisAtrCell");
                if (gObj != null)
                {
                    TalisAtrCell cell = gObj.GetComponent<TalisAtrCell>();
                    if (cell != null)
                    {
                        cell.Init(m_data.fixedAttrList[i], true);
                    }

                    gObj.gameObject.SetActive(true);
                }
                UITools.AddChild(gObj, m_oldAttGrid.gameObject);
            }
            for (int i = 0; i < m_data.randomAttrList.Count; i++)
            {
                GameObject gObj = UITools.CreatObj("UI/Pages/Talisman/TalisAtrCell");
                if (gObj != null)
                {
                    TalisAtrCell cell = gObj.GetComponent<TalisAtrCell>();
                    if (cell != null)
                    {
                        cell.Init(m_data.randomAttrList[i], true);
                    }
                }
                gObj.gameObject.SetActive(true);
                UITools.AddChild(gObj, m_oldAttGrid.gameObject);
            }
            m_oldAttGrid.enabled = true;
            m_oldAttGrid.Reposition();
        }

        /// <summary>
        /// Same layout as InitOldAttGrid, but filled from the pending lists toResetFixedAttrList
        /// and toResetRandomAttrList; if both are empty the grid stays blank.
        /// </summary>
        public void InitNewAttGrid()
        {
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN))
            {
                m_newAttGrid.cellHeight = 40f;
            }
            UITools.CleanParentChlid(m_newAttGrid.gameObject);
            for (int i = 0; i < m_data.toResetFixedAttrList.Count; i++)
            {
                //生成定属性
                GameObject gObj = UITools.CreatObj("UI/Pages/Talisman/TalisAtrCell");
                if (gObj != null)
                {
                    TalisAtrCell cell = gObj.GetComponent<TalisAtrCell>();
                    if (cell != null)
                    {
                        cell.Init(m_data.toResetFixedAttrList[i],true);
                    }
                }

                gObj.gameObject.SetActive(true);
                UITools.AddChild(gObj, m_newAttGrid.gameObject);
            }
            for (int i = 0; i < m_data.toResetRandomAttrList.Count; i++)
            {
                //生产随机属性
                GameObject gObj = UITools.CreatObj("UI/Pages/Talisman/TalisAtrCell");
                if (gObj != null)
                {
                    TalisAtrCell cell = gObj.GetComponent<TalisAtrCell>();
                    if (cell != null)
                    {
                        cell.Init(m_data.toResetRandomAttrList[i],true);
                    }
                }
                gObj.gameObject.SetActive(true);
                UITools.AddChild(gObj, m_newAttGrid.gameObject);
            }
            m_newAttGrid.enabled = true;
            m_newAttGrid.Reposition();
        }

        /// <summary>
        /// Save is shown only while a pending re-roll result exists. In that case the auto re-roll
        /// and stop buttons move to m_rightBtnObj's position, and the single re-roll button and its
        /// coin cost shift to fixed coordinates. Otherwise the hint text invites a first re-roll
        /// and the buttons take a different fixed layout.
        /// </summary>
        public void InitBtnShow()
        {
            m_saveObj.gameObject.SetActive(m_data.IsHaveNewXiLianAtt());
            m_buildObj.gameObject.SetActive(true);
            m_autoBuildObj.gameObject.SetActive(true);
            m_stopAutoResetObj.gameObject.SetActive(false);

            if (m_data.IsHaveNewXiLianAtt())
            {
                m_noResetAtt.text = string.Empty;
                m_autoBuildObj.gameObject.transform.localPosition = m_rightBtnObj.gameObject.transform.localPosition;
                m_stopAutoResetObj.transform.localPosition = m_rightBtnObj.gameObject.transform.localPosition;
                m_buildLb.text = LanguageManager.Instance.GetText("Talisman", "continueXiLian");
                m_buildLb.text = GetLanguage("continueXiLian");
                m_buildObj.gameObject.transform.localPosition = new Vector3(280f, -256.7f, 0f);
                m_coinCost.gameObject.transform.localPosition = new Vector3(236f, -213.5f, 0f);
            }
            else
            {
                m_noResetAtt.text = LanguageManager.Instance.GetText("Talisman", "clickResetAtt");
                m_noResetAtt.text = GetLanguage("clickResetAtt");
                m_autoBuildObj.gameObject.transform.localPosition = new Vector3(180, -256.7f, 0f);
                m_buildLb.text = GetLanguage("xiLian");
                m_buildObj.gameObject.transform.localPosition = new Vector3(335f, -256.7f, 0f);
                m_coinCost.gameObject.transform.localPosition = new Vector3(283.5f, -213.5f, 0f);
            }
        }

        /// <summary>
        /// The owned count is compared with the required count: owning 3 of 5 renders
        /// "[ff0000]3[-]/5" in red, while owning 5 or more renders plain text. Nothing changes when
        /// the talisman has no reset material.
        /// </summary>
        public void InitCostGoods()
        {
            m_noGoodsLb.text = GetLanguage("costDes");
            Item resetMaterialItem = m_data.resetMaterial;
            if (resetMaterialItem != null)
            {
                // Only the earlier icon goes: the labels below are children of m_goodIcon too.
                if (m_costIcon != null)
                {
                    Destroy(m_costIcon.gameObject);
                }
                GoodsIcon goodIcon = IconFact.CreateGoodsIcon(resetMaterialItem.ObjId,null);
                m_costIcon = goodIcon;
                UITools.AddChildAutoDepth(goodIcon.gameObject, m_goodIcon);
                int goodsNum = GoodsManager.Instance.GetGoodsNum(resetMaterialItem.ObjId);
                string goodsNumStr = goodsNum.ToString();
                if (goodsNum < resetMaterialItem.Num)
                {
                    goodsNumStr = "[ff0000]" + goodsNumStr + "[-]";
                }
                m_goodNum.text = goodsNumStr + "/" + resetMaterialItem.Num;
                m_goodsName.text = DictDataManager.Instance.dictGoods.GetModel(resetMaterialItem.ObjId).goodsName;
                materialPriceLabel.text = string.Format(GetLanguage("costPrice"), TalismanManager.Instance.GetMaterialPrice(resetMaterialItem.ObjId));
            }
        }

        public void InitCostCoin()
        {
            // Without a coin cost the money label keeps its previous text.
            Item resetCoin = m_data.resetCost;
            if (resetCoin != null)
            {
                m_moneyLb.text = resetCoin.Num.ToString();
            }

        }

        /// <summary>
        /// Init forces the auto-use toggle to false, so its value is saved before the rebuild and
        /// put back after it.
        /// </summary>
        public void Refresh()
        {
            m_isAutoRuby = m_autoMoney.value;
            Init(m_data.talismanId);
            m_autoMoney.value = m_isAutoRuby;
        }

        /// <summary>
        /// Sends one re-roll with the current toggle as the ruby flag; the reply goes to
        /// OnResetCallBack.
        /// </summary>
        private void RequestReset()
        {
            if (m_data != null)
            {
                TalismanManager.Instance.ResetTalismanAtt(m_data.talismanId, GetIsUseRuby(), OnResetCallBack, null);
            }
        }
        /// <summary>
        /// Refetches the talisman and stops any auto re-roll first. When isNB[2] is set, a
        /// confirmation box appears and the request is sent only if the player accepts.
        /// </summary>
        public void OnClickBuild()
        {
            m_data = TalismanManager.Instance.GetTalismanInfo(m_data.talismanId);
            RemoveTimer();
            if (m_data.isNB[2])
            {
                BoxManager.intance.CreateTextTipWithTitle(GetLanguage("continueSp"), GetLanguage("cancel"), GetLanguage("resetTitle"), GetLanguage("getTargetResetAtt"), delegate(bool result)
                {
                    if (result)
                    {
                        RequestReset();
                    }
                }, false);
            }
            else
            {
                RequestReset();
            }
        }
        /// <summary>
        /// All three base-class result hooks share UpdateTalisman.
        /// </summary>
        protected override void OnResetCallback(TalismanData talisman)
        {
            UpdateTalisman(talisman);
        }
        protected override void OnAutoResetCallback(TalismanData talisman)
        {
            UpdateTalisman(talisman);
        }
        protected override void OnSaveResetCallback(TalismanData talisman)
        {
            UpdateTalisman(talisman);
        }
        /// <summary>
        /// Pushes the new data to the base class's current selection, the manager's cache, this
        /// panel and, if present, the matching entry in modelDataDict. This keeps the list and the
        /// detail view in step.
        /// </summary>
        private void UpdateTalisman(TalismanData talisman)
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
        /// Only error code 0 refreshes; any other code leaves the panel as it was.
        /// </summary>
        public void OnResetCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                m_data = TalismanManager.Instance.GetTalismanInfo(m_data.talismanId);
                Refresh();
            }
        }

        /// <summary>
        /// Opens the target attribute page. When the player confirms there, its MyAutoResetAttList
        /// callback hands the chosen ids to OnClickBeginReset, which starts the timer.
        /// </summary>
        private void AutoReset()
        {
            if (m_data != null)
            {
                UIPage page = UITalismanResetTargetAttPage.OpenPage(m_data.talismanId, GetIsUseRuby());
                if (page != null)
                {
                    UITalismanResetTargetAttPage resetPage = page as UITalismanResetTargetAttPage;
                    if (resetPage != null)
                    {
                        resetPage.MyAutoResetAttList = OnClickBeginReset;
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same isNB[2] confirmation as OnClickBuild, but leads to AutoReset.
        /// </summary>
        public void OnClickAutoBuild()
        {
            m_data = TalismanManager.Instance.GetTalismanInfo(m_data.talismanId);
            if (m_data.isNB[2])
            {
                BoxManager.intance.CreateTextTipWithTitle(GetLanguage("continueSp"), GetLanguage("cancel"), GetLanguage("resetTitle"), GetLanguage("getTargetResetAtt"), delegate(bool result)
                {
                    if (result)
                    {
                        AutoReset();
                    }
                }, false);
            }
            else
            {
                AutoReset();
            }

        }

        public void OnStopAutoReset()
        {
            RemoveTimer();
        }

        /// <summary>
        /// The timer is stopped before saving so no further automatic request is sent while the
        /// save is pending.
        /// </summary>
        public void OnClickSave()
        {
            RemoveTimer();
            TalismanManager.Instance.SaveTalismanResetAtt(m_data.talismanId, OnSaveTalismanAttCallBack, null);
        }

        public void OnSaveTalismanAttCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                m_data = TalismanManager.Instance.GetTalismanInfo(m_data.talismanId);
                Refresh();
            }
        }

        /// <summary>
        /// extraCount is the change in random attribute count. For 2 pending against 4 current it
        /// is -2; with lastTimeResetAttChange 0.05, changePer becomes 2 * 0.05 * 100 = 10, and the
        /// page opens with the decrease flag true.
        /// </summary>
        public void OnClickDetailBtn()
        {
            int extraCount = m_data.toResetRandomAttrList.Count - m_data.randomAttrList.Count;
            float changePer = Mathf.Abs(extraCount) * m_data.lastTimeResetAttChange * 100;
            UITalismanResetBaseAttPage.OpenPage(m_data.basicAttrList, changePer, extraCount < 0);
        }

        /// <summary>
        /// Flips the auto-use toggle that GetIsUseRuby reads.
        /// </summary>
        public void OnClickToChangeToggle()
        {
            bool value = m_autoMoney.value;
            m_autoMoney.value = !value;
        }

        public void OnClickBeginReset(List<int> atts)
        {
            m_userChoiceAttId = atts;
            TimerToBeginReset();

        }

        /// <summary>
        /// Called at once and on each timer tick, it sends one automatic re-roll with the saved
        /// ids. With no talisman it stops the timer instead. The string parameter lets it serve as
        /// the timer callback.
        /// </summary>
        public void BeginReset(string a = "")
        {
            if (m_data != null)
            {
                TalismanManager.Instance.AutoResetTalismanAtt(m_data.talismanId, GetIsUseRuby(), m_userChoiceAttId, OnBeginResetCallBack, null);
            }
            else
            {
                RemoveTimer();
            }
        }

        /// <summary>
        /// customData carries a bool from the manager. True stops the timer, restores the auto
        /// button and opens the confirm page, which can restart the cycle with the same ids through
        /// OnClickBeginReset. False keeps the timer running and shows the stop button. A failed
        /// reply stops the timer and logs an error.
        /// </summary>
        public void OnBeginResetCallBack(int errorCode, object customData, object extraData)
        {
            if (errorCode == 0)
            {
                bool hasEnougth = (bool)customData;
                Refresh();
                if (hasEnougth)
                {
                    RemoveTimer();
                    m_autoBuildObj.gameObject.SetActive(true);
                    m_stopAutoResetObj.gameObject.SetActive(false);
                    UITalismanConfirmPage.OpenPage(OnClickBeginReset, m_userChoiceAttId);
                }
                else
                {
                    m_autoBuildObj.gameObject.SetActive(false);
                    m_stopAutoResetObj.gameObject.SetActive(true);
                }
            }
            else
            {
                m_autoBuildObj.gameObject.SetActive(true);
                m_stopAutoResetObj.gameObject.SetActive(false);
                RemoveTimer();
                LogFact.Inst().LogError("AutoReset server is failed");
            }
        }

        /// <summary>
        /// RemoveTimer always leaves timerId at -1, so the branch runs: one request is sent at
        /// once, then the timer repeats BeginReset with an interval of 1500.
        /// </summary>
        public void TimerToBeginReset()
        {
            RemoveTimer();
            if (timerId == -1)
            {
                BeginReset();
                timerId = TimerFactory.GetInstance().CreateAndStart(1500, BeginReset, true, false, true);
            }

        }

        /// <summary>
        /// Does nothing when no timer runs. Otherwise it removes the timer and swaps the stop
        /// button back to the auto button.
        /// </summary>
        public void RemoveTimer()
        {
            if (timerId != -1)
            {
                TimerFactory.GetInstance().Remove(timerId);
                timerId = -1;
                m_stopAutoResetObj.gameObject.SetActive(false);
                m_autoBuildObj.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Ensures the repeating timer does not call into a destroyed component.
        /// </summary>
        void OnDestroy()
        {
            RemoveTimer();
        }

        /// <summary>
        /// The toggle is the single source of the ruby flag in every reset request.
        /// </summary>
        public bool GetIsUseRuby()
        {
            return m_autoMoney.value;
        }
    }
}
