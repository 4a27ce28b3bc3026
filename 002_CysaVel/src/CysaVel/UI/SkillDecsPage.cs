/*
 * Shows a detail panel for either a plain skill or a ZhenYan entry: its icon, name, type, level
 * and description, plus an upgrade cost block, a max-level notice or a list of unlock conditions.
 * Opening requires a "zhenyanId" option, which goes to InitZhenYan; without it the page closes. An
 * upgrade click checks max level, gold and ZhenFa points, then blocks further clicks through
 * m_IsCanUp and sends the level-up request. A successful reply rebuilds the panel, plays effects
 * and passes newly unlocked next entries to the title page. It also shows the fight-power change,
 * and the page closes at max level or when something new unlocked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace CysaVel.UI
{
    /// <summary>
    /// The upgrade path shares m_ZhenYan, m_ZhenYanId, m_IsCanUp and m_BefFightPower between the
    /// click handler, the callback and PlayAni, so InitZhenYan must have run before any of them.
    /// </summary>
    public class SkillDecsPage : UIPage
    {
        /// <summary>
        /// 技能图标
        /// </summary>
        public UIWidget m_SkillWg;
        /// <summary>
        /// 技能名称
        /// </summary>
        public UILabel m_SkillName;
        /// <summary>
        /// 技能数值类型
        /// </summary>
        public UILabel m_SkillType;
        /// <summary>
        /// 技能等级
        /// </summary>
        public UILabel m_SkillLevel;
        /// <summary>
        /// 技能描述
        /// </summary>
        public UILabel m_SkillDes;
        /// <summary>
        /// 技能伤害
        /// </summary>
        public UILabel m_SkillHurt;

        /// <summary>
        /// Caption for the type row; it is filled from localized text in both InitZhenYan and
        /// InitSkillInfo.
        /// </summary>
        public UILabel m_Type;
        /// <summary>
        /// Caption for the level row; InitZhenYanUnLock blanks it together with the level value
        /// when the entry is locked.
        /// </summary>
        public UILabel m_Level;
        /// <summary>
        /// 外框
        /// </summary>
        public UISprite m_OutBg;
        /// <summary>
        /// 内框
        /// </summary>
        public UISprite m_InnerBg;
        /// <summary>
        /// 真言升级内容
        /// </summary>
        public GameObject m_ZhenYanUpObj;
        /// <summary>
        /// 真言升级
        /// </summary>
        public UILabel m_UpLb;
        /// <summary>
        /// 升级按钮
        /// </summary>
        public UISprite m_UpBtnSp;
        /// <summary>
        /// 升级消耗铜币图标
        /// </summary>
        public UISprite m_CostCoinSp;
        /// <summary>
        /// 铜币消耗数量
        /// </summary>
        public UILabel m_CostCoinLb;
        /// <summary>
        /// 升级消耗真法点icon
        /// </summary>
        public UISprite m_ZhenFaPoint;
        /// <summary>
        /// 真法点消耗数量
        /// </summary>
        public UILabel m_CostPointLb;
        /// <summary>
        /// 真言未解锁提醒
        /// </summary>
        public UILabel m_ZhenYanUnLockTip;
        /// <summary>
        /// 真言解锁贴图
        /// </summary>
        public UISprite m_ZhenYanLockSp;
        /// <summary>
        /// 解锁描述
        /// </summary>
        public GameObject m_UnLockDes;
        /// <summary>
        /// 解锁条件
        /// </summary>
        public UILabel m_UnLockLb;
        /// <summary>
        /// 解锁条件1
        /// </summary>
        public UILabel m_Con1Lb;
        /// <summary>
        /// 解锁条件2
        /// </summary>
        public UILabel m_Con2Lb;
        /// <summary>
        /// 最高级提示
        /// </summary>
        public UILabel m_MaxLevelLb;
        /// <summary>
        /// 光效
        /// </summary>
        public GameObject m_Effect;
        /// <summary>
        /// 头像光效
        /// </summary>
        public GameObject m_IconEffect;
        /// <summary>
        /// 文字光效
        /// </summary>
        public GameObject m_centerEffect;
        /// <summary>
        /// 技能数据
        /// </summary>
        private Skill m_Skill;
        /// <summary>
        /// 升级前战力
        /// </summary>
        int m_BefFightPower;
        /// <summary>
        /// 真言Id
        /// </summary>
        private int m_ZhenYanId;

        /// <summary>
        /// 真言
        /// </summary>
        private ZhenYan m_ZhenYan;

        /// <summary>
        /// 是否可升级
        /// </summary>
        private bool m_IsCanUp = true;


        /// <summary>
        /// nextpoint list
        /// </summary>
        private List<int> nextPointsId = new List<int>();
        /// <summary>
        /// 升级后首次解锁的真言列表
        /// </summary>
        private List<int> nextLockId = new List<int>();



        protected override void DoOpen()
        {
            base.DoOpen();
            // The flag starts false here, and each branch of InitZhenYan sets it true at its end.
            // If the option key is missing, it stays false while the page closes.
            PageIsDone = false;
            if (m_options.ContainsKey("zhenyanId"))
            {
                InitZhenYan(Convert.ToInt(m_options["zhenyanId"]));
            }
            else
            {
                StackOpenError();
            }
        }

        /// <summary>
        /// Closing is the only handling when the page is opened without a ZhenYan id.
        /// </summary>
        private void StackOpenError()
        {
            Close();
        }

        /// <summary>
        /// 刷新技能数据
        /// </summary>
        /// <param name="skill">技能对象</param>
        public void InitData(Skill skill)
        {
            // The upgrade block is hidden before the null check, so it stays hidden even when no
            // skill is given. A null skill returns without touching PageIsDone.
            m_ZhenYanUpObj.SetActive(false);
            m_Skill = skill;
            if (m_Skill == null)
            {
                return;
            }
            // Old icon children are removed before InitSkillInfo adds a new one; otherwise
            // repeated calls would stack icons under the same widget.
            UITools.CleanParentChlid(m_SkillWg.gameObject);
            InitSkillInfo(m_Skill);
            m_SkillName.text = m_Skill.GetName();
            // Shown as current over maximum, for example level 3 of 10 reads "3/10".
            m_SkillLevel.text = m_Skill.Level.ToString() + "/" + m_Skill.GetMaxLevel().ToString();            
            m_SkillDes.text = m_Skill.GetDesc();
            m_SkillHurt.text = string.Empty;           
            // Must run after the description and hurt texts are set, because the background
            // heights are computed from those labels' heights.
            ReSetBgSize();
            PageIsDone = true;
        }

        /// <summary>
        /// 刷新真言信息数据
        /// </summary>
        /// <param name="ZhenYanId">真言id</param>
        public void InitZhenYan(int ZhenYanId)
        {
            // This runs on open and again after every successful level-up through RreshYanInfo, so
            // it resets every visibility state it relies on. The lock sprite is hidden here and
            // only InitZhenYanUnLock shows it again.
            m_ZhenYanId = ZhenYanId;
            m_ZhenYanLockSp.gameObject.SetActive(false);
            UITools.CleanParentChlid(m_SkillWg.gameObject);
            // The icon and kind come from the static model's skillId, while the name below is read
            // through the runtime entry's SkillId.
            int skillId = ZhenYan.GetModel(m_ZhenYanId).skillId;
            SkillIcon icon = IconFact.CreateSkillIcon(skillId, null, true, false);
            UITools.AddChildAutoDepth(icon.gameObject, m_SkillWg);
            m_Type.text = LanguageManager.Instance.GetText("skill", "type");
            m_Level.text = LanguageManager.Instance.GetText("common", "level");
            // Attack and ActiveSkill share one label. Unknown kinds clear the text, unlike
            // InitSkillInfo, which leaves earlier text in place.
            switch ((SkillKindEnum)Skill.GetModel(skillId).kind)
            {
                case SkillKindEnum.Attack:
                case SkillKindEnum.ActiveSkill:
                    m_SkillType.text = LanguageManager.Instance.GetText("skill", "attackSkill");
                    break;
                case SkillKindEnum.TerminateSkill:
                    m_SkillType.text = LanguageManager.Instance.GetText("skill", "terminateSkill");
                    break;
                case SkillKindEnum.PassiveSkill:
                    m_SkillType.text = LanguageManager.Instance.GetText("skill", "passiveSkill");
                    break;
                default:
                    m_SkillType.text = string.Empty;
                    break;
            }

            // m_ZhenYan must be assigned before SkillDesAttAccumulation runs, because that method
            // reads its SkillId and Level.
            m_ZhenYan = ZhenFaManager.Instance.GetZhenYan(m_ZhenYanId);
            m_SkillName.text = Skill.GetModel(m_ZhenYan.SkillId).skillName;
            m_UpLb.text = LanguageManager.Instance.GetText("title", "levelUpSpace");
            m_SkillLevel.text = m_ZhenYan.Level.ToString() + "/" + m_ZhenYan.GetMaxLevel().ToString();
           
            m_SkillDes.text = SkillDesAttAccumulation();
            m_SkillHurt.text = string.Empty;
            // The ZhenYan layout uses fixed sizes instead of the label-driven sizing in
            // ReSetBgSize.
            ReSetRideSkillUpSize();

            // There are three states: unlocked and below max shows the cost block, unlocked at max
            // shows the max-level notice, and locked shows the unlock conditions.
            if (m_ZhenYan.IsUnlock())
            {
                if (m_ZhenYan.Level < m_ZhenYan.GetMaxLevel())
                {
                    m_ZhenYanUpObj.SetActive(true);
                    m_UnLockDes.SetActive(false);
                    m_MaxLevelLb.gameObject.SetActive(false);
                    // Costs are for the next level, for example an entry at level 4 shows the gold
                    // and points needed to reach level 5.
                    m_CostCoinLb.text = m_ZhenYan.GetCostGold(m_ZhenYan.Level + 1).ToString();
                    m_CostPointLb.text = m_ZhenYan.GetCostZhenFaPoint(m_ZhenYan.Level + 1).ToString();
                    UIButton btn = m_UpBtnSp.GetComponent<UIButton>();
                    // Clicks on the upgrade button are routed to OnZhenYanUp.
                    EventDelegate.Add(btn.onClick, OnZhenYanUp);
                }
                else
                {
                    m_ZhenYanUpObj.SetActive(false);
                    m_UnLockDes.SetActive(false);
                    m_MaxLevelLb.gameObject.SetActive(true);
                    m_MaxLevelLb.text = LanguageManager.Instance.GetText("title", "zhenYanIsMaxLevel");
                }
                PageIsDone = true;
            }
            else
            {
                InitZhenYanUnLock();
                PageIsDone = true;
            }
        }

     
        /// <summary>
        /// 初始化真言升级未解锁
        /// </summary>
        private void InitZhenYanUnLock()
        {
            // The level caption and value are blanked so a locked entry shows no level.
            m_ZhenYanLockSp.gameObject.SetActive(true);
            m_ZhenYanUpObj.SetActive(false);
            m_UnLockDes.gameObject.SetActive(true);
            m_MaxLevelLb.gameObject.SetActive(false);
            m_Level.text = string.Empty;
            m_SkillLevel.text = string.Empty;
            m_ZhenYanUnLockTip.text = LanguageManager.Instance.GetText("ride", "zhenYanIsLock");
            m_UnLockLb.text = LanguageManager.Instance.GetText("title", "unLockCondition");
            // These two codes fill the first placeholder of each condition text: the first marks a
            // condition as met and the second as unmet.
            string richSign1 = "3bc74c";
            string richSign2 = "d24141";
            int condition1Value = 0;
            // An entry with a predecessor (preId not 0) uses its own limitPlayerLevel. Otherwise
            // the level limit comes from the ZhenFa that contains it. For example, with a limit of
            // 30, a level-35 player gets the met colour.
            if (m_ZhenYan.Model.preId != 0)
            {
                condition1Value = m_ZhenYan.Model.limitPlayerLevel;
            }
            else
            {
                condition1Value = ZhenFaManager.Instance.GetZhenFaByZhenYan(m_ZhenYanId).GetPlayerLevelLimit();
            }
            if (UserManager.Instance.CurPlayer.Level >= condition1Value)
            {
                m_Con1Lb.text = string.Format(LanguageManager.Instance.GetText("title", "zhenYanUnLockLevelLimit"), richSign1,condition1Value);
            }
            else
            {
                m_Con1Lb.text = string.Format(LanguageManager.Instance.GetText("title", "zhenYanUnLockLevelLimit"), richSign2, condition1Value);
            }

            // The second condition depends on the same preId test: the predecessor entry's level
            // against preZhenYanLevel, or else the points used in the preceding ZhenFa against
            // preZhanFaPoint.
            if (m_ZhenYan.Model.preId != 0)
            {

                if (ZhenFaManager.Instance.GetZhenYan(m_ZhenYan.Model.preId).Level >= m_ZhenYan.Model.preZhenYanLevel)
                {
                    m_Con2Lb.text = string.Format(LanguageManager.Instance.GetText("title", "zhenYanUnLockPreLevelLimit"), richSign1, m_ZhenYan.Model.preZhenYanLevel);
                }
                else
                {
                    m_Con2Lb.text = string.Format(LanguageManager.Instance.GetText("title", "zhenYanUnLockPreLevelLimit"), richSign2, m_ZhenYan.Model.preZhenYanLevel);
                }
            }
            else
            {
                ZhenFa curZhenFa = ZhenFaManager.Instance.GetZhenFaByZhenYan(m_ZhenYan.Id);
                // If no containing ZhenFa is found, m_Con2Lb keeps whatever text it had before.
                if (curZhenFa != null)
                {
                    ZhenFa preZhenFa = ZhenFaManager.Instance.GetZhenFa(curZhenFa.Model.preZhenFaId);
                    string fontColor = string.Empty;
                    if (preZhenFa != null)
                    {
                        if (preZhenFa.UseZhenFaPoint() < curZhenFa.Model.preZhanFaPoint)
                        {
                            fontColor = richSign2;
                        }
                        else
                        {
                            fontColor = richSign1;
                        }
                    }
                    else
                    {
                        fontColor = richSign1;
                    }

                    m_Con2Lb.text = string.Format(LanguageManager.Instance.GetText("title", "zhenFaUnLockLevelLimit"), fontColor, curZhenFa.Model.preZhanFaPoint);
                }
            }


        }

        /// <summary>
        /// 刷新技能信息
        /// </summary>
        /// <param name="skill">技能</param>
        private void InitSkillInfo(Skill skill)
        {
            // There is no default case below, so an unmatched kind leaves m_SkillType with its
            // previous text.
            SkillIcon icon = IconFact.CreateSkillIcon(skill.Id, null, true, false);
            UITools.AddChildAutoDepth(icon.gameObject, m_SkillWg);
            m_Type.text = LanguageManager.Instance.GetText("skill", "type");
            m_Level.text = LanguageManager.Instance.GetText("common", "level");
            SkillKindEnum kind = skill.GetKind();
            switch (kind)
            {
                case SkillKindEnum.Attack:
                case SkillKindEnum.ActiveSkill:
                    m_SkillType.text = LanguageManager.Instance.GetText("skill", "attackSkill");
                    break;
                case SkillKindEnum.TerminateSkill:
                    m_SkillType.text = LanguageManager.Instance.GetText("skill", "terminateSkill");
                    break;
                case SkillKindEnum.PassiveSkill:
                    m_SkillType.text = LanguageManager.Instance.GetText("skill", "passiveSkill");
                    break;
            }
        }

        /// <summary>
        /// 刷新技能背景大小
        /// </summary>
        private void ReSetBgSize()
        {
            // The hurt label's y is the description's y plus the description's width plus 6; x is
            // kept as it is.
            m_SkillHurt.transform.localPosition = new Vector3(m_SkillHurt.transform.localPosition.x, m_SkillDes.transform.localPosition.y + m_SkillDes.width + 6, 0);
            // The inner height is the two label heights plus 30 of padding, for example 60 + 20
            // gives 110.
            m_InnerBg.height = m_SkillDes.height + m_SkillHurt.height + 12 + 12 + 6;//12边缘
            // The outer height adds 156 to the inner height, so 110 becomes 266.
            m_OutBg.height = m_InnerBg.height + 130 + 26;//130Title跟12边缘12底部
            PageIsDone = true;
        }

        /// <summary>
        /// 刷新真言界面大小
        /// </summary>
        private void ReSetRideSkillUpSize()
        {
            // ShrinkContent scales long description text down to fit the fixed 100-unit label
            // height.
            m_OutBg.height = 380;
            m_InnerBg.height = 134;
            m_SkillDes.height = 100;
            m_SkillDes.overflowMethod = UILabel.Overflow.ShrinkContent;
        }
        #region 真言升级
        /// <summary>
        /// 真言升级
        /// </summary>
        public void OnZhenYanUp()
        {
            // This drops clicks while an earlier level-up request has not yet answered.
            if (!m_IsCanUp)
            {
                return;
            }
            if (m_ZhenYan.Level >= m_ZhenYan.GetMaxLevel())
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("title", "zhenYanIsMaxLevel"));
                return;
            }
            // Gold is checked before ZhenFa points, so a player short of both only sees the gold
            // message.
            if (m_ZhenYan.GetCostGold(m_ZhenYan.Level+1) <= UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold))
            {
                if (m_ZhenYan.GetCostZhenFaPoint(m_ZhenYan.Level+1) <= UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.ZhenFaPoint))
                {
                    // The guard is cleared before sending the request, and the current fight power
                    // is kept so the callback can show the before and after values.
                    m_IsCanUp = false;
                    m_BefFightPower = UserManager.Instance.CurPlayer.FubenFightPower;
                    ZhenFaManager.Instance.LevelUp(m_ZhenYanId, OnZhenYanUpCallBack, null);
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("title", "noZhenFaPoint"));
                }
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("common", "noGold"));
            }
        }

        /// <summary>
        /// 真言升级回调
        /// </summary>
        /// <param name="errorCode">返回码</param>
        public void OnZhenYanUpCallBack(int errorCode, object extraObj,object customObj)
        {
            // The guard is restored on every reply, including errors; a nonzero code does nothing
            // else.
            m_IsCanUp = true;
            if (errorCode == 0)
            {
                GameAudioMgr.Inst.Play("zhenfaLvUp");
                ZhenYan zhenYan = extraObj as ZhenYan;
                RreshYanInfo(zhenYan);
                // Both branches play the effects, but only the max-level branch closes the page.
                // PlayAni may also close it when new entries unlock.
                if (zhenYan != null && zhenYan.Level < zhenYan.GetMaxLevel())
                {
                    PlayAni();
                }
                else
                {
                    PlayAni();
                    Close();
                }
                // The fight power saved in OnZhenYanUp is compared with the value read now, after
                // the level-up.
                BoxManager.intance.CreatPowerShowBox(m_BefFightPower, UserManager.Instance.CurPlayer.FubenFightPower);
            }
           
        }

        /// <summary>
        /// 播放动画
        /// </summary>
        public void PlayAni()
        {
            // Both lists are cleared first so they hold only the results of this upgrade. An entry
            // is collected only when it is both unlocked and IsFirstLock is true.
            bool isHaveNextUnLockZhenYan = false;
            nextPointsId.Clear();
            nextLockId.Clear();
            ZhenYan zhenYan = ZhenFaManager.Instance.GetZhenYan(m_ZhenYanId);
            DictZhenYan.Model curModel = zhenYan.Model;
            nextPointsId.AddRange(curModel.nextIds);
            foreach (var item in nextPointsId)
            {
                ZhenYan nextZhenYan = ZhenFaManager.Instance.GetZhenYan(item);
                bool isNextUnlock = nextZhenYan.IsUnlock();
                bool isNextFirstLock = nextZhenYan.IsFirstLock();
                if (isNextUnlock)
                {
                    if (isNextFirstLock)
                    {
                        nextLockId.Add(item);
                        isHaveNextUnLockZhenYan = true;
                    }
                    
                }
            }
            // The title page is updated only if it is currently available.
            UIPage page = UIPageManager.Instance.GetPage("Title/TitlePage");
            if (page)
            {
                CysaVel.UI.TitlePage titlePage = page as TitlePage;
                titlePage.RreshZhenFaInfo(nextLockId);
            }
            InitZhenYanUpEffect();
            // Closing happens after the effects are started, so the effects are created even when
            // the page then closes.
            if (isHaveNextUnLockZhenYan)
            {
                Close();
            }
        }


       /// <summary>
       /// Closing simply passes through to the base page.
       /// </summary>
       public override void Close()
        {
            base.Close();
        }

        /// <summary>
        /// 真言升级动画
        /// </summary>
        private void InitZhenYanUpEffect()
        {
                GameObject effect = UITools.CreatEffect("mf_chongxueqianghua_texiao", 1.25f);
                UITools.AddChild(effect, m_IconEffect);
                UITools.UpdateDepeth(m_IconEffect.gameObject);
                UITools.UpdateDepeth(m_Effect.gameObject);
                // The text effect is placed half the inner background height below centre. Integer
                // division applies, so a height of 134 gives y = -67.
                m_centerEffect.transform.localPosition = new Vector3(0, -m_InnerBg.height / 2, 0);
                GameObject effect2 = UITools.CreatEffect("zhuangbei_shengji", 2f);
                UITools.AddChild(effect2, m_centerEffect);
                UITools.UpdateDepeth(effect2.gameObject);
        }

        /// <summary>
        /// 刷新真言信息
        /// </summary>
        /// <param name="zhenYan">真言</param>
        private void RreshYanInfo(ZhenYan zhenYan)
        {
            // The page is rebuilt from the id of the entry returned by the level-up reply.
            InitZhenYan(zhenYan.Id);
        }



        #endregion


        /// <summary>
        /// The model is looked up through the entry's SkillId, and its description is built for the
        /// entry's current level, so the text changes after each upgrade.
        /// </summary>
        public string SkillDesAttAccumulation()
        {
            DictHeroSkill.Model model = Skill.GetModel(m_ZhenYan.SkillId);
           return Skill.GetSkillDesc(model.id,m_ZhenYan.Level);
        }
        

    }

}
