/*
 * Explains the ring task rewards and today's remaining runs, and starts the task flow on confirm.
 * Opening the page sends a request for ring task data. It then fills the labels, a grid of per-run
 * rewards scaled by the VIP bonus, the section box captions and the remaining run count. Confirm
 * either starts guided play when already in a team or opens the team page for this purpose, and
 * tapping a box opens a popup listing that section's rewards.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{

    public class UIRingTaskPage : UIPage
    {
        public UILabel m_titleLb;
        public UILabel m_onceRewardLb;
        public UILabel m_bonusRewardLb;
        public UILabel m_leftTimesLb;
        public UILabel m_buttonLb;

        public UILabel m_leftTimes;
        public UIGrid m_onceRewardGrid;

        public List<UILabel> m_rewardBoxNames;

        /// <summary>
        /// Init runs right after the request is sent and reads RingTaskInfo as it stands at that
        /// moment.
        /// </summary>
        protected override void DoOpen()
        {
            // 发送获取环任务数据
            RingTaskManager.Instance.SendGetRingTaskInfo();
            base.DoOpen();
            Init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            m_titleLb.text = LanguageManager.Instance.GetText(@"ringTask", @"rewardIntro");
            m_onceRewardLb.text = LanguageManager.Instance.GetText(@"ringTask", @"introContent1");
            m_bonusRewardLb.text = LanguageManager.Instance.GetText(@"ringTask", @"introContent2");
            m_leftTimesLb.text = LanguageManager.Instance.GetText(@"ringTask", @"todayLeftTimes");
            m_buttonLb.text = LanguageManager.Instance.GetText(@"common", @"OK");

            //奖励固定原型大小
            float itemImgScale = 0.7f;
            //vip加成物品
            float rewardExtra = 1f + float.Parse(VipManager.Instance.GetVipRight(DictVipRightEnum.CirculationTaskBaseRewardExtra, -1));
            //完成奖励
            List<Reward> onceRewardlist = RingTaskManager.Instance.GetOnceTaskRewardList();
            // Each count is multiplied by 1 plus the VIP bonus and truncated to int; with a bonus
            // of 0.2, 10 becomes 12 and 7 becomes 8 (8.4 truncated). Class 2 keeps its base count.
            foreach (var item in onceRewardlist)
            {
                float itemExtra = rewardExtra;
                //玩家经验不加成
                if (item.ClassId == 2)
                {
                    itemExtra = 1f;
                }

                ItemIcon itemIcon = IconFact.CreateItemIcon(item.ClassId, item.ObjId, null);
                itemIcon.SetRewardItemNum((int)(item.Num * itemExtra));
                itemIcon.SetRewardItemNameColorWithQuality("ffffff",UICommon.GetItemName(item));
                itemIcon.m_NameLb.fontSize = 30;
                itemIcon.m_NameLb.color = new Color(1, 1, 1, 1);

                UITools.AddChildAutoDepth(itemIcon.gameObject, m_onceRewardGrid.GetComponent<UIWidget>());
                itemIcon.transform.localScale = new Vector3(itemImgScale, itemImgScale, itemImgScale);
            }
            // Repositioned once after every icon has been parented and scaled to 0.7.
            m_onceRewardGrid.Reposition();


            //宝箱奖励
            for (int i = 0; i < m_rewardBoxNames.Count; i++)
            {
                // Box i shows the run count needed for section i + 1, so the first caption belongs
                // to section 1.
                m_rewardBoxNames[i].text = RingTaskManager.Instance.GetSectionRewardNeedTimes(i + 1).ToString() + LanguageManager.Instance.GetText("ringTask", "ci");
            }

            //今日剩余次数
            PlayMethodCirculationTaskSimpleInfo ringTask = RingTaskManager.Instance.RingTaskInfo;
            // Shown as remaining over total.
            m_leftTimes.text = ringTask.leftUseCount.ToString() + @"/" + ringTask.totleUseCount.ToString();
        }

        /// <summary>
        /// 确定按钮点击
        /// </summary>
        public void OnConfirmClick()
        {
            // With zero or fewer runs left, only a notice is shown.
            PlayMethodCirculationTaskSimpleInfo ringTask = RingTaskManager.Instance.RingTaskInfo;
            //剩余环任务使用次数少于0
            if (ringTask.leftUseCount <= 0)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText(@"ringTask", @"ringtaskUseOff"));
                return;
            }
            //组队自动战斗
            if (TeamManager.Instance.IsInTeam)
            {
                // In a team the task is guided straight away. Otherwise the page stack is closed
                // down to the bottom, and the team page opens with the ring task purpose id in its
                // argument string.
                RingTaskManager.Instance.OnGuideRingTask();
            }
            else
            {
                UIPageManager.Instance.ClosePagesRetainBottom();
                UIPageManager.Instance.OpenPage("Team/UITeamPage", @"purpose=" + (int)DictTeamPurposeEnum.Ring_Task, true);
            }
        }

        /// <summary>
        /// 奖励宝箱点击事件
        /// </summary>
        public void OnRewardBoxClick(GameObject obj)
        {
            // The box object's name must parse as an integer, and that number is the section id
            // whose rewards the popup lists.
            int id = int.Parse(obj.name);
            List<Reward> rewardList = RingTaskManager.Instance.GetSectionRewardList(id);
            UIPage popPage = UIPageManager.Instance.OpenPage(@"Activity/MonthSign/SignCommonPop", string.Empty, true);
            (popPage.GetComponent<SignCommonPop>()).InitRingTaskRewardPage(rewardList);
        }
    }
}
