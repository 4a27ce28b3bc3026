/*
 * Drives one popup page that callers fill in one of three ways after opening: a re-sign
 * confirmation with a ruby cost, a cumulative-sign box with a get, not-got or claimed state, or a
 * list of ring-task stage rewards. Reward lists become item icons added to m_grid. The get button
 * sends GetMonthSign for the stored day. On success it shows the rewards, switches to the claimed
 * state and reports m_curBoxNum through m_updateBox. The re-sign button checks the ruby balance
 * against m_costNum, sends ReMonthSign, passes the new cost from the reply to m_updateCost and
 * closes the page.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class SignCommonPop : UIPage
    {
        public UISprite m_titlePic;
        public UIScrollView m_scrollView;
        public UIGrid m_grid;
        public GameObject m_reSignAnchor;
        public UILabel  m_reSignCost;
        public UILabel m_reSignAsk;
        public GameObject m_reSignBtn;
        public GameObject m_noGet;
        public GameObject m_hadGet;
        public GameObject m_getBtn;
        /// <summary>
        /// m_updateCost receives the re-sign cost returned by the server after a successful
        /// re-sign; it may stay null.
        /// </summary>
        public delegate void CallBack(int num);
        public CallBack m_updateCost;
        /// <summary>
        /// m_updateBox receives m_curBoxNum after a box reward is claimed; it may stay null.
        /// </summary>
        public delegate void BoxCallBack(int num);
        public BoxCallBack m_updateBox;
        public UILabel m_bottomTipLabel;
        public UILabel m_getLab;
        public UILabel m_reLeftLab;
        public UILabel m_reRightLab;

        private int  m_type;
        private int m_costNum;
        private int m_day;
        private int m_curBoxNum;

        protected override void DoOpen()
        {
            base.DoOpen();

            // The type option is parsed only when some option exists, so a non-empty option set is
            // expected to carry a numeric "type" entry.
            if (m_options.Count!= 0)
            {
                m_type = int.Parse(m_options["type"]);
            }
            // The bottom tip starts empty; only InitRingTaskRewardPage puts text in it.
            m_bottomTipLabel.text = string.Empty;
            m_hadGet.GetComponent<UILabel>().text = LanguageManager.Instance.GetText("lastZh", "hadGet");
            m_getLab.text = LanguageManager.Instance.GetText("lastZh", "get");
            m_noGet.GetComponent<UILabel>().text = LanguageManager.Instance.GetText("lastZh", "noGet");
            m_reLeftLab.text = LanguageManager.Instance.GetText("lastZh", "ok");
            m_reRightLab.text = LanguageManager.Instance.GetText("lastZh", "cancel");
        }

        public void InitReSignPage(int costNum)
        {
            // Stored so that OnClickReSignBtn can compare it with the player's ruby balance.
            m_costNum = costNum;
            m_titlePic.gameObject.SetActive(true);
            m_titlePic.spriteName = "huodong_txt_buqian";
            m_titlePic.MakePixelPerfect();
            m_reSignAnchor.SetActive(true);
            m_reSignBtn.SetActive(true);
            m_reSignCost.text = string.Format(LanguageManager.Instance.GetText("activity", "reSignCost"),costNum);
            m_reSignAsk.text = LanguageManager.Instance.GetText("activity", "isReSign");
        }

        public void InitBoxPage(ActivityManager.MonthSignRewardsInfo info,int curSignNum,int curBoxNum,int type )
        {
            // m_day is the day sent by OnClickGetBtn, so this method must run before the get
            // button is used.
            m_day = info.day;
            m_curBoxNum = curBoxNum;
            m_titlePic.gameObject.SetActive(true);
            m_titlePic.spriteName = "huodong_txt_leijiqiandaojiangli";
            m_titlePic.MakePixelPerfect();
            // Type 1 shows the get button once enough days are signed and otherwise shows "not
            // got". With info.day 7 and curSignNum 5, not got is shown; with curSignNum 7, the get
            // button is shown. Type 2 always shows the get button. Any other type shows the
            // claimed state.
            if (type == 1)
            {
                if (m_day <= curSignNum)
                {
                    m_noGet.gameObject.SetActive(false);
                    m_hadGet.gameObject.SetActive(false);
                    m_getBtn.gameObject.SetActive(true);
                }else
                {
                    m_noGet.gameObject.SetActive(true);
                    m_hadGet.gameObject.SetActive(false);
                    m_getBtn.gameObject.SetActive(false);
                }
            }
            else if (type == 2)
            {
                m_noGet.gameObject.SetActive(false);
                m_hadGet.gameObject.SetActive(false);
                m_getBtn.gameObject.SetActive(true);
            }else
            {
                m_hadGet.gameObject.SetActive(true);
                m_noGet.gameObject.SetActive(false);
                m_getBtn.gameObject.SetActive(false);
            }
            InitScroll(info.info);
        }

        /// <summary>
        /// Hides all three state objects, so this view only displays rewards and offers nothing to
        /// claim.
        /// </summary>
        public void InitRingTaskRewardPage(List<Reward> list)
        {
            m_noGet.gameObject.SetActive(false);
            m_hadGet.gameObject.SetActive(false);
            m_getBtn.gameObject.SetActive(false);

            m_titlePic.gameObject.SetActive(true);
            m_titlePic.spriteName = "banghui_img_jieduanjiangli";
            m_titlePic.MakePixelPerfect();

            m_bottomTipLabel.text = LanguageManager.Instance.GetText("ringTask", "jieduanRewardTip");

            foreach (Reward reward in list)
            {
                // Each icon is built from a new Reward with the same class, object id and count.
                Reward tempReward = new Reward(reward.ClassId,reward.ObjId,reward.Num);
                ItemIcon item = IconFact.CreateRewardItemIcon(tempReward, false, null);
                UITools.AddChild(item.gameObject, m_grid.gameObject);
                // Goods names are coloured by their goods quality; rewards of the Player class
                // also show their name.
                if (tempReward.ClassId == (int)DictClassEnum.Goods)
                {
                    string qualityColor = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(tempReward.ObjId).goodsQualityId);
                    item.SetRewardItemNameColorWithQuality(qualityColor, UICommon.GetItemName(tempReward));
                }
                //名称显示
                if (tempReward.ClassId == (int)DictClassEnum.Player)
                {
                    item.SetNameShow(true);
                }
                item.EnableCollider = true;
                // UIDragScrollView passes drags on an icon to the scroll view, so the list can be
                // dragged from any icon.
                item.transform.gameObject.AddComponent<UIDragScrollView>();
                item.SetShowGoodsTip();
            }

            // The grid is enabled and repositioned only after every icon is added, so the layout
            // counts all of them.
            m_grid.enabled = true;
            m_grid.Reposition();
        }

        /// <summary>
        /// Builds the icons the same way as InitRingTaskRewardPage but from protocol objects, using
        /// valNum as the count. It does not clear the grid, so a second call adds more icons.
        /// </summary>
        public void InitScroll(List<PB.SingleObject> rewards)
        {
            foreach (PB.SingleObject reward in rewards)
            {
                Reward tempReward = new Reward(reward.classId,reward.objId,reward.valNum);
                ItemIcon item = IconFact.CreateRewardItemIcon(tempReward, false, null);
                UITools.AddChild(item.gameObject,m_grid.gameObject);
                if (tempReward.ClassId == (int) DictClassEnum.Goods)
                {
                    string qualityColor = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(tempReward.ObjId).goodsQualityId);
                    item.SetRewardItemNameColorWithQuality(qualityColor,UICommon.GetItemName(tempReward));
                }
                //名称显示
                if (tempReward.ClassId == (int)DictClassEnum.Player)
                {
                    item.SetNameShow(true);
                }
                item.EnableCollider = true;
                item.transform.gameObject.AddComponent<UIDragScrollView>();
                item.SetShowGoodsTip();
            }

            m_grid.enabled = true;
            m_grid.Reposition();
        }

        public void OnClickGetBtn()
        {
            // Sends 2 together with the day stored by InitBoxPage; the reply comes back through
            // CallBackBoxSign.
            ActivityManager.Instance.GetMonthSign(2, m_day, CallBackBoxSign, null);
        }

        public void CallBackBoxSign(int errorCode,object extraObj,object customObj)
        {
            // A non-zero error code leaves the page as it is.
            if (errorCode == 0)
            {
                // extraObj is read as GetDailySignInfo, and each object in it becomes a Reward for
                // the reward page.
                ActivityManager.GetDailySignInfo data = extraObj as ActivityManager.GetDailySignInfo;
                List<Reward> rewards = new List<Reward>();
                foreach (var singleObject in data.objList)
                {
                    rewards.Add(new Reward(singleObject.classId,singleObject.objId,singleObject.valNum));
                }
                BoxManager.intance.CreatGetRewardPage(rewards);
                // Switches to the claimed state so the same box can't be claimed again from this
                // page.
                m_hadGet.gameObject.SetActive(true);
                m_noGet.gameObject.SetActive(false);
                m_getBtn.gameObject.SetActive(false);
                if (m_updateBox != null)
                {
                    m_updateBox(m_curBoxNum);
                }
            }
        }

        public void OnClickReSignBtn()
        {
            // The balance is checked on the client; if it is too low, a message box is shown and
            // no request is sent.
            var rubyNum = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby);
            if (rubyNum < m_costNum)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("activity", "rubyNotEnough"));
                return;
            }
            ActivityManager.Instance.ReMonthSign(CallBackReSign, null);
        }

        public void CallBackReSign(int errorCode,object extraObj,object customObj)
        {
            if (errorCode == 0)
            {
                // The reply carries both the granted objects and the next re-sign cost, which is
                // passed on before the page closes.
                var data = extraObj as ActivityManager.ReMonthSignInfo;
                var rewards = new List<Reward>();
                foreach (var singleObject in data.objList)
                {
                    rewards.Add(new Reward(singleObject.classId,singleObject.objId,singleObject.valNum));
                }
                BoxManager.intance.CreatGetRewardPage(rewards);
                if (m_updateCost != null)
                {
                    m_updateCost(data.reSignCost);
                }
                this.Close();
            }
        }
    }
}
