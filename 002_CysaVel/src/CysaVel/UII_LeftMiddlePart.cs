/*
 * Runs a left-middle HUD panel with VIP, payment, activity and seven-day buttons. OnOpen shows the
 * VIP level and subscribes to payment success so the level refreshes after a purchase. It also
 * attaches an effect to the activity button, initialises four red-dot tips and listens for the
 * seven-day event. OnClose removes both subscriptions. The seven-day button goes through
 * SevenDayManager, whose callback opens the page with the returned info.
 */
using UnityEngine;
using System;
using CysaVel;
using CysaVel.UI;

namespace CysaVel
{
    public class UII_LeftMiddlePart : MonoBehaviour
    {
        public LeftMiddlePartCtrl m_LeftMiddlePartCtrl;
        public GameObject m_rootGo;

        public UIGrid m_Grid;
        public UILabel m_vipLevel;
        public GameObject m_activityGo;
        public GameObject m_sevenDay;

        public UIRedTip m_tipRed_vip;
        public UIRedTip m_tipRed_pay;
        public UIRedTip m_tipRed_activity;
        public UIRedTip m_tipRed_sevenDaysHappy;


        #region ui

        /// <summary>
        /// 界面打开
        /// </summary>
        /// <returns></returns>
        public void OnOpen()
        {
            m_vipLevel.text = VipManager.Instance.CurPlayerVipLevel.ToString();
            PaymentManager.Instance.RegisterPaymentSuc(OnPaymentSuc);
            // In temporary audit mode the activity button is hidden, yet the effect below is still
            // attached to it.
            if (PlatformSDK.Instance.IsTempAuditHide())
            {
                m_activityGo.SetActive(false);
            }
            GameObject effcObj = UITools.CreatObj("Effect/UI/ui_shouchong");
            UITools.AddChildSafe(effcObj, m_activityGo);
            // Depth is recalculated after the effect is added under m_activityGo.
            UITools.UpdateDepeth(m_activityGo);
            m_tipRed_vip.Init(TipRedShowType.Vip);
            m_tipRed_pay.Init(TipRedShowType.Pay);
            m_tipRed_activity.Init(TipRedShowType.ActivityAll);
            m_tipRed_sevenDaysHappy.Init(TipRedShowType.SevenDayActivity);

            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_HomePageSevenDay, OnSevenDayCallBack);
            // A SevenDayFlag of 0 hides the seven-day button from the start; any other value
            // leaves it as placed in the scene.
            if (UserManager.Instance.SevenDayFlag == 0)
            {
                m_sevenDay.SetActive(false);
            }
        }

        public void OnSevenDayCallBack(SceneEvent evt)
        {
            // Clearing the flag keeps the button hidden on later opens. The grid is laid out now
            // and flagged to lay out again on its next update.
            UserManager.Instance.SevenDayFlag = 0;

            m_sevenDay.SetActive(false);
            m_Grid.Reposition();
            m_Grid.repositionNow = true;
        }


        private void OnPaymentSuc()
        {
            m_vipLevel.text = VipManager.Instance.CurPlayerVipLevel.ToString();
        }
        /// <summary>
        /// 界面关闭
        /// </summary>
        /// <returns></returns>
        public void OnClose()
        {
            PaymentManager.Instance.UnRegisterPaymentSuc(OnPaymentSuc);

            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_HomePageSevenDay, OnSevenDayCallBack);
        }
        /// <summary>
        /// 点击Vip按钮
        /// </summary>
        /// <returns></returns>
        public void OnVipBtnClick()
        {
            UIVipPage.CreatePage();
        }
        /// <summary>
        /// 点击活动按钮
        /// </summary>
        /// <returns></returns>
        public void OnActivityBtnClick()
        {
            UIActivityMainPage.CreatePage(DictActivityTypeEnum.REFRESH);
        }

        public void OnRechargeBtnClick()
        {
            UIPaymentPage.CreatePage();
        }

        /// <summary>
        /// 7日欢乐
        /// </summary>
        public void OnSevenDaysHappy()
        {
            SendMsg();
        }

        /// <summary>
        /// 发7日欢乐信息
        /// </summary>
        public void SendMsg()
        {
            SevenDayManager.Instance().OpenPage(OpenActivityPage);
        }

        /// <summary>
        /// 7日欢乐回调
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="extraObj"></param>
        /// <param name="customObj"></param>
        public void OpenActivityPage(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // Marks the page as opened from outside before creating it; the new
                // SevenDayBaseInfo is replaced at once by the cast of extraObj.
                SevenDayManager.isOutOpen = true;
                SevenDayManager.SevenDayBaseInfo info = new SevenDayManager.SevenDayBaseInfo();
                info = extraObj as SevenDayManager.SevenDayBaseInfo;
                SevenDayPage page = UIPageManager.Instance.OpenPage("SevenDay/SevenDayPage", string.Empty) as SevenDayPage;
                // The page is moved to local z = 500 before Init receives the info.
                page.transform.localPosition = new Vector3(0, 0, 500);
                page.GetComponent<SevenDayPage>().Init(info);
            }
        }

        #endregion
    }
}
