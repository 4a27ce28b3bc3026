/*
 * Drives the daily top-up activity panel. Init subscribes to payment success and draws the page
 * from ActivityManager's cached DailyChargeInfo; each later payment clears the icons and asks the
 * server again, and OpenDailyChargePage redraws from the reply. InitPage lays out the remaining
 * time, the required amount as digit images, the daily reward icons, the final reward and the
 * button state, and records the claim count that ShowBtnPic and the claim callback then extend.
 * Update refreshes the countdown label from m_endTime every frame. m_itemList holds the grid icons
 * so that CleanList and Clear can destroy them before a redraw.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.PB;
using System;
using CysaVel.UI;
using CysaVel;

namespace CysaVel.UI
{
    public class UIDailyChargeActivity : UIBaseActivity
    {
        public UILabel m_lastTimeLabel = null;//活动剩余时间
        public UILabel m_todayLabel = null;//今天已充值多少钻
        public UIScrollView m_scrollView = null;
        public UIGrid m_grid = null;//领取奖励的列表
        public GameObject m_getBtn = null;//点击领取按钮按钮
        public GameObject m_chargeBtn = null;//点击充值按钮
        public GameObject m_okPic = null;//已完成图片
        public UILabel m_getBtnText = null;//点击领取按钮文字
        public UILabel m_chargeBtnText = null;//点击充值按钮文字

        public UILabel m_btmNotice = null;//下方按钮上方文字
        public List<GameObject> m_btmBoxList = new List<GameObject>();//下方按钮箱子图片
        public List<GameObject> m_btmOkList = new List<GameObject>();//下方按钮上已完成图片
        public List<GameObject> m_btmLineList = new List<GameObject>();//下方按钮之间连线

        public UIWidget m_finalReward = null;//最终大奖
        public UIScrollView m_numScroll = null;
        public UIGrid m_numGrid = null;//钻石数格子
        public GameObject m_numObj = null;//钻石数格子
        public UITextureWrap m_heroPic = null;//武将图片
        public GameObject m_desPic = null;//文字描述图片
        public List<GameObject> m_num = null;//钻石图片
        /// <summary>
        /// m_endTime is a server UTC timestamp in milliseconds, compared with ServerUtcNow, and
        /// while it is zero Update leaves the countdown alone. m_lastTime holds the remaining
        /// milliseconds.
        /// </summary>
        private long m_endTime = 0;
        private long m_lastTime = 0;
        /// <summary>
        /// Number of days already claimed, taken from goalDay and raised by one on each successful
        /// claim; reaching 5 is when the final reward replaces the daily icons.
        /// </summary>
        int m_hadGetNum = 0;
        string m_picName = string.Empty;
        int m_finalItemObjId = 0;
        int m_finalItemClassId = 0;
        int m_finalItemNum = 0;
        int m_finalType;//最终奖励领取标识

        List<ItemIcon> m_itemList = new List<ItemIcon>();
        List<GameObject> m_numList = new List<GameObject>();

        void Update()
        {
            if (m_endTime > 0)
            {
                long now = ServerTimerTool.ServerUtcNow;
                if (now < m_endTime)
                {
                    m_lastTime = m_endTime - now;
                }
                // Splits the remaining milliseconds into days and zero-padded hours, minutes and
                // seconds; for example 90061000 ms gives 1 day and 01:01:01.
                long lastday = m_lastTime / (24 * 3600000);
                long tthour = m_lastTime % ( 24 * 3600000) / (3600000);
                string lasthour = tthour.ToString();
                if (tthour < 10)
                    lasthour = "0" + lasthour;
                long ttminute = m_lastTime % (3600000) / 60000;
                string lastminute = ttminute.ToString();
                if (ttminute < 10)
                    lastminute = "0" + lastminute;
                long ttsecond = m_lastTime % (60000) / 1000;
                string lastsecond = ttsecond.ToString();
                if (ttsecond < 10)
                    lastsecond = "0" + ttsecond;
                // Rebuilt every frame, which overwrites the format that InitPage writes to the
                // same label.
                m_lastTimeLabel.text = "[FFFFFFFF]" + LanguageManager.Instance.GetText("worldboss", "activeCD") + "[-]   [fff8bc]" + lastday + LanguageManager.Instance.GetText("time", "day") + lasthour + ":" + lastminute + ":" + lastsecond + "[-]";
            }
        }

        public override void Init(DictActivityTypeEnum type, Void_Bool netCallBack = null)
        {
            base.Init(type, netCallBack);
            // Paired with the unregister in Release; without that pairing SendMsg would keep
            // firing for payments after the panel is released.
            PaymentManager.Instance.RegisterPaymentSuc(SendMsg);
            ActivityManager.DailyChargeInfo info = ActivityManager.Instance.DailyChargeData;
            // Destroys leftover icons before drawing, so a repeated Init does not stack a second
            // set in the grid.
            CleanList();
            InitPage(info);
        }

        public override void Release()
        {
            base.Release();
            PaymentManager.Instance.UnRegisterPaymentSuc(SendMsg);
        }
        //充值成功后刷新数据
        public void SendMsg()
        {
            // Clears before the request, so the grid stays empty until OpenDailyChargePage gets a
            // successful reply.
            CleanList();
            ActivityManager.Instance.DailyCharge(OpenDailyChargePage);
        }

        public void OpenDailyChargePage(int errorCode, object extraObj, object customObj)
        {
            // On failure the page is left as SendMsg cleared it, but m_netCallBack is still called
            // with false.
            if (errorCode == 0)
            {
                ActivityManager.DailyChargeInfo info = extraObj as ActivityManager.DailyChargeInfo;
                InitPage(info);
            }

            if (m_netCallBack != null)
            {
                m_netCallBack(errorCode == 0);
            }
        }
        
        //每日充值型页面
        public void InitPage(ActivityManager.DailyChargeInfo info)
        {
            long now = ServerTimerTool.ServerUtcNow;

            // m_lastTime is set only while the end is still ahead; otherwise it keeps its earlier
            // value, which is zero on a fresh panel.
            m_endTime = info.endTime;
            if (now < info.endTime)
            {
                m_lastTime = info.endTime - now;
            }
            DateTime dt = ServerTimerTool.UtcToDateTime(m_lastTime);
            m_lastTimeLabel.gameObject.SetActive(true);
            m_todayLabel.gameObject.SetActive(true);
            m_btmNotice.gameObject.SetActive(true);
            m_desPic.gameObject.SetActive(true);
            m_lastTimeLabel.text = string.Format(LanguageManager.Instance.GetText("activity", "endTime"), dt.Day, dt.Hour, dt.Minute, dt.Second);

            // Amount still needed today, floored at zero: needRecharge 60 with todayRecharge 100
            // would give -40, which is shown as 0.
            int todayNeedRecharge = info.needRecharge - info.todayRecharge;
            if (todayNeedRecharge < 0)
            {
                todayNeedRecharge = 0;
            }


            m_getBtnText.text = LanguageManager.Instance.GetText("activity", "receive");
            m_btmNotice.text = LanguageManager.Instance.GetText("activity", "chargeDay");
            m_chargeBtnText.text = LanguageManager.Instance.GetText("activity", "charge");

            int ii;
            // For the _HG language type all digit images are hidden; otherwise needRecharge is
            // split into digits and each digit is shown in the matching m_num slot.
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
            {
                for (ii = 0; ii < m_num.Count; ii++)
                {
                    m_num[ii].SetActive(false);
                }
            }
            else
            {
                List<int> ctbList = GetChargeNum(info.needRecharge);
                for (int i = 0; i < ctbList.Count; i++)
                {
                    // Digits beyond the available slots are dropped, and slots beyond the digit
                    // count keep whatever active state they already had.
                    if (i < m_num.Count)
                    {
                        m_num[i].GetComponent<ChargeNum>().Init(ctbList[i]);
                        m_num[i].SetActive(true);
                    }
                }
            }
            // Each daily reward becomes a draggable icon in m_grid, tracked in m_itemList; goods
            // also get their name coloured by quality.
            foreach (CysaVel.PB.SingleObject item in info.objList)
            {
                Reward reward = new Reward(item.classId, item.objId, item.valNum);
              
                ItemIcon goodItem = IconFact.CreateRewardItemIcon(reward);
                UITools.AddChild(goodItem.gameObject, m_grid.gameObject);
                m_itemList.Add(goodItem);
                if (reward.ClassId == (int)DictClassEnum.Goods)
                {
                    string quaColor = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(reward.ObjId).goodsQualityId);
                    goodItem.SetRewardItemNameColorWithQuality(quaColor, UICommon.GetItemName(reward));
                }
                goodItem.SetNameShow(false);
                goodItem.EnableCollider = true;
                goodItem.transform.gameObject.AddComponent<UIDragScrollView>();
                goodItem.SetShowGoodsTip();
            }
            m_grid.enabled = true;
            m_grid.Reposition();
            // finalObjList must hold at least one entry; only the first is shown, and it is kept
            // for the fifth-claim swap in CallBackGetDailyCharge.
            m_finalItemClassId = info.finalObjList[0].classId;
            m_finalItemObjId = info.finalObjList[0].objId;
            m_finalItemNum = info.finalObjList[0].valNum;
            Reward reward1 = new Reward(info.finalObjList[0].classId, info.finalObjList[0].objId, info.finalObjList[0].valNum);
            ItemIcon goodItem1 = IconFact.CreateRewardItemIcon(reward1);
            goodItem1.SetShowGoodsTip();
            UITools.AddChildSafeAutoDepth(goodItem1.gameObject, m_finalReward);
            GameObject effect = UITools.CreatEffect("ui_chongzhi_lingqu01", 0);
            UITools.AddChildSafe(effect, goodItem1.gameObject);
            effect.SetActive(true);
            // Below five claimed days the buttons follow status: 1 shows claim, 2 shows top-up,
            // and anything else shows the done picture. From five on, finalstatus 1 shows claim,
            // anything else shows done, and the amount still needed is shown as 0.
            if (info.goalDay < 5)
            {
                m_todayLabel.text = string.Format(LanguageManager.Instance.GetText("activity", "todayCharge"), info.todayRecharge, todayNeedRecharge);
                if (info.status == 1)
                {
                    m_getBtn.SetActive(true);
                    m_chargeBtn.SetActive(false);
                    m_okPic.SetActive(false);
                }
                else if (info.status == 2)
                {
                    m_getBtn.SetActive(false);
                    m_chargeBtn.SetActive(true);
                    m_okPic.SetActive(false);
                }
                else
                {
                    m_getBtn.SetActive(false);
                    m_chargeBtn.SetActive(false);
                    m_okPic.SetActive(true);
                }
            }
            else
            {
                m_todayLabel.text = string.Format(LanguageManager.Instance.GetText("activity", "todayCharge"), info.todayRecharge, 0);
                if (info.finalstatus == 1)
                {
                    m_getBtn.SetActive(true);
                    m_chargeBtn.SetActive(false);
                    m_okPic.SetActive(false);
                }
                else
                {
                    m_getBtn.SetActive(false);
                    m_chargeBtn.SetActive(false);
                    m_okPic.SetActive(true);
                }
            }
            m_finalType = info.finalstatus;
            m_picName = info.photo;
            m_hadGetNum = info.goalDay;
            ShowBtnPic(info.goalDay);
        }
        //分离数字
        public List<int> GetChargeNum(int num)
        {
            // Returns the digits with the most significant first: 68 gives [6, 8], 5 gives [0, 5]
            // and 350 gives [3, 5, 0]. From 1000 up, the first entry holds everything above the
            // last two digits, so 1234 gives [12, 3, 4].
            List<int> ctbList = new List<int>();
            if (num < 100)
            {
                int tens = num / 10;
                int ones = num % 10;
                ctbList.Add(tens);
                ctbList.Add(ones);
            }
            else if (num >= 100)
            {
                int hundreds = num / 100;
                int belowHundred = num - hundreds * 100;
                int tens = belowHundred / 10;
                int ones = belowHundred % 10;
                ctbList.Add(hundreds);
                ctbList.Add(tens);
                ctbList.Add(ones);
            }
            return ctbList;
        }

        //显示武将图片
        public void ShowBtnPic(int times)
        {
            m_heroPic.gameObject.SetActive(true);
            m_heroPic.m_isMakePixelPerfect = true;
            // The hero picture path comes from the photo name that InitPage stores, so InitPage
            // must run before this.
            m_heroPic.ResourcePath = "ActivityPic/" + m_picName;
            // All box images are turned on, then the done marker and connecting line are turned on
            // for the first times indices, capped at the box count; times 3 with five boxes lights
            // indices 0 to 2. m_btmOkList and m_btmLineList need at least that many entries, and
            // nothing here turns markers back off.
            int w = m_btmBoxList.Count;
            foreach (GameObject btmBoxObj in m_btmBoxList)
            {
                btmBoxObj.SetActive(true);
            }
            for (int i = 0; i < times; i++)
            {
                if (i < w)
                {
                    m_btmOkList[i].gameObject.SetActive(true);
                    m_btmLineList[i].gameObject.SetActive(true);
                }
            }
        }
        //点击每日充值项
        public void OnClickChargeBtn()
        {
            UIPaymentPage.CreatePage();
        }
        //点击每日领取
        public void OnClickGetBtn()
        {
            ActivityManager.Instance.GetDailyCharge(1, CallBackGetDailyCharge);
            
        }
        public void CallBackGetDailyCharge(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // The reply is read as a GetMonthSignInfo, and only its objList is used, to show
                // the granted rewards.
                ActivityManager.GetMonthSignInfo info = extraObj as ActivityManager.GetMonthSignInfo;
                List<Reward> rewards = new List<Reward>();
                foreach (CysaVel.PB.SingleObject item in info.objList)
                {
                    rewards.Add(new Reward(item.classId, item.objId, item.valNum));
                }
                BoxManager.intance.CreatGetRewardPage(rewards);
                // The claim count is raised locally rather than reloaded, so the bottom markers
                // advance without a server refresh.
                m_hadGetNum++;
                ShowBtnPic(m_hadGetNum);
                // On exactly the fifth claim the daily icons are destroyed and the final reward
                // icon saved by InitPage takes their place in the grid, with the buttons left as
                // they are. Any other count hides the activity's red tip and shows the done
                // picture.
                if(m_hadGetNum == 5)
                {
                    Clear();
                    Reward reward = new Reward(m_finalItemClassId, m_finalItemObjId, m_finalItemNum);
                    ItemIcon goodItem = IconFact.CreateRewardItemIcon(reward);
                    UITools.AddChild(goodItem.gameObject, m_grid.gameObject);
                    m_itemList.Add(goodItem);
                    if (reward.ClassId == (int)DictClassEnum.Goods)
                    {
                        string quaColor = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(reward.ObjId).goodsQualityId);
                        goodItem.SetRewardItemNameColorWithQuality(quaColor, UICommon.GetItemName(reward));
                    }
                    goodItem.SetNameShow(false);
                    goodItem.EnableCollider = true;
                    goodItem.transform.gameObject.AddComponent<UIDragScrollView>();
                    goodItem.SetShowGoodsTip();
                    m_grid.enabled = true;
                    m_grid.Reposition();
                }
                else if(m_hadGetNum > 5)
                {
                    UIActivityMainPage.HideRedTip(DictActivityTypeEnum.DAY_CHARGE_WELFARE);
                    m_getBtn.SetActive(false);
                    m_chargeBtn.SetActive(false);
                    m_okPic.SetActive(true);
                }
                else
                {
                    UIActivityMainPage.HideRedTip(DictActivityTypeEnum.DAY_CHARGE_WELFARE);
                    m_getBtn.SetActive(false);
                    m_chargeBtn.SetActive(false);
                    m_okPic.SetActive(true);
                }
                
            }
        }

        /// <summary>
        /// Destroys only the grid icons and relays out the grid at once, whereas CleanList also
        /// empties m_numList but does not reposition.
        /// </summary>
        void Clear()
        {           
            foreach (ItemIcon item in m_itemList)
            {
                Destroy(item.gameObject);
            }
            m_itemList.Clear();
            m_grid.enabled = true;
            m_grid.Reposition();
        }

        public void CleanList()
        {
            foreach (GameObject go in m_numList)
            {
                Destroy(go);
            }
            m_numList.Clear();
            foreach (ItemIcon item in m_itemList)
            {
                Destroy(item.gameObject);
            }
            m_itemList.Clear();
        }
    }
}
