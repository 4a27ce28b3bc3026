/*
 * Shows the union welfare reward box and lets the union leader claim the daily leader reward. Init
 * sets the description and chooses which claim button to show. It then lists the rewards as icons
 * in a scrollable grid. A click on the claim button either shows a tip or sends the claim request.
 * ClickCallBack shows the received items and swaps the claim button for the claimed one. Members
 * who are not the leader only see the member button and cannot claim.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.UI;
using ProtoBuf;
using CysaVel.PB;

namespace CysaVel
{
    public class UIUnionWelfareBox : UIPage
    {
        public UILabel m_des;
        public UIScrollView m_scrollView;
        public UIGrid m_grid;
        public GameObject m_memberBtn;
        public GameObject m_leaderGetBtn;
        public GameObject m_leaderOkBtn;
        public List<UILabel> m_btnLab;
        /// <summary>
        /// Taken from RewardsInfo.isCanGet: only the player for whom that flag is true gets the
        /// claim buttons and the leader description.
        /// </summary>
        bool m_isLeader;
        /// <summary>
        /// Claim state from RewardsInfo.type. 0 means claimable, 1 means already claimed, and 2
        /// means the reward is shown as claimable but cannot be claimed yet.
        /// </summary>
        int m_isGet;
        /// <summary>
        /// Set only by state 2. Once true, OnClickGetBtn shows a tip and sends no request.
        /// </summary>
        bool m_isFirstDay;
        
        public void Init(UnionManager.RewardsInfo info)
        {
            m_isLeader = info.isCanGet;
            if (m_isLeader)
            {
                // The leader description is a format string; the current player's nickname fills
                // its first placeholder.
                m_des.text = string.Format(LanguageManager.Instance.GetText("union", "leaderDes"), UserManager.Instance.CurPlayer.NickName);
                //判断是否领取
                m_isGet = info.type;
                m_memberBtn.SetActive(false);
                // Any type other than 0, 1 or 2 leaves both leader buttons in whatever state the
                // prefab gave them.
                switch (m_isGet)
                {
                    case 0:
                        m_leaderGetBtn.SetActive(true);
                        m_leaderOkBtn.SetActive(false);
                        break;
                    case 1:
                        m_leaderGetBtn.SetActive(false);
                        m_leaderOkBtn.SetActive(true);
                        break;
                    case 2: //如果是第一天就是显示可领取只是不能领取
                        m_isFirstDay = true;
                        m_leaderGetBtn.SetActive(true);
                        m_leaderOkBtn.SetActive(false);
                        break;
                }
            }
            else
            {
                m_des.text = LanguageManager.Instance.GetText("union", "commonDes");
                m_memberBtn.SetActive(true);
                m_leaderGetBtn.SetActive(false);
                m_leaderOkBtn.SetActive(false);
            }
            // m_btnLab must hold at least three labels, in the order claim, claimed, OK.
            m_btnLab[0].text = LanguageManager.Instance.GetText("lastZh", "getLab");
            m_btnLab[1].text = LanguageManager.Instance.GetText("lastZh", "hadGet");
            m_btnLab[2].text = LanguageManager.Instance.GetText("lastZh", "okLab");
            ShowItem(info.rewards);
        }

        //显示物品
        public void ShowItem(List<PB.SelectedItem> rewards)
        {          
            // Each reward becomes its own icon added to the grid. Existing grid children are not
            // removed first.
            foreach (PB.SelectedItem item in rewards)
            {
                Reward reward = new Reward(item.classId, item.objId, item.number);
                ItemIcon icon = IconFact.CreateRewardItemIcon(reward);
                UITools.AddChild(icon.gameObject, m_grid.gameObject);
                icon.transform.localScale = new UnityEngine.Vector3(0.8f, 0.8f, 0.8f);
                // Rewards with class 2 look up their goods model, so the item name can be coloured
                // by its quality.
                if (reward.ClassId == 2)
                {
                    string color = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(reward.ObjId).goodsQualityId);
                    icon.SetRewardItemNameColorWithQuality(color, UICommon.GetItemName(reward));
                }
                icon.SetNameShow(false);
                icon.EnableCollider = true;
                // The collider plus UIDragScrollView make a drag that starts on an icon scroll the
                // parent scroll view.
                icon.transform.gameObject.AddComponent<UIDragScrollView>();
                icon.SetShowGoodsTip();
            }
            // The grid is enabled before Reposition so that it lays out all the newly added icons
            // at once.
            m_grid.enabled = true;
            m_grid.Reposition();
        }

        //领取奖励
        public void OnClickGetBtn()
        {
            // In the first-day state the button only explains why the reward cannot be claimed
            // yet; no request is sent.
            if (m_isFirstDay)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "rewardTip"));
                return;
            }
            UnionManager.Instance.CSGetBangZhuReward(ClickCallBack);
        }

        /// <summary>
        /// Response to the leader reward claim. On success, extraObj is expected to be a list of
        /// SelectedItem. Other error codes change nothing here.
        /// </summary>
        public void ClickCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == (int)DictNetErrorEnum.SUCCESS)
            {
                List<PB.SelectedItem> rewards = extraObj as List<PB.SelectedItem>;
                List<Reward> infos = new List<Reward>();
                foreach (PB.SelectedItem item in rewards)
                {                 
                    infos.Add(new Reward(item.classId, item.objId, item.number));
                }
                // The same class, object and count triples used in ShowItem are converted to
                // Reward objects for the popup.
                BoxManager.intance.CreatGetRewardPage(infos);
                // The claim button is swapped for the claimed button, so the page matches state 1
                // without being reopened.
                m_leaderGetBtn.gameObject.SetActive(false);
                m_leaderOkBtn.SetActive(true);
            }
        }
        //不能领取按钮
        public void OnClickOkBtn()
        {
            // Pressed on the claimed or non-claimable button; it only shows an explanatory tip.
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "getTip"));
        }
    }
}
