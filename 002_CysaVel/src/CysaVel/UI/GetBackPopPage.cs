/*
 * Confirmation popup for buying back rewards with either gold or ruby. The opener passes a "type"
 * option that DoOpen reads into the cost type. The opener must then call GetRewards, which builds
 * the reward list, reads the player's balance and calls Init to draw the page. The OK button
 * checks the balance, sends the request through GetBackManager and, on a successful reply, shows
 * the rewards, fires the caller's refresh delegate and closes the page.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class GetBackPopPage : UIPage
    {
        public UISprite m_titlePic;
        public UILabel m_leftLabel;
        public UISprite m_costPic;
        public UILabel m_rightLabel;
        public UILabel m_okBtnText;
        public UILabel m_cancelBtnText;
        public UIScrollView m_scrollView;
        public UIGrid m_grid;
        /// <summary>
        /// Both arrays are indexed by m_costType, so the cost type must be 0 or 1.
        /// </summary>
        string[] titlePicName = new string[2] { 
            "shuhui_txt_tongxianshuhui",
            "shuhui_txt_yuanbaoshuhui"
        };
        string[] costPicName = new string[2] { 
            "pu_img_tongqian",
            "pu_img_yuanbao"
        };
        /// <summary>
        /// The opener assigns this delegate. GetBackCallBack acts on a success only when it is set.
        /// If it is null, a successful reply shows nothing and the page stays open.
        /// </summary>
        public delegate void UpDateList();
        public UpDateList m_updateList;
        int m_firstType = 0;   //上级类型
        int m_costType = 0;     //0桃子1宝石
        int m_type = 0;    //具体类型
        long m_costMoney = 0;
        long m_haveMoney = 0;
        /// <summary>
        /// This list is rebuilt by GetRewards. Init uses it for the icons, and the success callback
        /// passes it to the attention page.
        /// </summary>
        List<Reward> m_thisRewards = new List<Reward>();


        protected override void DoOpen()
        {
            base.DoOpen();
            // With no options the cost type stays at 0, which means gold. int.Parse throws if the
            // "type" value is not numeric.
            if (m_options.Count != 0)
            {
                this.m_costType = int.Parse(m_options["type"]);
            }
        }

        /// <summary>
        /// This must run after DoOpen, because both the reward halving and the balance lookup
        /// depend on m_costType.
        /// </summary>
        public void GetRewards(List<SelectedItem> allRewards, long cost, int firstType, int type = 0)
        {
            m_thisRewards.Clear();
            m_costMoney = cost;
            m_firstType = firstType;
            m_type = type;
            if (allRewards != null)
            {
                foreach (SelectedItem s in allRewards)
                {
                    Reward r;
                    // Gold buy-back grants half of each reward, rounded down but never below 1.
                    // For example, 5 gives 2 and 1 gives 1. Ruby buy-back grants the full amount.
                    if (m_costType == 0)
                    {
                        int halfNum = s.number / 2;
                        if (halfNum < 1) halfNum = 1;
                        r = new Reward(s.classId, s.objId, halfNum);
                    }
                    else
                    {
                        r = new Reward(s.classId, s.objId, s.number);
                    }
                    m_thisRewards.Add(r);
                }
            }
            // The balance is stored here and checked later in OnClickOKBtn, so a balance change
            // while the popup is open is not seen.
            if (m_costType == 0)
            {
                m_haveMoney = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold);
            }
            else
            {
                m_haveMoney = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby);
            }
            Init();
        }

        public void Init()
        {
            m_titlePic.spriteName = titlePicName[m_costType];
            m_titlePic.MakePixelPerfect();

            m_leftLabel.text = LanguageManager.Instance.GetText("getback", "isCost");
            m_costPic.spriteName = costPicName[m_costType];
            m_costPic.MakePixelPerfect();

            // The "useMoney" text must contain a {0} placeholder, which receives the cost.
            m_rightLabel.text = string.Format(LanguageManager.Instance.GetText("getback", "useMoney"), m_costMoney);

            m_okBtnText.text = LanguageManager.Instance.GetText("getback", "ok");
            m_cancelBtnText.text = LanguageManager.Instance.GetText("getback", "cancel");


            foreach (Reward r in m_thisRewards)
            {
                ItemIcon item = IconFact.CreateRewardItemIcon(r);
                UITools.AddChild(item.gameObject, this.m_grid.gameObject);

                // Class id 2 looks up the goods quality to color the item name. Class id 0 only
                // turns on the name display.
                if (r.ClassId == 2)
                {
                    string color = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(r.ObjId).goodsQualityId);
                    item.SetRewardItemNameColorWithQuality(color, UICommon.GetItemName(r));
                }
                if (r.ClassId == 0)
                {
                    item.SetNameShow(true);
                }
                item.EnableCollider = true;

                // Each icon gets a drag forwarder so that dragging on an icon still scrolls the
                // list.
                item.transform.gameObject.AddComponent<UIDragScrollView>();
                item.SetShowGoodsTip();
            }
            // The grid is enabled before Reposition so that the newly added icons are laid out.
            this.m_grid.enabled = true;
            this.m_grid.Reposition();
        }

        public void OnClickOKBtn()
        {
            // An equal balance is enough. When the balance is short, the popup shows a gold or
            // ruby message that matches the cost type.
            if (m_haveMoney >= m_costMoney)
            {
                GetBackManager.GetBackInfo info = new GetBackManager.GetBackInfo();
                info.firstType = this.m_firstType;
                // The request carries the cost type as its type and the specific get-back type as
                // its taskId.
                info.type = this.m_costType;
                info.taskId = this.m_type;
                GetBackManager.Instance().SendGetBack(info, GetBackCallBack);
            }
            else
            {
                if (m_costType == 0)
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("getback", "goldNot"));
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("getback", "rubyNot"));
                }
            }
        }

        public void OnClickCancelBtn()
        {
            this.Close();
        }

        public void GetBackCallBack(int errorCode, object extraObj, object customObj)
        {
            // Any nonzero error code leaves the popup open and changes nothing.
            if (errorCode == 0)
            {
                if (m_updateList != null)
                {
                    GameObject go = UITools.CreatObj("UI/Pages/Task/TaskRewardAttentionPage");
                    TaskRewardAttentionPage attentionPage = go.GetComponent<TaskRewardAttentionPage>();
                    UIAttentionPageManager.Instance.OpenPage(attentionPage, false);
                    attentionPage.SetReward(m_thisRewards);

                    m_updateList();

                    // Every success except type 5 sends the home-page experience animation event.
                    if (m_type != 5)
                    {
                        SEvt_UI_HomePageExpAni msg = new SEvt_UI_HomePageExpAni();
                        SceneEventManager.SendEvent(msg);
                    }
                    this.Close();
                }
            }
        }
    }
}
