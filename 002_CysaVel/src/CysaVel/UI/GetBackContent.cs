/*
 * One row of the get-back list. Init fills the labels, icon and both costs from a RedemptionInfo
 * and keeps its selected items. The two buttons open GetBackPopPage with those items and either
 * the gold or the ruby cost. The popup then calls DestroyObj, which removes the row and notifies
 * the owning page through m_updateList.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class GetBackContent : MonoBehaviour 
    {
        public delegate void UpDateList();

        public UILabel m_normalText;
        public UILabel m_diamondText;
        public UILabel m_taskText;
        public UILabel m_taskNum;
        public UILabel m_expText;
        public UILabel m_rewardText;

        /// <summary>
        /// GetBackPage sets this to its RefreshPage, so the page hears about each removed row.
        /// </summary>
        public UpDateList m_updateList;

        public UITextureWrap m_taskIcon;

        int m_type;
        // 已选奖励
        List<SelectedItem> m_rewards = new List<SelectedItem>();

        int m_rubyCost;
        long m_goldCost;

        // 任务icon 资源名称
        private string[] taskIconName = new string[] {"jianglilingqu","tili","xiaofeiyuanbao","zhandui"};

        /// <summary>
        /// Needs info.selectedItem to hold at least one entry, because the item label is built from
        /// the first one; GetBackPage creates rows only for entries like that.
        /// </summary>
        public void Init(RedemptionInfo info)
        {
            m_rewards.Clear();
            m_type = info.id;

            DictGetbackinfo.Model model = DictDataManager.Instance.dictGetbackinfo.GetModel(info.id);

            m_normalText.text = LanguageManager.Instance.GetText("getback", "moneyGet");
            m_diamondText.text = LanguageManager.Instance.GetText("getback", "diamondGet");
            m_taskText.text = model.taskName;
            m_taskNum.text = string.Format(LanguageManager.Instance.GetText("getback", "getNum"), info.num);

            m_taskIcon.ResourcePath = "TaskIcon/" + model.taskIcon;

            m_rubyCost = info.totalCostRuby;
            m_goldCost = info.totalCostGold;

            m_rewards.AddRange(info.selectedItem);

            Reward rew = new Reward(m_rewards[0].classId, m_rewards[0].objId, m_rewards[0].number);

            // The quantity depends on the totals. For example, with expTotal 0 and powerTotal 5
            // the label shows the first item's name, then x, then info.num. If both totals are
            // zero the label is hidden.
            if (info.expTotal > 0)
            {
                m_expText.text = UICommon.GetItemName(rew) + "x" + info.expTotal.ToString();
            }
            else if (info.powerTotal > 0)
            {
                m_expText.text = UICommon.GetItemName(rew) + "x" + info.num.ToString();
            }
            else
            {
                m_expText.gameObject.SetActive(false);
            }

        }

        public void OnClickNormalBtn()
        {
            UIPage page = UIPageManager.Instance.OpenPage("GetBack/GetBackPopPage", "type=" + 0, true);
            page.GetComponent<GetBackPopPage>().m_updateList = DestroyObj;
            page.GetComponent<GetBackPopPage>().GetRewards(m_rewards, m_goldCost, 2, m_type);
        }

        public void OnClickDiamondBtn()
        {
            UIPage page = UIPageManager.Instance.OpenPage("GetBack/GetBackPopPage", "type=" + 1, true);
            page.GetComponent<GetBackPopPage>().m_updateList = DestroyObj;
            page.GetComponent<GetBackPopPage>().GetRewards(m_rewards, m_rubyCost, 2, m_type);
        }

        /// <summary>
        /// Unity defers Destroy until the end of the frame, so the callback below still runs on
        /// this component.
        /// </summary>
        public void DestroyObj()
        {
            Destroy(this.gameObject);

            if (m_updateList != null)
            {
                m_updateList();
            }
        }

    }
}
