/*
 * Drives one battle skill button: it shows the icon, the cooldown fill and countdown, the anger
 * gauge for terminate-kind skills, mp-based graying and the combo step label, and it turns presses
 * and clicks into events for the battle logic. Init binds a skill id and registers StartSkill once
 * per component. When the logic reports that the local hero started this skill, StartSkill closes
 * the other buttons through the owning UIHandler, schedules OpenAllSkill, and CreatTimer either
 * restarts cooldown or moves the button to the next combo link. While cooling, a 100 ms repeating
 * timer calls RefreshSkillStage, and Update rechecks mp once a second. Three timer ids are shared
 * by these methods, and zero means no timer is held.
 */
using System.Collections.Generic;
using UnityEngine;
using Battle;
using Battle.Engine;


namespace CysaVel.UI
{
    public class UIHandlerSkillCell : MonoBehaviour
    {

        //连击数
        public UILabel m_CoolTimeLb;
        public UILabel m_LinkSeqLb;
        //技能图标
        public UIWidget m_skillWg;
        public UISprite m_Mask;
        public UISprite m_TimeSP;         //技能按钮下面那条白色（冷却时间插牌
        public GameObject m_NoSkill;      //必杀没东西
        public GameObject m_AllMask;      //底部特殊一键屏蔽
        public GameObject m_BigEffect;    //（能量光环
        public GameObject m_BigLine;      //（断能量边缘的那条线

        public GameObject m_UseSkillEffect;     //（按下技能按钮特效
        
        public int m_SkillId;           //技能ID
        
        private int m_TwoTimerId;     //控制（第二段连进光效
        private int m_CoolTimerId;    //冷却 timer
        private int m_CloseAllTimerId; //关闭外部所有按钮 timer
        
        /// <summary>
        /// Owning handler; it receives this cell's clicks and is told to close and reopen every
        /// skill button around a cast.
        /// </summary>
        private UIHandler m_MainHander;

        //正在关闭
        private bool m_IsCanGo;
        /// <summary>
        /// True from Init until the first RefreshSkillStage, which decides then whether the
        /// cooldown polling timer must start.
        /// </summary>
        private bool m_IsFirst;
        /// <summary>
        /// Set in Awake and cleared by the first Init after registering StartSkill, so calling Init
        /// again on the same component does not register the handler twice.
        /// </summary>
        private bool m_IsCreat;
        /// <summary>
        /// The three button effects are created once in CreatSkillEffect and kept across later Init
        /// calls, because creation only happens while the field is null.
        /// </summary>
        GameObject m_anniuloadEffect;
        GameObject m_anniupusheEffect;
        GameObject m_anniulvupEffect;

        private bool m_isCanSentSkill;
        private bool m_isNeedPress;
        public bool isPress;  //是否按下
        /// <summary>
        /// Tracks whether the mp check has grayed the icon and disabled the collider, so gray and
        /// restore run only when the state changes.
        /// </summary>
        private bool isGray; //是否灰色了

        /// <summary>
        /// While true, Update skips the mp check entirely.
        /// </summary>
        public bool isClose;

        //数据刷新
        float updateTime;
        float m_sendTime = 0.1f;

        void Awake()
        {
            m_IsCreat = true;
        }

        /// <summary>
        /// Rebinds the cell to skill skid, and -1 gives an empty slot with the mask shown and no
        /// icon. CleanTimer first removes timers left from the previous skill.
        /// </summary>
        public void Init(int skid, UIHandler hander)
        {
            isClose = false;
            isGray = false;
            CleanTimer();
            m_SkillId = skid;
            m_MainHander = hander;
            m_AllMask.gameObject.SetActive(false);
            m_IsCanGo = true;
            m_IsFirst = true;

            if (Skill.GetSkillKind(m_SkillId) == SkillKindEnum.TerminateSkill)
            {
                m_BigEffect.SetActive(false);
            }
            else
            {
                m_BigEffect.SetActive(false);
            }

            // CreatSkillEffect runs before the empty-slot check, but it returns early by itself
            // for -1.
            CreatSkillEffect();

            //无技能
            if (skid == -1)
            {

                m_isNeedPress = false;
                m_NoSkill.SetActive(true);
                m_CoolTimeLb.gameObject.SetActive(false);
                m_LinkSeqLb.gameObject.SetActive(false);
                m_Mask.gameObject.SetActive(true);
                UITools.CleanParentChlid(m_skillWg.gameObject);
                m_TimeSP.gameObject.SetActive(false);
                // The collider stays enabled on an empty slot, so clicks still reach OnClickSkill.
                this.gameObject.GetComponent<BoxCollider>().enabled = true;
                return;
            }

            m_TimeSP.gameObject.SetActive(true);
            // Zeroed so that AddTime and StartSkill treat the timers that CleanTimer removed as no
            // longer running.
            m_TwoTimerId = 0;
            m_CoolTimerId = 0;
            m_NoSkill.SetActive(false);
            m_CoolTimeLb.gameObject.SetActive(false);
            // CreatIcon ends with RefreshSkillStage, which on this first run can start the
            // cooldown polling timer.
            CreatIcon();

            if (m_IsCreat)
            {
                //做一下要发送的时间处理。
                SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_StartSkill, StartSkill);
                m_isCanSentSkill = false;
                m_IsCreat = false;

            }
        }

        /// <summary>
        /// Creates the aura effect under m_BigEffect only when m_BigEffect has no children, so
        /// repeated Init calls reuse the existing aura.
        /// </summary>
        void SetBigEffect()
        {
            if (m_BigEffect.transform.childCount <= 0)
            {
                UITools.CleanParentChlid(m_BigEffect);
                GameObject a = UITools.CreatEffect("ui_jineng");
                UITools.AddChildSafe(a, m_BigEffect);
            }
        }

        //创建 创建特效
        void CreatSkillEffect()
        {
            if (m_SkillId == -1)
            {
                return;
            }

            if (Skill.GetSkillKind(m_SkillId) == SkillKindEnum.TerminateSkill)
            {
                SetBigEffect();
                m_BigEffect.gameObject.SetActive(false);
            }
            else //非大必杀的技能特效
            {
                if (m_anniuloadEffect == null)
                {
                    // Clearing the parent first removes an aura left behind if this slot
                    // previously held a terminate-kind skill.
                    UITools.CleanParentChlid(m_BigEffect);
                    m_anniuloadEffect = UITools.CreatEffect("anniu_loadend_tj");
                    UITools.AddChildSafe(m_anniuloadEffect, m_BigEffect.gameObject);
                    m_BigEffect.gameObject.SetActive(false);
                }
                if (m_anniupusheEffect == null)
                {
                    UITools.CleanParentChlid(m_UseSkillEffect);
                    m_anniupusheEffect = UITools.CreatEffect("anniu_push_tj");
                    UITools.AddChildSafe(m_anniupusheEffect, m_UseSkillEffect.gameObject);
                    m_anniupusheEffect.gameObject.SetActive(false);
                }
                // No clearing here, because this effect shares m_UseSkillEffect with the push
                // effect added just above.
                if (m_anniulvupEffect == null)
                {
                    m_anniulvupEffect = UITools.CreatEffect("anniu_lvup_tj");
                    UITools.AddChildSafe(m_anniulvupEffect, m_UseSkillEffect.gameObject);
                    m_anniulvupEffect.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Only combo skills, those with two or more linked entries, report held-press state.
        /// Single skills act through OnClickSkill alone.
        /// </summary>
        public void OnPressSkill()
        {
            if (m_SkillId == -1)
            {
                return;
            }
            if (Skill.GetLinkSkillDic(m_SkillId).Count >= 2)
            {
                isPress = true;
                SendPressSkill(isPress);
            }
        }

        public void OnReleaseSkill()
        {
            if (m_SkillId == -1)
            {
                return;
            }
            if (Skill.GetLinkSkillDic(m_SkillId).Count >= 2)
            {
                isPress = false;
                SendPressSkill(isPress);
            }
        }

        //按下 点击技能
        public void OnClickSkill()
        {
            m_MainHander.OnClickSkill(this.gameObject);
        }

        /// <summary>
        /// Sends the release only if a press is still outstanding.
        /// </summary>
        private void ReleasePress()
        {
            if (isPress)
            {
                isPress = false;
                SendPressSkill(isPress);
            }
        }

        private void SendPressSkill(bool isPress)
        {
            // When fake models are disabled and the player in an MMO battle is on a fake model, a
            // popup text is shown instead of sending the request.
            if (UIHandler.m_fakeModelDisable
                && SceneManager.Instance.battleType == DictBattleTypeEnum.MMO
                && SceneManager.Instance.m_battleView.PlayerObjCtrl.actorModel.IsFakeModel)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue", "cantattact"));
                return;
            }
            SceneEvent_Battle_SceneToLogic_HerosSkillPressRequest result = new SceneEvent_Battle_SceneToLogic_HerosSkillPressRequest();
            result.pressed = isPress;
            result.skillId = m_SkillId;
            SceneEventManager.SendEvent(result);
        }
        void Update()
        {
            if (!isClose)
            {
                UpdateRefresh();
            }
        }

        /// <summary>
        /// Grays the icon and disables the collider when the hero's mp cannot pay the skill's cost,
        /// checked once per second. A negative mpChange is a cost: with mpChange -30, mp 20 grays
        /// the button and mp 30 or more restores it. Skill ids of zero or below, and heroes lacking
        /// this skill, return before the countdown runs.
        /// </summary>
        void UpdateRefresh()
        {
            if (m_SkillId <= 0)
            {
                return;
            }
            double mpChange = Skill.GetModel(m_SkillId).mpChange;

            //根据 heroSkillManager 的技能是否创建 来判断角色是处于什么状态
            if (SceneManager.Instance.m_battleEngine.mainPlayerHero != null && SceneManager.Instance.m_battleEngine.mainPlayerHero.heroSkillManager != null
                && SceneManager.Instance.m_battleEngine.mainPlayerHero.heroSkillManager.skills != null)
            {

                if (SceneManager.Instance.m_battleEngine.mainPlayerHero.heroSkillManager.skills.ContainsKey(m_SkillId))
                {
                    var s = SceneManager.Instance.m_battleEngine.mainPlayerHero.heroSkillManager.skills[m_SkillId];
                    // The hero's runtime skill data overrides the value from the skill table.
                    mpChange = s.modelData.mpChange;
                }
                else
                {
                    //无角色
                    return;
                }
            }
            else
            {
                //无角色
                return;
            }
            updateTime -= Time.deltaTime;

            if (updateTime < 0)
            {
                if (mpChange < 0)
                {

                    if (SceneManager.Instance.m_battleEngine.mainPlayerHero == null)
                    {
                        LogFact.Inst().LogError("SceneManager.Instance.m_battleEngine.mainPlayerHero is null. m_SkillId=" + m_SkillId);
                        return;
                    }

                    // The cast to int truncates fractional costs, so -12.7 is compared as 12.
                    if (Mathf.Abs((int)mpChange) <= SceneManager.Instance.m_battleEngine.mainPlayerHero.heroAttribtueManager.mp)
                    {
                        //恢复原样
                        if (isGray)
                        {
                            UITools.GrayObj(m_skillWg.gameObject, false);
                            this.gameObject.GetComponent<BoxCollider>().enabled = true;
                            isGray = false;
                        }
                    }
                    else
                    {
                        if (!isGray)
                        {
                            UITools.GrayObj(m_skillWg.gameObject, true);
                            this.gameObject.GetComponent<BoxCollider>().enabled = false;
                            isGray = true;
                        }
                    }

                }
                else
                {
                    // A skill with no mp cost (mpChange 0 or above) is always restored.
                    if (isGray)
                    {
                        UITools.GrayObj(m_skillWg.gameObject, false);
                        this.gameObject.GetComponent<BoxCollider>().enabled = true;
                    }
                }
                updateTime = 1f;
            }
        }

        //增加冷却
        private void AddTime()
        {
            // CleanCoolTimer leaves the id at zero, so the check below always passes and a fresh
            // 100 ms repeating timer replaces any running one.
            CleanCoolTimer();
            //每100豪秒 更新一次
            if (m_CoolTimerId == 0)
            {
                m_CoolTimerId = TimerFactory.GetInstance().CreateAndStart(100, RefreshSkillStage, true);
            }
        }

        //清理冷却
        private void CleanCoolTimer()
        {
            if (m_CoolTimerId != 0)
            {
                TimerFactory.GetInstance().Remove(m_CoolTimerId);
                m_CoolTimerId = 0;
                if (Skill.GetSkillKind(m_SkillId) != SkillKindEnum.TerminateSkill)
                {

                    // Switching off and then on restarts the effect under m_BigEffect each time a
                    // running cooldown timer is removed, including when AddTime restarts it.
                    m_BigEffect.SetActive(false);
                    m_BigEffect.SetActive(true);
                }
            }
        }

        //创建图标

        void CreatIcon()
        {

            UITools.CleanParentChlid(m_skillWg.gameObject);
            isGray = false;

            SkillIcon s = IconFact.CreateSkillIcon(m_SkillId, null, false, false);
            UITools.AddChildAutoDepth(s.gameObject, m_skillWg);
            if (Skill.GetLinkSkillDic(m_SkillId).Count == 1)
            {
                m_LinkSeqLb.gameObject.SetActive(false);
            }
            else
            {
                m_isNeedPress = true;
                m_LinkSeqLb.gameObject.SetActive(true);
                m_LinkSeqLb.text = (Skill.GetLinkSkillDic(m_SkillId).Count - Skill.GetModel(m_SkillId).comboSeq + 1).ToString();
            }

            RefreshSkillStage();

        }

        //重新填充数据
        private void StartSkill(SceneEvent se)
        {
            SceneEvent_Battle_LogicToScene_StartSkill evt = se as SceneEvent_Battle_LogicToScene_StartSkill;
            if (evt == null)
            {
                LogFact.Inst().LogError("按下了技能键 转换失败： SceneEvent_Battle_LogicToScene_StartSkill 转换失败！");
                return;
            }

            if (SceneManager.Instance.m_battleView.PlayerObjCtrl == null)
            {
                LogFact.Inst().LogError("SceneManager.Instance.m_battleView.PlayerObjCtrl is null! heroGUID = ："
                        + evt.heroGUID + "  skill = " + evt.skillId);
                return;
            }

            if (evt.heroGUID != SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.guid)
            {
                return;
            }

            if (m_SkillId == evt.skillId)
            {
                //清除插值
                if (m_TwoTimerId != 0)
                {
                    TimerFactory.GetInstance().Remove(m_TwoTimerId);
                    m_TwoTimerId = 0;
                }

                // The start insert time is converted from seconds to milliseconds minus one, so
                // 0.5 s gives 499 ms until OpenAllSkill reopens the buttons. Any pending reopen
                // timer is replaced.
                double tt = Skill.GetModel(m_SkillId).startInsertTime * 1000 - 1;

                if (m_CloseAllTimerId != 0)
                {
                    TimerFactory.GetInstance().Remove(m_CloseAllTimerId);
                    m_CloseAllTimerId = 0;
                    m_CloseAllTimerId = TimerFactory.GetInstance().CreateAndStart((int)tt, OpenAllSkill);
                }
                else
                {
                    m_CloseAllTimerId = TimerFactory.GetInstance().CreateAndStart((int)tt, OpenAllSkill);
                }

                // CreatTimer advances the combo or restarts cooldown before the handler closes
                // every button until the reopen timer fires.
                CreatTimer();
                m_MainHander.CloseAllbtn();
            }
        }

        //打开所有按钮
        private void OpenAllSkill(string a)
        {
            if (m_IsCanGo)
            {
                m_CloseAllTimerId = 0;
                m_MainHander.OpenAllBtn();
            }
        }

        //全部链接
        private void CreatTimer()
        {

            foreach (int i in Skill.GetNextLinkSkillId(m_SkillId).Keys)
            {
                if (i == m_SkillId)  //一样，添加statge
                {
                    AddTime();
                    if (m_anniupusheEffect != null)
                    {
                        m_anniupusheEffect.gameObject.SetActive(false);
                        m_anniupusheEffect.gameObject.SetActive(true);
                    }
                }
                else
                {
                    //下个是第一连击的话

                    if (Skill.IsFirstLinkSkill(i))
                    {
                        StopLinkSkill(string.Empty);
                    }
                    else
                    {
                        // Computed before m_SkillId changes, so the window uses the skill just
                        // cast; for example, 1.2 s gives 1201 ms.
                        double endIns = Skill.GetModel(m_SkillId).endInstertTime * 1000 + 1;

                        m_SkillId = i;
                        CreatIcon();

                        //开个插值
                        if (m_TwoTimerId != 0)
                        {
                            TimerFactory.GetInstance().Remove(m_TwoTimerId);
                            m_TwoTimerId = 0;
                            m_TwoTimerId = TimerFactory.GetInstance().CreateAndStart((int)endIns, StopLinkSkill);
                        }
                        else
                        {
                            m_TwoTimerId = TimerFactory.GetInstance().CreateAndStart((int)endIns, StopLinkSkill);
                        }

                    }
                    if (m_anniulvupEffect != null)
                    {
                        m_anniulvupEffect.gameObject.SetActive(false);
                        m_anniulvupEffect.gameObject.SetActive(true);
                    }
                }
            }


        }

        //退出连击序列
        private void StopLinkSkill(string a = "")
        {
            m_SkillId = Skill.GetFirstLinkSkillId(m_SkillId);
            CreatIcon();
            AddTime();
            m_TwoTimerId = 0;
        }

        //刷新技能冷却
        private void RefreshSkillStage(string a = "")
        {

            if (m_IsCanGo)
            {
                double maxAngler = 1000;
                double curAngler = 0;
                double time = 0;
                Battle.ViewActor curViewActor = SceneManager.Instance.m_battleView.PlayerObjCtrl;
                if (curViewActor != null && curViewActor.instHeroData.heroSkillManager.skills.ContainsKey(m_SkillId))
                {
                    var curSkill = curViewActor.instHeroData.heroSkillManager.skills[m_SkillId];
                    time = curSkill.GetCoolDownTime();
                    curAngler = curViewActor.instHeroData.heroAttribtueManager.anger;
                    maxAngler = curViewActor.instHeroData.heroAttribtueManager.maxAnger;

                }

                if (Skill.GetSkillKind(m_SkillId) == SkillKindEnum.TerminateSkill)
                {
                    BigStageReFresh(curAngler, maxAngler, time);
                }
                else
                {
                    SmallSkillStageRefresh(time);
                }

                if (m_IsFirst)
                {
                    if (Skill.GetSkillKind(m_SkillId) == SkillKindEnum.TerminateSkill)
                    {
                        AddTime();
                    }
                    else if (time > 0)
                    {
                        AddTime();
                    }
                    m_IsFirst = false;
                }
            }
        }

        //大必杀的时间显示
        private void BigStageReFresh(double curAngler, double maxAngler, double time)
        {
            float rate = (float)(curAngler / maxAngler);

            if (rate >= 1)
            {
                IsCanSetAcitve(m_BigLine.gameObject, false);
            }
            else
            {
                RefreshBigStage(rate);

            }
            if (time > 0)
            {

                IsCanSetAcitve(m_TimeSP.gameObject, true);
                IsCanSetAcitve(m_CoolTimeLb.gameObject, true);

                // Remaining time over full cooldown: 3 of 10 s fills 0.3. The label rounds up, so
                // 2.3 s shows 3.
                m_TimeSP.fillAmount = (float)(time / Skill.GetModel(m_SkillId).cdTime);
                m_CoolTimeLb.text = ((int)(time) + 1).ToString();
            }
            else
            {
                m_TimeSP.fillAmount = 1;
                IsCanSetAcitve(m_TimeSP.gameObject, false);
                IsCanSetAcitve(m_CoolTimeLb.gameObject, false);
            }

            bool can = false;
            if (time <= 0 && rate >= 1)
            {
                can = true;
            }

            this.gameObject.GetComponent<BoxCollider>().enabled = can;
            IsCanSetAcitve(m_BigEffect, can);
            IsCanSetAcitve(m_Mask.gameObject, !can);
        }

        /// <summary>
        /// Calls SetActive only when the state actually differs, and ignores null objects.
        /// </summary>
        private void IsCanSetAcitve(GameObject g, bool set)
        {
            if (g != null && g.gameObject.activeSelf != set)
            {
                g.gameObject.SetActive(set);
            }

        }

        //刷新 大技能的有进度的显示。
        private void RefreshBigStage(float rate)
        {
            m_Mask.fillAmount = 1 - rate;
            UISprite sp = m_BigLine.GetComponent<UISprite>();
            sp.transform.localPosition = new Vector3(sp.transform.localPosition.x, m_Mask.height * rate, sp.transform.localPosition.y);

            if (rate <= 0 || rate >= 1)
            {
                IsCanSetAcitve(m_BigLine.gameObject, false);
            }
            else
            {
                IsCanSetAcitve(m_BigLine.gameObject, true);

                if (rate == 0.5)
                {
                    sp.width = 1 * m_TimeSP.width;
                }
                if (rate < 0.5)
                {
                    sp.width = Mathf.FloorToInt(m_TimeSP.width * Mathf.Sqrt(Mathf.Pow(0.5f, 2) - Mathf.Pow((float)(0.5 - rate), 2))) * 2;
                }
                if (rate > 0.5f)
                {
                    sp.width = Mathf.FloorToInt(m_TimeSP.width * Mathf.Sqrt(Mathf.Pow(0.5f, 2) - Mathf.Pow(rate - 0.5f, 2))) * 2;
                }
            }

        }

        //刷新 小技能的进度显示
        private void SmallSkillStageRefresh(double curTime)
        {
            if (curTime <= 0)
            {
                m_TimeSP.fillAmount = 1;

                IsCanSetAcitve(m_Mask.gameObject, false);
                IsCanSetAcitve(m_CoolTimeLb.gameObject, false);
                IsCanSetAcitve(m_TimeSP.gameObject, false);
                this.gameObject.GetComponent<BoxCollider>().enabled = true;

                //退出冷却期
                CleanCoolTimer();

            }
            else
            {
                this.gameObject.GetComponent<BoxCollider>().enabled = false;
                IsCanSetAcitve(m_Mask.gameObject, true);
                IsCanSetAcitve(m_CoolTimeLb.gameObject, true);
                IsCanSetAcitve(m_TimeSP.gameObject, true);

                m_TimeSP.fillAmount = (float)(curTime / Skill.GetModel(m_SkillId).cdTime);
                m_CoolTimeLb.text = ((int)(curTime) + 1).ToString();
            }
        }
        /// <summary>
        /// Removes timers and unregisters StartSkill, so neither calls back into the destroyed
        /// component.
        /// </summary>
        void OnDestroy()
        {
            this.CleanTimer();

            SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_StartSkill, StartSkill);
        }

        /// <summary>
        /// Releases a held combo press so the logic does not keep it pressed while hidden, and
        /// hides the playing button effects.
        /// </summary>
        void OnDisable()
        {
            //接收到关闭消息
            if (isPress)
            {
                ReleasePress();
            }
            if (Skill.GetSkillKind(m_SkillId) != SkillKindEnum.TerminateSkill)
            {
                if (m_BigEffect != null)
                {
                    m_BigEffect.gameObject.SetActive(false);

                }
            }
            if (m_anniupusheEffect != null)
            {
                m_anniupusheEffect.gameObject.SetActive(false);
            }
            if (m_anniulvupEffect != null)
            {
                m_anniulvupEffect.gameObject.SetActive(false);
            }
        }

        #region 清理
        //清理 所有定时器。
        private void CleanTimer()
        {
            if (m_CoolTimerId != 0)
            {
                TimerFactory.GetInstance().Remove(m_CoolTimerId);
            }

            if (m_TwoTimerId != 0)
            {
                TimerFactory.GetInstance().Remove(m_TwoTimerId);
            }
            if (m_CloseAllTimerId != 0)
            {
                TimerFactory.GetInstance().Remove(m_CloseAllTimerId);
            }
        }
        #endregion

    }
}
