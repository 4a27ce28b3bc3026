/*
 * Shows one ride skill in the skill list: its icon, name, level, lock state with the needed
 * quality, and a selection mark. Clicking the cell flips the selection. When selected, the cell
 * marks itself in the parent UIRideSkillList and fills the shared description panel under the ride
 * page, reusing that panel or creating it, and hands it RreshInfo and ClickBgToCloseDes as
 * callbacks. When deselected, it clears that panel's container. RreshInfo re-runs Init after an
 * upgrade.
 */
using UnityEngine;

namespace CysaVel.UI
{
	public class UIRideSkillCell : MonoBehaviour
	{
		public UIWidget m_SkillWg;
		public UILabel m_RideSkillNameLb;
		public UILabel m_LevelTxtLb;
		public UILabel m_SkillLvLb;
		public UIWidget m_Mask;
		public GameObject m_level;
		public GameObject m_Condition;
		public UILabel m_ConditionLb;
		public UISprite m_SelectedSp;
		public UISprite m_LockSp;
        public GameObject m_Effect;
		private bool m_IsSelected = false;
		private RideSkill m_RideSkill;

		/// <summary>
		/// Reads the skill set by Init, so Init must run first.
		/// </summary>
		public int RideSkillId {
			get{
				return m_RideSkill.Id;
			}
		}

		public bool Selected
		{
			get{
				return m_IsSelected;
			}
			set{
				// The selection sprite follows the flag, so setting Selected is enough to update
				// the view.
				m_IsSelected = value;
				m_SelectedSp.gameObject.SetActive(m_IsSelected);
			}
		}

		public void Init(RideSkill skill)
		{
			m_RideSkill = skill;
			m_RideSkillNameLb.text = m_RideSkill.Name;
			m_SkillLvLb.text = LanguageManager.Instance.GetText("common","level") + m_RideSkill.Level.ToString();
			m_SelectedSp.gameObject.SetActive(false);

            // The icon holder is cleared first, so repeated Init calls, such as from RreshInfo, do
            // not stack icons.
            UITools.CleanParentChlid(m_SkillWg.gameObject);
            SkillIcon Icon = IconFact.CreateSkillIcon(m_RideSkill.Id, null); 
            UITools.AddChildAutoDepth(Icon.gameObject, m_SkillWg);
            if (m_RideSkill.IsUnlock)
            {
				m_LockSp.gameObject.SetActive(false);
                m_Condition.gameObject.SetActive(false);
                m_level.gameObject.SetActive(true);
            }
            else
			{
				m_LockSp.gameObject.SetActive(true);
                m_Condition.gameObject.SetActive(true);
                m_level.gameObject.SetActive(false);
				// Locked skills show the needed ride quality in the localized template in place of
				// the level.
				m_ConditionLb.text = string.Format(LanguageManager.Instance.GetText("ride", "needQua"), skill.NeedRideQuality);
			}
		}

		public void AddDragScrollView(UIScrollView scrollView)
		{
			// Each call adds another drag component.
			UIDragScrollView dragScrollView = m_Mask.gameObject.AddComponent<UIDragScrollView>();
			dragScrollView.scrollView = scrollView;
		}

        public void OnClickIconWg()
        {
            Selected = !Selected;
            UIPage go = UIPageManager.Instance.GetPage("Ride/UIRidePage");
            UIRidePage rideBreed = go as UIRidePage;
            if (Selected)
            {
                if (go)
                {
                    // An existing panel is found by this path and reused. A new one is named
                    // "UIRideSkillDes" so later clicks find it here.
                    Transform tran = go.transform.FindChild("ForeFrame/RideSkillDes/UIRideSkillDes");
                    UIRideSkillList parent = base.gameObject.GetComponentInParent<UIRideSkillList>();
                    if (parent)
                    {
                        parent.SetChildSelected(this.RideSkillId, true);
                    }
                    if (tran)
                    {
                        GameObject go2 = tran.gameObject;
                    
                        UIRideSkillDes rideSkillDes = go2.GetComponent<UIRideSkillDes>();
                        rideSkillDes.InitRideSkill(m_RideSkill,UIRideSkillDes.ShowType.RideSkillLevelUp);
                        // SetRreshCellCallBack replaces the panel's refresh callback, so a reused
                        // panel reports upgrades to the last clicked cell.
                        rideSkillDes.SetRreshCellCallBack(RreshInfo);
                        rideSkillDes.ClickBgCallBack = ClickBgToCloseDes;
                    }
                    else
                    {
                        Transform tran2 = rideBreed.transform.FindChild("ForeFrame/RideSkillDes");
                        if (tran2)
                        {
                            GameObject skilldesGO = UITools.CreatObj("UI/Pages/Ride/UIRideSkillDes");

                            skilldesGO.name = "UIRideSkillDes";
                            UIRideSkillDes skilldes = skilldesGO.GetComponent<UIRideSkillDes>();
                            skilldes.InitRideSkill(m_RideSkill,UIRideSkillDes.ShowType.RideSkillLevelUp);
                            skilldes.SetRreshCellCallBack(RreshInfo);
                            UITools.AddChildAutoDepth(skilldesGO, tran2.GetComponent<UIWidget>());
                            skilldes.ClickBgCallBack = ClickBgToCloseDes;
                        }
                    }
                }
            }
            else
            {
                if (go)
                {
                    Transform tran = rideBreed.transform.FindChild("ForeFrame/RideSkillDes");
                    // Deselecting removes every child of the description container, which closes
                    // the panel.
                    UITools.CleanParentChlid(tran.gameObject);
                }
            }
        }

        public void ClickBgToCloseDes()
        {
            Selected = false;
        }

        public void RreshInfo(RideSkill skill)
        {
            // Refreshes for other skills are ignored.
            if (skill.Id == this.RideSkillId)
            {
                Init(skill);
            }
        }

        public void ShowActiveEffect()
        {
            GameObject effect = UITools.CreatEffect("tubiaoshanliang_fy", 0);
            UITools.AddChildSafe(effect, m_Effect);
        }
	}
}
