/*
 * Displays one ride skill in detail. In level-up mode, for an unlocked skill, it also shows the
 * next-level cost and an upgrade button. OnClickLevelUp checks module unlock, a pending request,
 * max level, gold, skill points and the ride's level, in that order, and either shows a popup for
 * a failed cost or level check or sends SkillLevelUp. On success, OnUpCallBack passes the new
 * skill to the cell callback, redraws itself, and refreshes the open ride page's labels and skill
 * points without rebuilding its model.
 */
using System;

using UnityEngine;

namespace CysaVel.UI
{
	public class UIRideSkillDes : MonoBehaviour
	{
		public UIWidget m_SkillWg;
		public UILabel m_SkillName;
		public UILabel m_SkillType;
		public UILabel m_SkillLevel;
		public UILabel m_SkillDes;
		public UILabel m_SkilUnLockDes;
		public UILabel m_Type;
		public UILabel m_Level;
		public UISprite m_OutBg;
		public UISprite m_InnerBg;
		public GameObject m_RideSkillUp;
        public UILabel m_RideSkillPointLb;
        public UILabel m_RideSkillUpCoin;
        public UISprite m_RideSkillCostSp;
        public UISprite m_UpBtnSp;
        public UILabel m_UpLb;
		public UIWidget m_Lock;
        public GameObject m_effect;
		/// <summary>
		/// Set by the cell that opened or reused the panel; each set replaces the previous
		/// callback.
		/// </summary>
		private RreshCellCallBack m_CallBack;
		private RideSkill m_RideSkill;
        /// <summary>
        /// Blocks further upgrade clicks while a request is pending; it is reset when any reply
        /// arrives.
        /// </summary>
        private bool m_IsCanUp = true;
		private ShowType m_ShowTyp;
		public enum ShowType
		{
			Unknow = -1,
			RideSkillLevelUp = 0,
			RideSkillDes = 1,
		} 
		
		private EventDelegate.Callback m_ClickBgCallBack;

		/// <summary>
		/// Write-only. It adds the callback to the m_Lock button's onClick when that object has a
		/// UIButton.
		/// </summary>
		public EventDelegate.Callback ClickBgCallBack
		{
			set
			{
				m_ClickBgCallBack = value;
				UIButton uiButton = m_Lock.GetComponent<UIButton>();
				if(uiButton)
				{
					EventDelegate.Add( uiButton.onClick,  m_ClickBgCallBack);
				}
			}
		}
		
		public void InitRideSkill(RideSkill skill, ShowType type)
		{
			m_RideSkill=skill;
			m_ShowTyp = type;
			
			// The fields are stored before this check, so a null skill leaves the old display
			// unchanged.
			if(m_RideSkill == null )return;
			UITools.CleanParentChlid(m_SkillWg.gameObject);
            SkillIcon Icon = IconFact.CreateSkillIcon(m_RideSkill.Id, null);						
            UITools.AddChildAutoDepth(Icon.gameObject, m_SkillWg);
			InitRideSkillText();
		}

        public void InitRideSkillText()
        {
            m_SkillName.text = m_RideSkill.Name;
            m_Type.text = LanguageManager.Instance.GetText("skill", "type");
            m_Level.text = LanguageManager.Instance.GetText("common", "level");
            m_UpLb.text = LanguageManager.Instance.GetText("ride", "levelUpSpace");
            m_SkillType.text = LanguageManager.Instance.GetText("ride", "passive");
            // Shown as the current level over the maximum, for example "3/10".
            m_SkillLevel.text = m_RideSkill.Level.ToString() + "/" + m_RideSkill.GetMaxLevel().ToString();

            m_SkillDes.text = m_RideSkill.Desc + GetRideSkillNextLevelValue();

            m_SkilUnLockDes.text = string.Empty;
            if (!m_RideSkill.IsUnlock)
            {
                m_SkilUnLockDes.text = string.Format(LanguageManager.Instance.GetText("ride", "unLockNeedRideQuality"), m_RideSkill.NeedRideQuality.ToString());
            }

            // The upgrade section needs an unlocked skill in level-up mode. At max level the
            // section stays visible but the cost parts are hidden.
            if (m_RideSkill.IsUnlock && m_ShowTyp == ShowType.RideSkillLevelUp)//坐骑技能升级列表
            {
                m_RideSkillUp.SetActive(true);
                if (m_RideSkill.Level < m_RideSkill.GetMaxLevel())
                {
                    // Costs are read from the model for the next level; at level 3 the level 4
                    // model is used.
                    m_RideSkillPointLb.text = LanguageManager.Instance.GetText("skill", "needUse")
                        + "[e9cd94]" + LanguageManager.Instance.GetText("ride", "skillPoint") + "[-]×" + m_RideSkill.GetModel(m_RideSkill.Id, m_RideSkill.Level + 1).needSkillPoint.ToString();

                    m_RideSkillUpCoin.text = m_RideSkill.GetModel(m_RideSkill.Id, m_RideSkill.Level + 1).needGold.ToString();

                    m_RideSkillPointLb.gameObject.SetActive(true);
                    m_RideSkillCostSp.gameObject.SetActive(true);
                    m_RideSkillUpCoin.gameObject.SetActive(true);
                }
                else
                {
                    m_RideSkillPointLb.gameObject.SetActive(false);
                    m_RideSkillCostSp.gameObject.SetActive(false);
                    m_RideSkillUpCoin.gameObject.SetActive(false);
                }

            }
            else
            {
                m_RideSkillUp.SetActive(false);
            }
            ReSetRideSkillBgSize();
		}

        /// <summary>
        /// 获取下级坐骑技能增加数量
        /// </summary>
        /// <returns>The ride skill next level value.</returns>
        private string GetRideSkillNextLevelValue()
        {
            string str = string.Empty;
            if (m_RideSkill.Level < m_RideSkill.GetMaxLevel())
            {

                // Each entry is base plus Level times growth. For example, base 10, growth 2.5 and
                // level 3 give 17.5, shown as "17.5"; base 10 and growth 2 give 16, shown as "16".
                DictHeroSkill.Model model = Skill.GetModel(m_RideSkill.Id);
                // The array is sized by the growth list. When the base list is shorter, the extra
                // entries stay null and add nothing to the text.
                string[] strArray = new string[model.skillDescGrowValue.Count];
                for (int i = 0; i < model.skillDescGrowValue.Count && i < model.skillDescBaseValue.Count; i++)
                {
                    double value = model.skillDescBaseValue[i] + m_RideSkill.Level * model.skillDescGrowValue[i];
                    if (MathsTools.IsInt(value))
                    {
                        strArray[i] = string.Format("{0}", (int)value);
                    }
                    else
                    {
                        strArray[i] = string.Format("{0:F1}", value);
                    }
                }
                // The header is added only when there are values, and the values follow it with no
                // separator. At max level the whole string is empty.
                if (strArray.Length > 0)
                {
                    str = "[75ef68](" + LanguageManager.Instance.GetText("ride", "nextLevelAdd") + ")[-]";
                }
                for (int i = 0; i < strArray.Length; i++)
                {
                    str += strArray[i];
                }
            }

            return str;
        }

        private void ReSetRideSkillBgSize()
        {
            // Places the unlock text 6 units below the description's bottom; for example, a y of
            // 100 and a height of 80 give 14.
            m_SkillDes.overflowMethod = UILabel.Overflow.ShrinkContent;
            m_SkilUnLockDes.transform.localPosition = new Vector3(m_SkilUnLockDes.transform.localPosition.x, (m_SkillDes.transform.localPosition.y - m_SkillDes.height - 6), 0);
        }

		public void SetRreshCellCallBack(RreshCellCallBack callBack)
		{
			m_CallBack = callBack;
		}
		
		public void RreshCellBack(RideSkill skill)
		{
			if(m_CallBack != null)
					m_CallBack(skill);	
		} 
		
		public void OnClickLevelUp()
		{
            if (!ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.MOUNT_SKILL)) return;
		
            if (!m_IsCanUp) return;

			if(m_RideSkill.Level < m_RideSkill.GetMaxLevel())
			{
				if( m_RideSkill.GetModel(m_RideSkill.Id,m_RideSkill.Level+1).needGold <=UserManager.Instance.GetCurPlayerEconomy( EconomyEnum.Gold))
				{
					if(m_RideSkill.GetModel(m_RideSkill.Id,m_RideSkill.Level+1).needSkillPoint<=RideManager.Instance.CurPlayerRide.LeftSkillPoint)
					{
						// The skill level must stay below the ride level. For example, ride level
						// 5 with skill level 5 shows the limit message with 6.
						if(m_RideSkill.Level < RideManager.Instance.CurPlayerRide.Level)
						{
                            // Cleared before sending, so repeated clicks do not send a second
                            // request.
                            m_IsCanUp = false;
							RideManager.Instance.SkillLevelUp(m_RideSkill.Id,OnUpCallBack);
						}
						else
						{
							string limitString =  String.Format(LanguageManager.Instance.GetText("ride","rideLvLimit"), RideManager.Instance.CurPlayerRide.Level + 1);
							BoxManager.intance.CreatPopMsgBox(limitString);
						}
						
					}
					else BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("ride","noSkillPoint"));
				}
				else BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("common","noGold"));
			}
			else
			{
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("ride","rideSkillIsMaxLevel"));	
			}
		}
		
		private void RreshData(RideSkill skill)
		{
			InitRideSkill(skill,m_ShowTyp );
		}
		
		public void OnUpCallBack(int errorCode, object extraObj, object customObj)
		{
            // Reset before the error check, so a failed reply also re-enables the button.
            m_IsCanUp = true;
			if(errorCode == 0)
			{
				RideSkill skill = extraObj as RideSkill;
				// The cell is updated before this panel redraws, and the page refresh passes false
				// to keep the model.
				RreshCellBack(skill);
				RreshData(skill);
				UIRidePage rideBreed = UIPageManager.Instance.GetPage("Ride/UIRidePage") as UIRidePage;
				if(rideBreed != null)
				{
					rideBreed.RefreshData(RideManager.Instance.CurPlayerRide, false);
					rideBreed.RreshUpRideSkillPoint();
				}
				GameAudioMgr.Inst.Play("skillLvUp");
				ShowUpEffect();
			}
		}

        public void ShowUpEffect()
        {
            UITools.CleanParentChlid(m_effect);
            GameObject effect = UITools.CreatEffect("jinengshengji_fy", 0);
            UITools.AddChildSafe(effect, m_effect);
        }

        public void OnClickBg()
        {
            // DestroyImmediate removes the panel at once rather than at the end of the frame.
            UnityEngine.Object.DestroyImmediate(base.gameObject);
        }
		
		/// <summary>
		/// Signature of the refresh callback; UIRideSkillCell.RreshInfo matches it.
		/// </summary>
		public delegate void RreshCellCallBack( RideSkill skill);
		
	}
}
