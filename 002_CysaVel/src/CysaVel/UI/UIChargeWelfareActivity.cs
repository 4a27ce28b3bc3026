/*
 * Drives a two-sided charge-welfare panel: the left side is month1 and the right side is month2.
 * Each side is in a buy, claim or already-claimed state. Init fills the fixed texts, registers for
 * payment success and then uses cached ActivityManager data or requests it. HandlerServerData
 * clears that cache, sets both states and shows either the remaining time with claimed/total
 * diamonds or the per-claim diamonds with a price, and then updates the red tip. A claim button
 * sends a claim for its month; on success it shows the rewards and reloads the data.
 */
using System.Collections.Generic;
using CysaVel.PB;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIChargeWelfareActivity : UIBaseActivity
    {
        public UILabel LbTopTitle;
        public UILabel LbBottomDesc;

        public UILabel LbLeftNoBuy1;
        public UILabel LbLeftNoBuy2;
        public UILabel LbLeftNoBuy3;
        public UILabel LbLeftYesBuy1;
        public UILabel LbLeftYesBuy2;
        public UILabel LbLeftBtn1;
        public UILabel LbLeftBtn2;
        public UILabel LbLeftBtn3;
        public UILabel LbRightNoBuy1;
        public UILabel LbRightNoBuy2;
        public UILabel LbRightNoBuy3;
        public UILabel LbRightYesBuy1;
        public UILabel LbRightYesBuy2;
        public UILabel LbRightBtn1;
        public UILabel LbRightBtn2;
        public UILabel LbRightBtn3;

        public GameObject ObjNoBuyLeft;
        public GameObject ObjYesBuyLeft;
        public UILabel LbDaysLeft;
        public UILabel LbRewardLeft;
        public UILabel LbNum1Left;
        public UILabel LbNum2Left;
        public UILabel LbNum3Left;
        public GameObject objBtnChargeLeft;
        public GameObject objBtnGetLeft;
        public GameObject objBtnReceivedLeft;

        public GameObject ObjNoBuyRight;
        public GameObject ObjYesBuyRight;
        public UILabel LbDaysRight;
        public UILabel LbRewardRight;
        public UILabel LbNum1Right;
        public UILabel LbNum2Right;
        public UILabel LbNum3Right;
        public GameObject objBtnChargeRight;
        public GameObject objBtnGetRight;
        public GameObject objBtnReceivedRight;

        /// <summary>
        /// Compared with month1Status and month2Status. SetStatusLeft and SetStatusRight treat any
        /// value other than CANCLAIM or CANNOTCLAIM, an empty string included, as the buy state.
        /// </summary>
        private  const string CANBUY = "canBuy";
        private const string CANCLAIM = "canClaim";
        private const string CANNOTCLAIM = "cannotClaim";
        /// <summary>
        /// Holds the last status applied to each side; the click handlers and HandlerServerData
        /// branch on it. Until data arrives both are empty, so neither click handler does anything.
        /// </summary>
        private string m_currStatusLeft = string.Empty;
        private string m_currStatusRight = string.Empty;
        /// <summary>
        /// A paymentRate below this threshold counts as unset and is replaced by 0.1.
        /// </summary>
        private const float PRECISION = 0.000001f;
        /// <summary>
        /// Fills the texts that never change; both sides use the same language keys.
        /// </summary>
        private void StaticUI()
        {
            LbTopTitle.text = LanguageManager.Instance.GetText("activity", "chargeWelfareTitle");
            LbBottomDesc.text = LanguageManager.Instance.GetText("activity", "chargeWelfareDesc");
            LbLeftNoBuy1.text = LanguageManager.Instance.GetText("activity", "chargeWelfareNoBuy1");
            LbLeftNoBuy2.text = LanguageManager.Instance.GetText("activity", "chargeWelfareNoBuy2");
            LbLeftNoBuy3.text = LanguageManager.Instance.GetText("activity", "chargeWelfareNoBuy3");
            LbLeftYesBuy1.text = LanguageManager.Instance.GetText("activity", "chargeWelfareYesBuy1");
            LbLeftYesBuy2.text = LanguageManager.Instance.GetText("activity", "chargeWelfareYesBuy2");
            LbLeftBtn1.text = LanguageManager.Instance.GetText("activity", "charge");
            LbLeftBtn2.text = LanguageManager.Instance.GetText("activity", "get");
            LbLeftBtn3.text = LanguageManager.Instance.GetText("activity", "hasReceived");

            LbRightNoBuy1.text = LanguageManager.Instance.GetText("activity", "chargeWelfareNoBuy1");
            LbRightNoBuy2.text = LanguageManager.Instance.GetText("activity", "chargeWelfareNoBuy2");
            LbRightNoBuy3.text = LanguageManager.Instance.GetText("activity", "chargeWelfareNoBuy3");
            LbRightYesBuy1.text = LanguageManager.Instance.GetText("activity", "chargeWelfareYesBuy1");
            LbRightYesBuy2.text = LanguageManager.Instance.GetText("activity", "chargeWelfareYesBuy2");
            LbRightBtn1.text = LanguageManager.Instance.GetText("activity", "charge");
            LbRightBtn2.text = LanguageManager.Instance.GetText("activity", "get");
            LbRightBtn3.text = LanguageManager.Instance.GetText("activity", "hasReceived");

        }

        /// <summary>
        /// Used only in the buy state. str1 is shown as is, and str2 gets the localized "yuan" text
        /// appended.
        /// </summary>
        private void SetNoBuyInfoLeft(string str1,  string str2)
        {
            LbNum2Left.text = str1;
            LbNum3Left.text = str2 + LanguageManager.Instance.GetText("activity", "yuan");
        }

        private void SetNoBuyInfoRight(string str1,  string str2)
        {
            LbNum2Right.text = str1;
            LbNum3Right.text = str2 + LanguageManager.Instance.GetText("activity", "yuan");
        }

        /// <summary>
        /// Switches between the not-bought and bought panels; after the call exactly one of them is
        /// active.
        /// </summary>
        private void SetObjNoBuyShowRight(bool isShow)
        {
            ObjNoBuyRight.SetActive(isShow);
            ObjYesBuyRight.SetActive(!isShow);
        }
        private void SetObjNoBuyShowLeft(bool isShow)
        {
            ObjNoBuyLeft.SetActive(isShow);
            ObjYesBuyLeft.SetActive(!isShow);
        }

        /// <summary>
        /// Clears all three buttons so that SetStatusLeft can then turn on exactly one.
        /// </summary>
        private void HideObjBtnLeft()
        {
            objBtnChargeLeft.SetActive(false);
            objBtnGetLeft.SetActive(false);
            objBtnReceivedLeft.SetActive(false);
        }
        private void HideObjBtnRight()
        {
            objBtnChargeRight.SetActive(false);
            objBtnGetRight.SetActive(false);
            objBtnReceivedRight.SetActive(false);
        }
        /// <summary>
        /// Stores the status first, then maps it to one button and one panel. CANCLAIM shows Get
        /// and CANNOTCLAIM shows Received, both on the bought panel; anything else shows Charge on
        /// the not-bought panel.
        /// </summary>
        private void SetStatusLeft(string str)
        {
            m_currStatusLeft = str;
            HideObjBtnLeft();
            if (str == CANCLAIM)
            {
                objBtnGetLeft.SetActive(true);
                SetObjNoBuyShowLeft(false);
            }
            else if (str == CANNOTCLAIM)
            {
                objBtnReceivedLeft.SetActive(true);
                SetObjNoBuyShowLeft(false);
            }
            else
            {
                objBtnChargeLeft.SetActive(true);
                SetObjNoBuyShowLeft(true);
            }
        }
        /// <summary>
        /// Same mapping as SetStatusLeft, applied to the right-side widgets and m_currStatusRight.
        /// </summary>
        private void SetStatusRight(string str)
        {
            m_currStatusRight = str;
            HideObjBtnRight();
            if (str == CANCLAIM)
            {
                objBtnGetRight.SetActive(true);
                SetObjNoBuyShowRight(false);
            }
            else if (str == CANNOTCLAIM)
            {
                objBtnReceivedRight.SetActive(true);
                SetObjNoBuyShowRight(false);
            }
            else
            {
                objBtnChargeRight.SetActive(true);
                SetObjNoBuyShowRight(true);
            }
        }
        private void SetLbDaysLeft(long endTime)
        {
            long serverNow = ServerTimerTool.ServerUtcNow;
            // The difference is divided by 1000 before ShortTimeFormat, so both times are treated
            // as milliseconds. For example, an end 90,500 ahead gives 90 because integer division
            // truncates.
            int seconds = (int)((endTime - serverNow) / 1000);
            if (seconds > 0)
            {
                LbDaysLeft.text = UICommon.ShortTimeFormat(seconds);
            }
            else
            {
                // An end time that is now or already past shows a plain 0 instead of a formatted
                // time.
                LbDaysLeft.text = "0";
            }
        }
        /// <summary>
        /// Shows the claimed/total diamond text built in HandlerServerData.
        /// </summary>
        private void SetLbNumLeft(string str)
        {
            LbRewardLeft.text = str;
        }
        
        /// <summary>
        /// Same countdown as SetLbDaysLeft, using month2's end time.
        /// </summary>
        private void SetLbDaysRight(long endTime)
        {
            long serverNow = ServerTimerTool.ServerUtcNow;                  
            int seconds = (int)((endTime - serverNow) / 1000);                
            if (seconds > 0)
            {
                LbDaysRight.text = UICommon.ShortTimeFormat(seconds);
            }
            else
            {
                LbDaysRight.text = "0";
            }
        }

      
        
        private void SetLbNumRight(string str)
        {
            LbRewardRight.text = str;
        }

        /// <summary>
        /// Steps run in this order: fixed texts first, then the payment registration so that a
        /// purchase calls SendMsg, then the first data load. Release removes the registration.
        /// </summary>
        public override void Init(DictActivityTypeEnum type, Void_Bool netCallBack = null)
        {
            base.Init(type, netCallBack);
            StaticUI();
            PaymentManager.Instance.RegisterPaymentSuc(SendMsg);
            InitData();

        }

        /// <summary>
        /// Uses the cached data when ActivityManager already holds it; otherwise it sends a request
        /// and the page renders in QueryInfoCallback. HandlerServerData clears the cache, so a
        /// later call requests fresh data unless the cache has been set again.
        /// </summary>
        private void InitData()
        {
            if (ActivityManager.Instance.ChargeWelfareData != null)
            {
                ChargeWelfareData data = ActivityManager.Instance.ChargeWelfareData;
                HandlerServerData(data);
            }
            else
            {
                ActivityManager.Instance.ChargeWelfareReq(QueryInfoCallback, null);
            }
            
        }

        /// <summary>
        /// Removes the SendMsg registration made in Init.
        /// </summary>
        public override void Release()
        {
            base.Release();
            PaymentManager.Instance.UnRegisterPaymentSuc(SendMsg);
        }


        /// <summary>
        /// 左侧按钮
        /// </summary>
        public void OnBtnClickLeft()
        {
            // The buy state opens the payment page and the claim state sends a month1 claim; the
            // received state does nothing.
            if (CANBUY == m_currStatusLeft)
            {
                UIPaymentPage.CreatePage();
            }
            else if (CANCLAIM == m_currStatusLeft)
            {
                ActivityManager.Instance.GetChargeWelfareReq("month1", QueryInfoCallbackBtnLeft, null);
            }
        }

        /// <summary>
        /// 右侧按钮
        /// </summary>
        public void OnBtnClickRight()
        {
            // Mirror of OnBtnClickLeft for month2, with the reply going to
            // QueryInfoCallbackBtnRight.
            if (CANBUY == m_currStatusRight)
            {
                UIPaymentPage.CreatePage();
            }
            else if (CANCLAIM == m_currStatusRight)
            {
                ActivityManager.Instance.GetChargeWelfareReq("month2", QueryInfoCallbackBtnRight, null);
            }
        }

        /// <summary>
        /// A non-zero error code is ignored, so the panel keeps its old state and m_netCallBack is
        /// not called. A reply that is not ChargeWelfareData becomes null and HandlerServerData
        /// skips it.
        /// </summary>
        private void QueryInfoCallback(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                ChargeWelfareData data = extraObj as ChargeWelfareData;
                HandlerServerData(data);
            }
        }

        private void HandlerServerData(ChargeWelfareData data)
        {
            if (data != null)
            {
                // Clearing the cache makes the next InitData fetch fresh data instead of reusing
                // this snapshot.
                ActivityManager.Instance.ChargeWelfareData = null;
                SetStatusLeft(data.month1Status);
                SetStatusRight(data.month2Status);
                // Both statuses must be set before this check, because it reads m_currStatusLeft.
                // For example, 300 claimed of 900 shows "300/900".
                if (m_currStatusLeft != CANBUY)
                {
                    SetLbDaysLeft(data.month1EndTime);
                    SetLbNumLeft(data.claimed1Diamond + "/" + data.all1Diamond);
                }
                else
                {
                    // A rate below the threshold, whether zero or negative, becomes 0.1 and is
                    // written back into data. The product is truncated by the int cast: 985 × 0.1
                    // gives 98.5 and shows 98.
                    if (data.paymentRate < PRECISION)
                    {
                        data.paymentRate = 0.1f;
                    }
                    int payDiamond1 = (int)(data.needDiamond1 * data.paymentRate);
                    SetNoBuyInfoLeft(data.once1Diamond.ToString(), payDiamond1.ToString());
                }

                if (m_currStatusRight != CANBUY)
                {
                    SetLbDaysRight(data.month2EndTime);
                    SetLbNumRight(data.claimed2Diamond.ToString() + "/" + data.all2Diamond);
                }
                else
                {
                    if (data.paymentRate < PRECISION)
                    {
                        data.paymentRate = 0.1f;
                    }
                    int payDiamond2 = (int)(data.needDiamond2*data.paymentRate);
                    SetNoBuyInfoRight(data.once2Diamond.ToString(), payDiamond2.ToString());
                }
                // The red tip shows while either side can be claimed and hides only when neither
                // can.
                if (m_currStatusLeft != CANCLAIM && m_currStatusRight != CANCLAIM)
                {
                    UIActivityMainPage.HideRedTip(m_type);
                }
                else
                {
                    UIActivityMainPage.ShowRedTip(m_type);
                }
                // The caller is told of success only after the data has been applied; null data
                // skips this.
                if (m_netCallBack != null)
                {
                    m_netCallBack.Invoke(true);
                }
            }
        }


        /// <summary>
        /// On a successful claim it shows the returned rewards and reloads. The cache was cleared
        /// earlier, so InitData sends a new request.
        /// </summary>
        private void QueryInfoCallbackBtnLeft(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                List<Reward> rewards = extraObj as List<Reward>;
                BoxManager.intance.CreatGetRewardPage(rewards);
                InitData();
            }
        }
        /// <summary>
        /// Same handling as the left side, for the month2 claim.
        /// </summary>
        private void QueryInfoCallbackBtnRight(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                List<Reward> rewards = extraObj as List<Reward>;
                BoxManager.intance.CreatGetRewardPage(rewards);
                InitData();
            }
        }
        
        private void SendMsg()
        {
            // Unity's overloaded null comparison stops the request once this page's object has
            // been destroyed.
            if (null != gameObject)
            {
                ActivityManager.Instance.ChargeWelfareReq(QueryInfoCallback, null);
            }
        }
    }
}
