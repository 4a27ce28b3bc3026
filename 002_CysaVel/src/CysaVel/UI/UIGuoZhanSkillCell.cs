/*
 * Drives one skill button from GuoZhanMgr's shared skill state. Init fetches the skill info,
 * builds the icon and two effect holders, refreshes once, then starts a 1000 ms TimerFactory timer
 * that calls RefreshSkill again; OnDestroy removes it by the stored id. Each refresh maps the
 * status from IsCanUseGuozhanSkill to mask, countdown, grey and visibility settings, and plays the
 * cooldown-over effect when the status leaves OTHER_SKILL_USING. A click in CAN_USE either uses
 * the skill or, when a ruby cost is set, asks first through a box whose callback checks the
 * balance.
 */
using CysaVel.UI;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIGuoZhanSkillCell : MonoBehaviour
    {

        public UIWidget m_GuozhanSkillTx;

        public UISprite m_Mask;

        public UILabel m_CdTimeLb;

        public UISprite m_CoolSp;
        public GameObject m_useSkillEffect;
        public GameObject m_cdOverEffect;

        /// <summary>
        /// Null when GuoZhanMgr has no skill info; in that case the cell is hidden and RefreshSkill
        /// does nothing.
        /// </summary>
        private GuoZhanSkillInfo m_skillinfo;
        /// <summary>
        /// Cached grey state, so UITools.GrayObj runs only when the state changes.
        /// </summary>
        bool isGray = false;
        private int m_Timerid = -1;

        /// <summary>
        /// Status seen on the previous refresh; -1 matches no status, so the first refresh after
        /// Init never plays the cooldown-over effect.
        /// </summary>
        private int m_curStage = -1;

        public void Init()
        {
            m_curStage = -1;
            isGray = false;
            SetSkillData();
            CreatEffect();
            RefreshSkill("");
            // The timer id is kept so OnDestroy can remove the timer; RefreshSkill takes a string
            // to fit the timer callback, and the value is unused.
            m_Timerid = TimerFactory.GetInstance().CreateAndStart(1000, RefreshSkill, true, false, true);
        }

        private void SetSkillData()
        {
            m_skillinfo = GuoZhanMgr.Inst.GuoZhanSkillInfo;
            if (m_skillinfo != null)
            {
                CreatSkill();
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }

       public void CreatSkill()
       {
            // The holder is passed to CleanParentChlid before the icon for guanYuanSkillId is
            // added under it with automatic depth.
            UITools.CleanParentChlid(m_GuozhanSkillTx.gameObject);
           SkillIcon icon = IconFact.CreateSkillIcon(m_skillinfo.guanYuanSkillId, null, false, false);

          UITools.AddChildAutoDepth(icon.gameObject, m_GuozhanSkillTx);
            
        }

       public void CreatEffect()
       {
            // Each holder is passed to CleanParentChlid before its new effect is attached, and
            // both holders start inactive until OpenEffect turns one on.
            UITools.CleanParentChlid(m_useSkillEffect);
           GameObject UseEffect = UITools.CreatEffect("anniu_loadend_tj");
           UITools.AddChildSafe(UseEffect, m_useSkillEffect.gameObject);
           m_useSkillEffect.gameObject.SetActive(false);
           UITools.CleanParentChlid(m_cdOverEffect);
           GameObject cdOverEffect = UITools.CreatEffect("anniu_push_tj");
           UITools.AddChildSafe(cdOverEffect, m_cdOverEffect.gameObject);
           m_cdOverEffect.gameObject.SetActive(false);
       }

        public void RefreshSkill(string s)
        {

            if (m_skillinfo != null)
            {
                int curStage = GuoZhanMgr.Inst.IsCanUseGuozhanSkill(false);
                // Fires on the tick where the status moves away from OTHER_SKILL_USING, for
                // example when the cooldown ends and the status becomes CAN_USE.
                if (this.m_curStage == (int)GuozhanSkillUseStatus.OTHER_SKILL_USING && this.m_curStage != curStage)
                {
                    OpenEffect(1);
                }
                switch (curStage)
                {
                    case (int)GuozhanSkillUseStatus.CAN_USE:
                            this.gameObject.SetActive(true);
                            SetSkillGrag(false);
                            m_Mask.gameObject.SetActive(false);
                            m_CdTimeLb.gameObject.SetActive(false);
                            m_CoolSp.gameObject.SetActive(false);
                        break;
                  case (int)GuozhanSkillUseStatus.CURR_SKILL_NOT_USE:
                            this.gameObject.SetActive(true);
                            m_Mask.gameObject.SetActive(true);
                            m_CdTimeLb.gameObject.SetActive(false);
                            m_CoolSp.gameObject.SetActive(false);
                            SetSkillGrag(true);
                        break;
                    case (int)GuozhanSkillUseStatus.OTHER_SKILL_USING:
                            this.gameObject.SetActive(true);
                            m_Mask.gameObject.SetActive(true);
                            m_CdTimeLb.gameObject.SetActive(true);
                            m_CoolSp.gameObject.SetActive(true);
                            // Cool time is divided by 1000 before it is displayed and compared, so
                            // 45000 against a total of 60 shows 45 and fills 0.75.
                            m_CdTimeLb.text = ((int)(GuoZhanMgr.Inst.GuoZhanSkillCoolTime / 1000)).ToString();
                            m_CoolSp.fillAmount = (float)(GuoZhanMgr.Inst.GuoZhanSkillCoolTime / 1000) / (float)m_skillinfo.skilltotleCDTime;
                            SetSkillGrag(true);
                       break;
                    case (int)GuozhanSkillUseStatus.CURR_SKILL_USING:
                            // In this status the whole cell is hidden; the other statuses set it
                            // active again.
                            this.gameObject.SetActive(false);
                            m_Mask.gameObject.SetActive(true);
                            m_CdTimeLb.gameObject.SetActive(false);
                            m_CoolSp.gameObject.SetActive(false);
                            SetSkillGrag(true);
                       break;
                }
                this.m_curStage = curStage;
            }
            
            
        }

        private void OpenEffect(int effect)
        {
            // Turning a holder off and back on re-enables it, so its effect restarts; 0 selects
            // the use effect and 1 the cooldown-over effect.
            switch (effect)
            {
                
                case 0:
                    m_useSkillEffect.gameObject.SetActive(false);
                    m_useSkillEffect.gameObject.SetActive(true);
                    break;
                case 1:
                    m_cdOverEffect.gameObject.SetActive(false);
                    m_cdOverEffect.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }
        }

        void SetSkillGrag(bool isgray)
        {
            if (isGray != isgray)
            {
                UITools.GrayObj(m_GuozhanSkillTx.gameObject, isgray);
                isGray = isgray;
            }
            
        }

        public void OnClickGuozhanSkill()
        {
            // The status is queried again at click time, with true rather than the false used by
            // polling; statuses other than CAN_USE ignore the click.
            int curStage = GuoZhanMgr.Inst.IsCanUseGuozhanSkill(true);

            switch (curStage)
            {
                case (int) GuozhanSkillUseStatus.CAN_USE:
                   // A positive nextUseConsumeRuby sends the player through the confirmation box;
                   // zero or below uses the skill at once.
                   if(m_skillinfo.nextUseConsumeRuby > 0)
                   {
                       OnResetBtn();
                   }
                    else
                    {
                        RelaseSkill();
                    }
                    break;
                default:
                    break;
                        
            }
        }

        private void RelaseSkill()
        {
            GuoZhanMgr.Inst.UseGuozhanSkill();
            OpenEffect(0);
        }

        public void OnResetBtn()
        {
            // All three texts come from the countrywarSkill table, the cost is shown as a ruby
            // amount, and BuySkillBoxCallBack receives the player's choice.
            var title = LanguageManager.Instance.GetText("countrywarSkill", "skillrubytitle");
            var needtitle = LanguageManager.Instance.GetText("countrywarSkill", "skillrubyneedtitle");
            var needcount = m_skillinfo.nextUseConsumeRuby.ToString();
            var decs = LanguageManager.Instance.GetText("countrywarSkill", "skilldecs");
            BoxManager.intance.CreatNeedEcomTwoBtnBox(needtitle, ShowEconomyEnum.Ruby, needcount, decs,
                BuySkillBoxCallBack, title);
        }

        private void BuySkillBoxCallBack(bool isYes)
        {
            if (isYes)
            {
                // The balance is checked here before release; with too few rubies, only a message
                // box appears and the skill is not used.
                if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby) >= m_skillinfo.nextUseConsumeRuby)
                {
                    RelaseSkill();
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("skill", "noRuby"));
                }
            }
        }

        void OnDestroy()
        {
            // Removes the repeating timer so it stops calling RefreshSkill on this destroyed
            // component.
            if(m_Timerid != -1)
                TimerFactory.GetInstance().Remove(m_Timerid);
        }
    }

}
