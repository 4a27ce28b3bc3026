/*
 * Shows the current ride's skills as a scrolling grid of cells, with a title, the remaining skill
 * points and a reset button. Init caches the ride and its skill list, fills the labels and
 * rebuilds the grid, and RreshData runs Init again with RideManager's current ride. A reset shows
 * a confirm box with the ruby cost, checks the player's rubies, then asks RideManager to reset;
 * its callback refreshes this list and the ride page. SetChildSelected and ShowEffect find cells
 * among the grid's children by skill id.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIRideSkillList : MonoBehaviour
    {
        public UILabel m_TitleLb;
        public UILabel m_SkillPointLb;
        public UIScrollView m_ScrollView;
        public UIGrid m_Grid;
        public UILabel m_ResetLb;

        private Ride m_Ride;
        /// <summary>
        /// Filled in Init from the ride; OnClickReset and SetChildSelected read it, so Init must
        /// run before either.
        /// </summary>
        private List<RideSkill> m_Skils;

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="ride"></param>
        public void Init(Ride ride)
        {
            m_Ride = ride;

            m_TitleLb.text = LanguageManager.Instance.GetText(@"ride", @"rideSkill");
            // Reads as the localized skill point word, then a localized colon, then the ride's
            // remaining points.
            m_SkillPointLb.text = LanguageManager.Instance.GetText(@"ride", @"skillPoint") + LanguageManager.Instance.GetText(@"symbol", @":") + m_Ride.LeftSkillPoint.ToString();
            m_ResetLb.text = LanguageManager.Instance.GetText(@"common", @"reset");

            m_Skils = m_Ride.GetSkills();
            int count = m_Skils.Count;
            InitSkillList();
        }

        /// <summary>
        /// 初始化技能列表
        /// </summary>
        private void InitSkillList()
        {
            // Old cells are removed first, so calling Init again, as RreshData does, does not
            // stack duplicate cells.
            UITools.CleanParentChlid(m_Grid.gameObject);

            int index = 0;
            foreach (RideSkill item in m_Skils)
            {
                // Each skill gets one cell named by its index, and a cell only joins the grid if
                // it carries UIRideSkillCell.
                GameObject obj = UITools.CreatObj("UI/Pages/Ride/UIRideSkillCell");
                obj.name = index.ToString();
                if (obj)
                {
                    UIRideSkillCell uiRideSkillCell = obj.GetComponent<UIRideSkillCell>();
                    if (uiRideSkillCell)
                    {
                        uiRideSkillCell.Init(item);
                        uiRideSkillCell.AddDragScrollView(m_ScrollView);
                        UITools.AddChild(obj, m_Grid.gameObject);
                    }
                }
                ++index;
            }
            // The grid is repositioned once after all cells are added, so the layout covers every
            // child.
            m_Grid.enabled = true;
            m_Grid.Reposition();
        }

        /// <summary>
        /// 刷新技能点
        /// </summary>
        public void RreshSkillPoint()
        {
            // Re-reads the ride from RideManager so the count matches the ride after a server-side
            // reset.
            m_Ride = RideManager.Instance.CurPlayerRide;
            m_SkillPointLb.text = m_SkillPointLb.text = LanguageManager.Instance.GetText(@"ride", @"skillPoint") + LanguageManager.Instance.GetText(@"symbol", @":") + m_Ride.LeftSkillPoint.ToString(); ;
        }

        /// <summary>
        /// 点击重置
        /// </summary>
        public void OnClickReset()
        {
            // Reset is only offered if some skill is above level 1; if every skill is at level 1,
            // or the list is empty, the player just gets a notice.
            bool is_skill_valid = false;
            foreach (RideSkill skill in m_Skils)
            {
                if (skill.Level > 1)
                {
                    is_skill_valid = true;
                    break;
                }
            }

            if (!is_skill_valid)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText(@"ride", @"rideskillPointHaveReset"));
            }
            else
            {
                BoxManager.intance.CreatNeedEcomTwoBtnBox(LanguageManager.Instance.GetText(@"ride", @"resetRideSkillPoint"), ShowEconomyEnum.Ruby, RideManager.Instance.CurPlayerRide.GetResetSkillPointCostRuby().ToString(),
              LanguageManager.Instance.GetText(@"ride", @"reapportionPoint"), new BoxManager.BoxDel(ToDoReset), LanguageManager.Instance.GetText(@"common", @"notice"));
            }
        }

        /// <summary>
        /// Runs with the confirm box answer, and a decline does nothing. Before the request goes
        /// out, the ruby balance is checked against the same cost the box showed.
        /// </summary>
        private void ToDoReset(bool isYes)
        {
            if (isYes)
            {
                if (UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Ruby) >= RideManager.Instance.CurPlayerRide.GetResetSkillPointCostRuby())
                {
                    RideManager.Instance.SkillsReset(ResetCallBack, null);
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText(@"common", @"noRuby"));
                }
            }
        }

        /// <summary>
        /// 重置回调
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="extraObj"></param>
        /// <param name="customObj"></param>
        public void ResetCallBack(int errorCode, object extraObj, object customObj)
        {
            // Only error code 0 refreshes anything; then the point label, this list and the ride
            // page are all rebuilt from RideManager's current ride.
            if (errorCode == 0)
            {
                RreshSkillPoint();

                RreshData();
                UIPage page = UIPageManager.Instance.GetPage("Ride/UIRidePage");
                if (page)
                {
                    UIRidePage p = (object)page as UIRidePage;
                    p.RefreshData(RideManager.Instance.CurPlayerRide, false);
                }
            }
        }

        /// <summary>
        /// Selects the cell whose RideSkillId equals ChildId and deselects all others, reading grid
        /// children by index up to the skill count.
        /// </summary>
        public void SetChildSelected(int ChildId, bool IsSelected)
        {
            for (int i = 0; i < m_Skils.Count; i++)
            {
                GameObject child = m_Grid.GetChild(i).gameObject;
                UIRideSkillCell cell = child.GetComponent<UIRideSkillCell>();
                if (cell.RideSkillId == ChildId)
                {
                    cell.Selected = true;
                }
                else
                {
                    cell.Selected = false;
                }
            }
        }

        public void RreshData()
        {
            m_Ride = RideManager.Instance.CurPlayerRide;
            Init(m_Ride);
        }
        /// <summary>
        /// Slides the panel to x = -300, keeping y and z, while fading alpha from 1 to 0, both over
        /// 0.3 seconds.
        /// </summary>
        public void ToDoClose()
        {
            TweenPosition tweenPos = base.gameObject.AddComponent<TweenPosition>();
            tweenPos.from = base.gameObject.transform.localPosition;
            tweenPos.to = new Vector3(-300, base.gameObject.transform.localPosition.y, base.gameObject.transform.localPosition.z);
            tweenPos.duration = 0.3f;
            tweenPos.PlayForward();
            TweenAlpha tweenalpha = base.gameObject.AddComponent<TweenAlpha>();
            tweenalpha.from = 1;
            tweenalpha.to = 0;
            tweenalpha.duration = 0.3f;
            tweenalpha.PlayForward();
        }
        /// <summary>
        /// Walks every grid child, skips any without a cell, and plays the active effect on each
        /// cell matching skillId.
        /// </summary>
        public void ShowEffect(int skillId)
        {
            for (int i = 0; i < m_Grid.transform.childCount; i++)
            {
                GameObject child = m_Grid.GetChild(i).gameObject;
                UIRideSkillCell cell = child.GetComponent<UIRideSkillCell>();
                if (cell && cell.RideSkillId == skillId)
                {
                    cell.ShowActiveEffect();
                }
            }
        }
    }
}
