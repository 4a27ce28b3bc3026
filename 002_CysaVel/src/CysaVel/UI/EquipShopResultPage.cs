/*
 * Shows the rewards of a draw and lets the player draw again. Init stores the draw type, data and
 * results, sets the title and button texts, and enters PLAY_ANI, where each reward cell is created
 * hidden and one TimerFactory timer per cell reveals it and tweens it to its slot, 500 ms apart; a
 * last timer moves the page to END_ANI. For a ten-draw, tapping the back mask enters JUMP_ANI,
 * which cancels pending timers and places the remaining rewards at once. Every timer id is kept so
 * state changes and Close can cancel them, and Close also shows the draw buttons on the shop tab
 * again.
 */
using System.Collections.Generic;
using UnityEngine;
using Battle;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class EquipShopResultPage : UIPage
    {
        public UILabel m_lotteryBtnLab;
        public UILabel m_confirmBtnLab;

        //title
        public UILabel m_titleLab;
        public UILabel m_freeOnceLotteryLab;
        public EquipShopMoneyInfo m_onceLotteryMoneyObj;
        public GameObject m_lotteryBtnObj;
        public GameObject m_resultItemList;
        /// <summary>
        /// Slot objects whose local positions are the final spots for the reward at the same index;
        /// a ten-draw needs at least ten.
        /// </summary>
        public List<GameObject> m_targetPositionList = new List<GameObject>();

        private EquipLotteryType m_lotteryType;
        private EquipLotteryData m_equipShopData;

        /// <summary>
        /// Changed only through SwitchState, which skips a switch to the current state.
        /// </summary>
        private ResultState m_resultState;
        /// <summary>
        /// Index of the latest cell revealed by a timer; JUMP_ANI creates only the cells after it.
        /// </summary>
        private int m_index;
        /// <summary>
        /// Ids of every timer started for the current animation, including ones that already fired.
        /// </summary>
        private List<int> m_timeIdList;
        /// <summary>
        /// Cells created for PLAY_ANI, by result index, so a timer callback can find its cell.
        /// </summary>
        private List<GameObject> m_gameObjList;
        private List<SingleObject> m_singleObjectList;

        public enum ResultState
        {
            NONE = 0,
            PLAY_ANI,
            JUMP_ANI,
            END_ANI
        }

        protected override void DoOpen()
        {
            base.DoOpen();

            // The back button runs Close, so its cleanup also runs on back.
            m_backBtnCallback = Close;
        }

        public void Init(EquipLotteryType lotteryType, EquipLotteryData equipShopData, List<SingleObject> singleObjectList)
        {
            m_lotteryType = lotteryType;
            // The lists are created anew on every Init, so nothing from an earlier result carries
            // over.
            m_index = 0;
            m_timeIdList = new List<int>();
            m_gameObjList = new List<GameObject>();
            m_singleObjectList = singleObjectList;
            m_equipShopData = equipShopData;

            SetTitleLab(lotteryType);
            SetEquipShopResultInfo();
            SwitchState(ResultState.PLAY_ANI);
        }

        void Update()
        {
            // Refreshes the cost display every frame once data exists, so the redraw button
            // follows changes in GetOnceLotteryType.
            if (m_equipShopData != null)
            {
                SetLotteryInfo();
            }
        }

        //状态切换
        private void SwitchState(ResultState state)
        {
            // An equal state returns without re-running its setup, so cells and timers are not
            // built twice.
            if (m_resultState == state)
                return;

            m_resultState = state;

            switch (m_resultState)
            {
                case ResultState.NONE:
                    break;
                case ResultState.PLAY_ANI:
                    SetLotteryBtnActive(false);
                    // Hides the redraw button, drops old cell references and cancels old timers
                    // before building the new cells.
                    m_gameObjList.Clear();
                    ClearTimerList();
                    SetRewardItemGrid(m_singleObjectList, true);
                    break;
                case ResultState.JUMP_ANI:
                    // Cancels pending reveals and places the cells not yet revealed directly;
                    // END_ANI below only shows the button and clears the finished timers.
                    SetLotteryBtnActive(true);
                    ClearTimerList();
                    SetRewardItemGrid(m_singleObjectList, false);
                    break;
                case ResultState.END_ANI:
                    SetLotteryBtnActive(true);
                    ClearTimerList();
                    break;
            }
        }

        private void SetLotteryBtnActive(bool isActive)
        {
            if (m_lotteryBtnObj != null)
            {
                m_lotteryBtnObj.SetActive(isActive);
            }
        }

        //设置抽奖信息
        private void SetLotteryInfo()
        {
            // Both cost displays start hidden and the same rules as the shop tab pick which one
            // shows, except that a ten-draw shows m_tenNeedNum and the default single-draw case
            // shows the widget with its existing contents.
            m_onceLotteryMoneyObj.gameObject.SetActive(false);
            m_freeOnceLotteryLab.enabled = false;

            switch (m_lotteryType)
            {
                case EquipLotteryType.ONCE:
                    OnceLotteryType onceLotteryType = m_equipShopData.GetOnceLotteryType();
                    switch (onceLotteryType)
                    {
                        case OnceLotteryType.FREE:
                            m_freeOnceLotteryLab.enabled = true;
                            m_freeOnceLotteryLab.text = LanguageManager.Instance.GetText("equipShop", "free");
                            break;
                        case OnceLotteryType.GLOD:
                            m_onceLotteryMoneyObj.gameObject.SetActive(true);
                            m_onceLotteryMoneyObj.SetMoneyInfo(EquipShopMoneyInfo.Type.GOLD, m_equipShopData.m_noceNeedNum.ToString());
                            break;
                        case OnceLotteryType.EQUIP_FRAGMENT:
                            m_onceLotteryMoneyObj.gameObject.SetActive(true);
                            m_onceLotteryMoneyObj.SetMoneyInfo(EquipShopMoneyInfo.Type.EQUIP_FRAGMENT, "1");
                            break;
                        default:
                            m_onceLotteryMoneyObj.gameObject.SetActive(true);
                            break;
                    }
                    break;
                case EquipLotteryType.TEN:
                    m_onceLotteryMoneyObj.gameObject.SetActive(true);
                    m_onceLotteryMoneyObj.SetMoneyInfo(EquipShopMoneyInfo.Type.GOLD, m_equipShopData.m_tenNeedNum.ToString());
                    break;
            }

        }

        //设置layout
        private void SetEquipShopResultInfo()
        {
            switch (m_lotteryType)
            {
                case EquipLotteryType.ONCE:
                    m_lotteryBtnLab.text = LanguageManager.Instance.GetText("equipShop", "kaiqiyici");
                    m_confirmBtnLab.text = LanguageManager.Instance.GetText("equipShop", "confirm");
                    break;
                case EquipLotteryType.TEN:
                    m_lotteryBtnLab.text = LanguageManager.Instance.GetText("equipShop", "kaiqishici");
                    m_confirmBtnLab.text = LanguageManager.Instance.GetText("equipShop", "confirm");
                    break;
            }
        }

        //set title count
        private void SetTitleLab(EquipLotteryType lotteryType)
        {
            // The count comes from m_lotteryType: 1 for ONCE, 10 for TEN, 1 for any other type; it
            // fills the lotteryResult template.
            int count = 1;
            switch (m_lotteryType)
            {
                case EquipLotteryType.ONCE:
                    count = 1;
                    break;
                case EquipLotteryType.TEN:
                    count = 10;
                    break;
            }

            m_titleLab.text = string.Format(LanguageManager.Instance.GetText("equipShop", "lotteryResult"), count);
        }

        private void SetRewardItemGrid(List<SingleObject> singleObjectList, bool isAni)
        {
            if (isAni)
            {
                // Clears cells from the previous draw before building the new ones.
                UITools.CleanParentChlid(m_resultItemList);
                for (int i = 0; i < singleObjectList.Count; i++)
                {
                    //创建道具Icon
                    UILotteryGetCell uiLotteryGetCell = UITools.CreatObj("UI/Pages/Lottery/UILotteryGetCell").GetComponent<UILotteryGetCell>();
                    Reward reward = new Reward(singleObjectList[i]);
                    uiLotteryGetCell.Init(reward, false);
                    UITools.AddChildSafe(uiLotteryGetCell.gameObject, m_resultItemList);
                    // Each cell starts hidden at the center of the list; its timer shows it and
                    // tweens it out.
                    uiLotteryGetCell.gameObject.SetActive(false);
                    m_gameObjList.Add(uiLotteryGetCell.gameObject);

                    //ani
                    int timeId = TimerFactory.GetInstance().CreateAndStart(500 * i, SetRewardItemAni, false, true, true);
                    // The data is "id:index", which SetRewardItemAni splits to learn which cell to
                    // show and which timer to remove.
                    TimerFactory.GetInstance().SetUserData(timeId, timeId + ":" + i);
                    m_timeIdList.Add(timeId);
                }

                // Fires 100 ms after the last step of the stagger: for ten results 500*10+100 =
                // 5100 ms, when ShowLotteryBtn moves to END_ANI.
                int timeId2 = TimerFactory.GetInstance().CreateAndStart(500 * singleObjectList.Count + 100, ShowLotteryBtn, false, true, true);
                TimerFactory.GetInstance().SetUserData(timeId2, timeId2.ToString());
                m_timeIdList.Add(timeId2);
            }
            else
            {
                SetLotteryBtnActive(true);
                // Starts after the last revealed index: if cell 3 of 10 was the latest shown,
                // cells 4 to 9 are created at their slots with no tween, and the hidden PLAY_ANI
                // cells for those indices stay inactive. After END_ANI, m_index is 9 and the loop
                // creates nothing.
                for (int i = m_index + 1; i < singleObjectList.Count; i++)
                {
                    UILotteryGetCell uiLotteryGetCell = UITools.CreatObj("UI/Pages/Lottery/UILotteryGetCell").GetComponent<UILotteryGetCell>();
                    Reward reward = new Reward(singleObjectList[i]);
                    uiLotteryGetCell.Init(reward, false);
                    UITools.AddChildSafe(uiLotteryGetCell.gameObject, m_resultItemList);
                    uiLotteryGetCell.gameObject.transform.localPosition = new Vector3(m_targetPositionList[i].transform.localPosition.x, m_targetPositionList[i].transform.localPosition.y, 0);
                }
            }
        }

        private void ClearTimerList()
        {
            // Null until Init sets it.
            if (m_timeIdList != null)
            {
                foreach (int timeId in m_timeIdList)
                {
                    TimerFactory.GetInstance().Remove(timeId);
                }
                m_timeIdList.Clear();
            }
        }

        //道具ani
        private void SetRewardItemAni(string str)
        {
            // Data without a colon is ignored.
            string[] timeIdAndIndex = str.Split(':');
            if (timeIdAndIndex.LongLength < 2)
            {
                return;
            }

            // m_index is updated before the checks, so it moves forward even when the cell or slot
            // is missing and that cell stays hidden.
            m_index = int.Parse(timeIdAndIndex[1]);
            GameObject cellObj = null;
            if (m_gameObjList.Count > m_index)
            {
                cellObj = m_gameObjList[m_index];
            }
            if (cellObj == null)
            {
                return;
            }

            GameObject targetObj = null;
            if (m_targetPositionList.Count > m_index)
            {
                targetObj = m_targetPositionList[m_index];
            }
            if (targetObj == null)
            {
                return;
            }

            cellObj.SetActive(true);
            // Removes this cell's own timer from the factory once it has fired; its id stays in
            // m_timeIdList until ClearTimerList.
            TimerFactory.GetInstance().Remove(int.Parse(timeIdAndIndex[0]));
            TweenPosition tp = cellObj.GetComponent<TweenPosition>();
            if (tp == null)
            {
                tp = cellObj.AddComponent<TweenPosition>();
            }

            // A cell's existing tween is reused and restarted from its beginning.
            tp.ResetToBeginning();
            tp.duration = 0.3f;
            Vector3 targetVector = Vector3.zero;
            // Only a ten-draw moves to its slot; a single result tweens from zero to zero and
            // stays at the center.
            if (m_lotteryType == EquipLotteryType.TEN)
            {
                Vector3 targetVec = targetObj.transform.localPosition;
                targetVector = new Vector3(targetVec.x, targetObj.transform.localPosition.y, 0);
            }
            tp.from = Vector3.zero;
            tp.to = targetVector;
            tp.Play(true);
        }

        private void ShowLotteryBtn(string str)
        {
            SwitchState(ResultState.END_ANI);
        }

        /// <summary>
        /// Repeats this result's kind of draw right away, with no box effect and no click guard.
        /// Cost checks match the shop tab: GLOD and TEN compare against the Ruby balance and stop
        /// with a notice when short.
        /// </summary>
        public void OnLotteryClickBtn()
        {
            switch (m_lotteryType)
            {
                case EquipLotteryType.ONCE:
                    OnceLotteryType onceLotteryType = m_equipShopData.GetOnceLotteryType();
                    switch (onceLotteryType)
                    {
                        case OnceLotteryType.FREE:
                            // Single draws share the ten-draw callback, which branches on
                            // m_lotteryType to unpack the reply.
                            ShopManager.Instance.RequestEquipOnceLottery(CSShopChouKaOneTime.ShopChouKaType.FREE, RequestEquipShopTenLotteryCallBack);
                            break;
                        case OnceLotteryType.GLOD:
                            if (m_equipShopData.m_noceNeedNum > UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby))
                            {
                                AttentionManager.AttentionNotEnough(EconomyEnum.Ruby);
                                return;
                            }
                            ShopManager.Instance.RequestEquipOnceLottery(CSShopChouKaOneTime.ShopChouKaType.RUBY, RequestEquipShopTenLotteryCallBack);
                            break;
                        case OnceLotteryType.EQUIP_FRAGMENT:
                            ShopManager.Instance.RequestEquipOnceLottery(CSShopChouKaOneTime.ShopChouKaType.EQUIPFRAGMENT, RequestEquipShopTenLotteryCallBack);
                            break;
                    }
                    break;
                case EquipLotteryType.TEN:
                    if (m_equipShopData.m_tenNeedNum > UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby))
                    {
                        AttentionManager.AttentionNotEnough(EconomyEnum.Ruby);
                        return;
                    }
                    ShopManager.Instance.RequestEquipTenLottery(RequestEquipShopTenLotteryCallBack);
                    break;
            }
        }

        private void RequestEquipShopTenLotteryCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // Reloads the shop tab's balances and draw data; a failed reply changes nothing on
                // this page.
                RefreshShopInfo();

                List<SingleObject> singleObjectList = new List<SingleObject>();
                switch (m_lotteryType)
                {
                    case EquipLotteryType.ONCE:
                        SingleObject singleObject = new SingleObject();
                        singleObject = extraObj as SingleObject;
                        singleObjectList.Add(singleObject);
                        break;
                    case EquipLotteryType.TEN:
                        singleObjectList = extraObj as List<SingleObject>;
                        break;
                }

                SetTitleLab(m_lotteryType);
                m_singleObjectList = singleObjectList;
                // m_index is not reset here; the first reveal timer sets it back to 0.
                SwitchState(ResultState.PLAY_ANI);
            }
        }

        private void RefreshShopInfo()
        {
            // The shop tab is refreshed only if GetPage returns a UIShopPage.
            UIShopPage uiShopPage = UIPageManager.Instance.GetPage("Shop/UIShopPage") as UIShopPage;
            if (uiShopPage != null)
            {
                uiShopPage.m_equipShopObj.RefreshInfo();
            }
        }

        public override void Close()
        {
            base.Close();

            UIShopPage uiShopPage = UIPageManager.Instance.GetPage("Shop/UIShopPage") as UIShopPage;
            if (uiShopPage != null)
            {
                uiShopPage.m_equipShopObj.SetLotteryBtnObjShow(true);
            }

            // Cancels pending reveals so no timer callback runs after the page closes.
            ClearTimerList();
        }

        public void OnClickBackMask()
        {
            // Single results cannot be skipped; for a ten-draw a tap jumps to the final layout.
            switch (m_lotteryType)
            {
                case EquipLotteryType.ONCE:
                    break;
                case EquipLotteryType.TEN:
                    SwitchState(ResultState.JUMP_ANI);
                    break;
            }
        }
    }
}
