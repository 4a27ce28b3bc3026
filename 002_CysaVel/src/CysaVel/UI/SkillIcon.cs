/*
 * Builds a skill icon on IconTemplate. InitData picks the frame from the ride flag and then the
 * skill kind, loads the skill's icon texture and applies the skill circle shape. A click callback
 * enables the collider on the background sprite. SetShowRideSkillTip opens a ride skill tip while
 * the background is pressed.
 */
using UnityEngine;
using CysaVel.UI;


namespace CysaVel.UI
{
    public class SkillIcon : IconTemplate
    {
        private int m_data_skillId;

        private RideSkill m_RideSkill;
        private UIRideSkillTip m_Tip;

        public delegate void ClickCallBack(int skillId, SkillIcon icon);
        private ClickCallBack m_callBack = null;

        /// <summary>
        /// The ride flag takes precedence over isNeedFrame. When neither is set, frameName stays
        /// empty. Skill.GetModel is read only for a framed, non-ride skill.
        /// </summary>
        public void InitData(int skillId, ClickCallBack callBack = null, bool isNeedFrame = false, bool isRide = false)
        {
            m_data_skillId = skillId;

            SetClickCallBack(callBack);

            string bgName = "pu_img_skill_di";
            string iconName = UICommon.GetSkillIcon(m_data_skillId);
            string frameName = string.Empty;

            // 坐骑技能
            if (isRide)
            {
                frameName = "zuoqi_img_jineng";
            }
            else if (isNeedFrame)
            {
                // 大招
                if (Skill.GetModel(skillId).kind == (int)SkillKindEnum.TerminateSkill)
                {
                    frameName = "pu_img_dazhao_2";
                }
                else
                {
                    frameName = "wuxue_img_jinnegkuang";
                }
                
            }
            
            // Init runs before SetIconShape so the shape material is applied to the texture Init
            // assigned.
            Init(frameName, bgName, iconName, UIIconTexture.IconType.SKILL);
            SetIconShape(ShapeType.SKILL_CIRCLE);
        }

        /// <summary>
        /// Calls InitData with isNeedFrame and isRide both false, so the frame name becomes empty.
        /// An omitted callback disables the collider.
        /// </summary>
        public void UpdateData(int skillId, ClickCallBack callBack = null)
        {
            InitData(skillId, callBack);
        }

        private void SetClickCallBack(ClickCallBack callBack)
        {
            EnableCollider = callBack != null ? true : false;
            this.m_callBack = callBack;
        }

        /// <summary>
        /// The collider lives on the background sprite, so the background is the click and press
        /// area.
        /// </summary>
        public bool EnableCollider
        {
            set
            {
                if (this.m_bg == null)
                {
                    return;
                }
                BoxCollider box = m_bg.GetComponent<BoxCollider>();
                if (box != null)
                {
                    box.enabled = value;
                }
            }
            get
            {
                if (this.m_bg == null)
                {
                    return false;
                }
                BoxCollider box = this.m_bg.GetComponent<BoxCollider>();
                if (box == null)
                {
                    return false;
                }
                return box.enabled;
            }
        }

        /// <summary>
        /// The handler is removed before it is added, so repeated calls keep a single handler.
        /// </summary>
        public void SetShowRideSkillTip(RideSkill s)
        {
            m_RideSkill = s;
            EnableCollider = true;
            UIEventListener.Get(m_bg.gameObject).onPress -= OpenRideSkillTip;
            UIEventListener.Get(m_bg.gameObject).onPress += OpenRideSkillTip;
        }

        /// <summary>
        /// A press creates a tip from the ride skill stored by SetShowRideSkillTip; releasing it
        /// releases the tip.
        /// </summary>
        private void OpenRideSkillTip(GameObject g, bool iscan)
        {
            if (iscan)
            {
                m_Tip = MonoInstance<TipsMananger>.Instance.CreatRideSkillTips(m_RideSkill);
            }
            else
            {
                if (m_Tip != null)
                {
                    m_Tip.Release();
                    m_Tip = null;
                }
            }
        }
        public void OnClickFrame()
        {
            // Does nothing when no callback was given.
            if (m_callBack != null)
            {
                m_callBack(m_data_skillId, this);
            }
        }
        
    }
}
