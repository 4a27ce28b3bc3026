/*
 * Drives the recharge mall page. It lists purchasable PaymentItems as UIPaymentCell entries in a
 * grid, adds third-party channel cells to the same grid, and shows the player's VIP progress
 * toward the next level. DoOpen registers Init for payment-info updates and DoClose removes it, so
 * each update rebuilds the grid and the VIP panel while the page is open. Tapping a cell passes
 * its id to PaymentManager.Pay. Some pieces depend on the language build: a Korean empty-shop
 * notice, and a Vietnamese ruby panel whose refresh button sends at most once per second.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel.UI
{
    //充值商城界面
    public class UIPaymentPage : UIPage
    {
        public UIScrollView m_scrollView;

        public UIGrid m_grid;

        public UILabel m_curVip;

        public UIProgressBar m_vipProgress;

        public UILabel m_vipExp;

        public UILabel m_vipNextInfo;

        public UILabel m_vipDesc;

        public UILabel m_vipRightText;

        public GameObject m_productEmptyTipRoot;

        public UILabel m_productEmptyTip1;

        public UILabel m_productEmptyTip2;

        public UILabel m_productEmptyTip3;

        public GameObject m_bottomRoot;

        public GameObject m_contentRoot;

        public UILabel m_curRubyTxt;

        public UILabel m_curRubyNum;

        public UILabel m_chargeTxt;

        public GameObject m_vietnamObj;

        public GameObject m_chargeBtn;

        public UILabel m_vnPay1;

        public UILabel m_vnPay2;

        /// <summary>
        /// Gate for OnClickRefreshPlayerRuby. True means a refresh may be sent. A click clears it,
        /// and it is set again one second later by TimeCoroutine, or whenever Init runs.
        /// </summary>
        bool m_isSendRefreshMoney = true;

        public static UIPaymentPage CreatePage ()
        {
            // The as-cast yields null if the page opened at this path is not a UIPaymentPage.
            UIPage _tmp = UIPageManager.Instance.OpenPage ( "Payment/UIPaymentPage", string.Empty, true );

            return _tmp as UIPaymentPage;
        }

        protected override void DoOpen ()
        {
            // Registered before the first Init, so updates that arrive while the page is open
            // rebuild it. DoClose removes the same method, pairing each open with one
            // registration.
            PaymentManager.Instance.RegisterPaymentInfoUpdate ( Init );

            base.DoOpen ();

            Init ();

            TipRedManager.Instance.ReadRedType(CSRedHaveRead.Type.Pay);
        }

        public override void DoClose ()
        {
            PaymentManager.Instance.UnRegisterPaymentInfoUpdate ( Init );

            base.DoClose ();
        }

        //初始化
        void Init ()
        {
            // Each rebuild reopens the refresh gate, even during the one-second wait.
            m_isSendRefreshMoney = true;

            RefreshPayInfo ( );

            RefreshVipInfo ( );
        }

        //刷新充值信息
        void RefreshPayInfo ()
        {
            // Old cells are cleared first. InitVietnamNeedShow then adds channel cells, and
            // payment cells are appended after them in the same grid.
            UITools.CleanParentChlid ( m_grid.gameObject );

            InitVietnamNeedShow();

            PaymentInfo _info = PaymentManager.Instance.CurPaymenInfo;

            GameObject _firstObj = null;

            // Only items that are not Gift get cells. _firstObj keeps the first cell created,
            // which is the start point of the slide-in tween.
            foreach ( var _item in _info.PaymentItems )
            {
                //礼包类型不显示
                if ( _item.Type == PaymentItem.TypeEnum.Gift ) continue;               

                GameObject _tmp = UITools.CreatObj ( "UI/Pages/Payment/UIPaymentCell" );

                _tmp.GetComponent<UIPaymentCell> ( ).Init ( _item, OnClickCallBack );

                UITools.AddChild ( _tmp, m_grid.gameObject );

                if ( _firstObj == null )
                {
                    _firstObj = _tmp;
                }
            }

            m_grid.Reposition ( );
            m_scrollView.ResetPosition();

            // Runs after Reposition, so each tween's target is the child's final grid position.
            DoScrollEffect ( _firstObj, m_grid.GetChildList ( ) );

            //hanguo
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG) && _info.PaymentItems.Count <= 0 )
            {
                m_contentRoot.SetActive ( false );

                m_bottomRoot.SetActive ( false );

                m_productEmptyTipRoot.SetActive(true);

                m_productEmptyTip1.text = LanguageManager.Instance.GetText("payment", "hanguoTip1");
                m_productEmptyTip2.text = LanguageManager.Instance.GetText("payment", "hanguoTip2");
                m_productEmptyTip3.text = LanguageManager.Instance.GetText("payment", "hanguoTip3");
            }
            else if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
            {
                m_contentRoot.SetActive ( true );

                m_bottomRoot.SetActive ( true );

                m_productEmptyTipRoot.SetActive(false);
            }
        }

        #region Click Events

        public void OnClickHanguoUrl()
        {
            LogFact.Inst().LogMsg("open HanGuo sdk app");
            //show native page
            PlatformSDK.Instance.HGShowForum(); 
        }

        //充值模块点击
        public void OnClickCallBack ( string paymentId )
        {
            // Bound to every payment cell in RefreshPayInfo. The purchase itself is handled by
            // PaymentManager.Pay.
            PaymentManager.Instance.Pay ( paymentId );
        }

        //VIP大厅按钮点击
        public void OnClickVipBtn ()
        {
            // Closes this page, then opens the VIP page with no level option, so it shows the
            // player's own level (raised to at least 1 there).
            Close ();

            UIVipPage.CreatePage ();
        }
        #endregion

        void DoScrollEffect ( GameObject firstItem, List<Transform> childrens )
        {
            // Every grid child, channel cells included, must carry a TweenPosition. Each slides
            // from the first payment cell's position, or the first child's when there is no
            // payment cell, to its own position. An empty grid runs no tweens.
            for ( int i = 0; i < childrens.Count; i++ )
            {
                TweenPosition _tween = childrens[i].gameObject.GetComponent<TweenPosition>();

                _tween.from = firstItem != null ? firstItem.transform.localPosition : childrens [ 0 ].localPosition;

                _tween.to = childrens [ i ].localPosition;

                _tween.PlayForward ();
            }
        }

        void RefreshVipInfo ()
        {
            m_vipRightText.text = LanguageManager.Instance.GetText ( "payment", "vipRight" );

            m_curVip.text = VipManager.Instance.CurPlayerVipLevel.ToString ();

            // The next-level label is shown only below the maximum VIP level.
            m_vipNextInfo.gameObject.SetActive ( VipManager.Instance.CurPlayerVipLevel < VipManager.GetMaxVipLevel () );

            if ( VipManager.Instance.CurPlayerVipLevel < VipManager.GetMaxVipLevel () )
            {
                m_vipNextInfo.text = string.Format ( LanguageManager.Instance.GetText ( "payment", "vipLv" ), VipManager.Instance.CurPlayerVipLevel + 1 );

                int _needRub = VipManager.Instance.GetNeedRechargeRubyForVipLevel ( VipManager.Instance.CurPlayerVipLevel + 1 );

                int _curRub = (int)UserManager.Instance.CurPlayer.GetEconomyValue ( EconomyEnum.RechargeRuby );

                // Example: 300 recharge rubies toward 1000 needed gives a bar at 0.3, the text
                // 300/1000, and a description asking for 700 more to reach the next level.
                float _value = ( float ) _curRub / ( float ) _needRub;

                m_vipProgress.value = _value;

                m_vipExp.text = _curRub.ToString () + "/" + _needRub.ToString ();

                string _desc = string.Format ( LanguageManager.Instance.GetText ( "payment", "vipPayDesc" ), _needRub - _curRub, VipManager.Instance.CurPlayerVipLevel + 1 );

                m_vipDesc.text = _desc;
            }
            else
            {
                // At the maximum level the bar is full and the texts switch to the max messages.
                m_vipProgress.value = 1;

                m_vipExp.text = LanguageManager.Instance.GetText ( "payment", "max" );

                m_vipDesc.text = LanguageManager.Instance.GetText ( "payment", "haveReachMaxVip" );
            }
        }


        public void InitVietnamNeedShow()
        {
            // The ruby panel shows only in the Vietnamese build. The charge button shows only on
            // platform id IOS2001 and outside audit state.
            bool isShow = Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN);
            m_vietnamObj.SetActive(isShow);
            m_chargeBtn.SetActive(PlatformSDK.Instance.IsPlatformId("IOS2001") && !PaymentManager.Instance.IsAuditState);

            if (isShow)
            {
                m_curRubyTxt.text = LanguageManager.Instance.GetText("payment", "haveruby") + LanguageManager.Instance.GetText_Symbol(":");
                m_curRubyNum.text = UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Ruby).ToString();

                m_chargeTxt.text = LanguageManager.Instance.GetText("payment", "charge");
                m_vnPay1.text = LanguageManager.Instance.GetText("payment", "vnPay1");
                m_vnPay2.text = LanguageManager.Instance.GetText("payment", "vnPay2");
            }

            //IOS审核期间隐藏充值
            if (!PaymentManager.Instance.IsAuditState)
            {
                var paymentInfo = PaymentManager.Instance.CurThirdPayInfo;
                for (int i = 0; i < paymentInfo.PaymentList.Count; i++)
                {
                    GameObject obj = UITools.CreatObj("UI/Pages/Payment/UIPaymentVNChannelCell");
                    if (obj != null)
                    {
                        UIPaymentVNChannelCell vnChannel = obj.GetComponent<UIPaymentVNChannelCell>();
                        if (vnChannel != null)
                        {
                            vnChannel.Init(paymentInfo.PaymentList[i]);
                        }
                    }
                    UITools.AddChild(obj, m_grid.gameObject);
                }

                // Enables and lays out the grid now. RefreshPayInfo repositions it again after it
                // adds the payment cells.
                m_grid.enabled = true;
                m_grid.Reposition();
            }
        }

        public void OnClickVietnamPay()
        {
        }

        public void OnClickRefreshPlayerRuby()
        {
            LogFact.Inst().LogMsg("VN Refresh Player Money");
            // Example: a click at 0 s sends the request and starts the timer, a click at 0.5 s
            // only logs, and the gate reopens at 1 s.
            if (m_isSendRefreshMoney)
            {
                PaymentManager.Instance.SendMsgRefreshPlayerMoney();
                RunCoroutine.Run(TimeCoroutine());
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("arena", "refreshSuccess"));
            }
            // Set false on every click, so clicks during the wait keep the gate closed until
            // TimeCoroutine or Init resets it.
            m_isSendRefreshMoney = false;
        }

        IEnumerator TimeCoroutine()
        {
            yield return new WaitForSeconds(1);
            m_isSendRefreshMoney = true;
        }
    }
}
