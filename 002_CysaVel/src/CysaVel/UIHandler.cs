/*
 * Drives the battle joystick's attack and skill buttons and turns presses into scene events for
 * the battle logic. Init builds the skill button list, fills it from a dictionary of slot to skill
 * id, and shows one slot position per usable first-link skill. It also subscribes to hero-switch
 * and skill-slot-change events, and both of these rerun the same fill-and-count steps. Attack
 * press and release send a press request. Clicks go through stored delegates to HandleAttackBtn or
 * HandleSkillBtn, which send a skill request where id 0 means normal attack. In MMO battles with
 * m_fakeModelDisable set, a player on a fake model gets a popup instead of an attack.
 */
using UnityEngine;
using System.Collections.Generic;
using Battle.Engine;
using Battle;
using CysaVel.UI;



namespace CysaVel
{
    public class UIHandler : MonoBehaviour
    {
        /// <summary>
        /// Hidden during Init.
        /// </summary>
        public GameObject m_AttactMask;
        public GameObject m_btn_attack;
        /// <summary>
        /// Parent objects for the small skill cells. CreatSkillcell gives each one a cell, and
        /// SetSkillCount shows or hides them.
        /// </summary>
        public GameObject[] m_SkillPos;
        /// <summary>
        /// Always placed at index 0 of m_btn_skill, so it shows the skill stored under key 0.
        /// </summary>
        public UIButton m_Btn_BigSkill;
        /// <summary>
        /// Set by InitData during Init to OnAttackBtnCallBack. OnClickAttact calls it with no null
        /// check.
        /// </summary>
        private AttackBtnCallBack m_attackBtnCallBack;
        private SkillBtnCallBack m_skillBtnCallBack;

        public GameObject m_GuoZhanSkillGm;

        /// <summary>
        /// Gates the repeating attack in Update.
        /// </summary>
        private bool m_IsPressAttact = false;

        /// <summary>
        /// Countdown in seconds for the repeating attack. It is reset to 0.1 after each fire.
        /// </summary>
        private float m_SendAttactTime = 0.1f;
        /// <summary>
        /// True between press and release of the attack button. OnDisable reads it to send a
        /// release.
        /// </summary>
        public bool isPress = false;

        public bool isClose = false;
        /// <summary>
        /// Index 0 is the big skill, then one cell per m_SkillPos entry in order. An index here
        /// equals a key in the skill dictionary.
        /// </summary>
        private List<UIButton> m_btn_skill = new List<UIButton>();

        /// <summary>
        /// Static, so the flag is shared by every UIHandler.
        /// </summary>
        public static bool m_fakeModelDisable = false;

        public delegate void AttackBtnCallBack();

        public delegate void SkillBtnCallBack(int skillIndex);

        /// <summary>
        /// CreatSkillcell must run before SetSkillInfo and SetSkillCount, because both index
        /// m_btn_skill and m_SkillPos. The two handlers registered here are removed again in
        /// OnDestroy.
        /// </summary>
        public void Init()
        {
            isClose = false;
            m_IsPressAttact = false;

            CreatSkillcell();

            SetSkillCount();
           
            InitData(OnAttackBtnCallBack, OnSkillBtnCallBack);
            m_AttactMask.gameObject.SetActive(false);

            // The first fill uses the slot dictionary of the view's player hero.
            SetSkillInfo(SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.heroSkillManager.SkillPos);

            SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_ExchangeMainHero,
                new SceneEventManager.EventHandler(ExchangeMainHero));


            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowToLogic_SkillPoschange,
                new SceneEventManager.EventHandler(ChangeSkill));
             CreatGuoZhanSkill();
        }

        private void CreatGuoZhanSkill()
        {
            // Clears old children so that calling Init again does not stack a second cell.
            UITools.CleanParentChlid(m_GuoZhanSkillGm.gameObject);
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle && GuoZhanMgr.Inst.IsOpenGuozhanSkill)
            {
                GameObject obj = UITools.CreatObj("UI/Part/UIJoyStick/UIGuoZhanSkillCell");
                CysaVel.UI.UIGuoZhanSkillCell cell = obj.GetComponent<CysaVel.UI.UIGuoZhanSkillCell>();
                UITools.AddChild(cell.gameObject, m_GuoZhanSkillGm);
                cell.Init();
            }
        }
        /// <summary>
        /// 生成技能格子
        /// </summary>
        private void CreatSkillcell()
        {
            // Cleared first so that a repeated Init does not append duplicate buttons.
            m_btn_skill.Clear();
            m_btn_skill.Add(m_Btn_BigSkill);
            foreach (var skillPos in m_SkillPos)
            {
                GameObject skill =UITools.CreatObj("UI/Part/UIJoyStick/UIHandlerSkillCell");
                UITools.AddChild(skill, skillPos);
                m_btn_skill.Add(skill.GetComponent<UIButton>());
            }

        }

        /// <summary>
        /// 改变技能
        /// </summary>
        private void ChangeSkill(object obj)
        {
            SceneEvent_GrowToLogic_SkillPoschange eventObj = obj as SceneEvent_GrowToLogic_SkillPoschange;
            EngineHero heroSelf = SceneManager.Instance.m_battleEngine.mainPlayerHero;
            // Slot changes for other heroes are ignored. Only the engine's main player hero
            // updates the buttons.
            if (eventObj.heroid == heroSelf.heroId)
            {
                SetSkillInfo(eventObj.allUsingSkill);
                SetSkillCount();
            }
        }

        /// <summary>
        /// 置空接受消息
        /// </summary>
        private void OnDestroy()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_ExchangeMainHero,
                new SceneEventManager.EventHandler(ExchangeMainHero));
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowToLogic_SkillPoschange,
            new SceneEventManager.EventHandler(ChangeSkill));
        }



        /// <summary>
        /// 切换玩家控制角色(武魂与人形态)
        /// </summary>
        /// <param name="obj"></param>
        private void ExchangeMainHero(object obj)
        {
            SceneEvent_Battle_LogicToScene_ExchangeMainHero tmpObj = obj as SceneEvent_Battle_LogicToScene_ExchangeMainHero;
        
        //设置共用武技技能信息
        SetSkillInfo(tmpObj.skillDatas);
             SetSkillCount();
        }
         /// <summary>
        /// 根据技能数目显示或者隐藏技能格子
        /// </summary>
        private void SetSkillCount()
        {
            // Counts skills from the engine's main player hero, not from the view actor used in
            // Init.
            HeroSkillManager tmpSkillManager= SceneManager.Instance.m_battleEngine.mainPlayerHero.heroSkillManager;
            
            int i = 0;
            foreach (var skillPos in m_SkillPos)
            {
                // All positions are hidden first, then re-shown from index 0, so a shrinking skill
                // set leaves no stale slots visible.
                skillPos.gameObject.SetActive(false);
            }
            foreach (EngienSkill obj in tmpSkillManager.skills.Values)
            {
                if (obj.dict_model.kind == 2 && !obj.unUse && Skill.IsFirstLinkSkill(obj.dict_model.id) && i <= 3)//链式技能，只获取连击技能第一个，且不超过4个，现只支持4个技能
                {
                    m_SkillPos[i].gameObject.SetActive(true);
                    i++;
                }
            }
        }

        /// <summary>
        /// 设置技能信息
        /// </summary>
        private void SetSkillInfo(Dictionary<int, int> skillDic)
        {
            // With no skill in slot 0, the big-skill button is hidden.
            if (!skillDic.ContainsKey(0)) 
                m_btn_skill[0].gameObject.SetActive(false);
            else
                m_btn_skill[0].gameObject.SetActive(true);
            // Each button i gets the skill id under key i, or -1 when the key is missing. Example:
            // {0:101, 2:205} gives button 0 skill 101, button 1 -1 and button 2 skill 205.
            for (int i = 0; i < m_btn_skill.Count; i++)
            {
                if (skillDic.ContainsKey(i))
                {
                    m_btn_skill[i].gameObject.GetComponent<CysaVel.UI.UIHandlerSkillCell>().Init(skillDic[i],
                        gameObject.GetComponent<UIHandler>());
                }
                else
                {
                    m_btn_skill[i].gameObject.GetComponent<CysaVel.UI.UIHandlerSkillCell>().Init(-1,
                        gameObject.GetComponent<UIHandler>());
                }
            }
        }

        private void InitData(AttackBtnCallBack attackBtnCallBack, SkillBtnCallBack skillBtnCallBack)
        {
            m_attackBtnCallBack = attackBtnCallBack;
            m_skillBtnCallBack = skillBtnCallBack;
        }


        public void OnPressAttackBtn()
        {
            isPress = true;
            SendPressAttact(isPress);
        }

        public void OnReleseAttactBtn()
        {
            isPress = false;
            SendPressAttact(isPress);
        }

        /// <summary>
        /// Sends the hero's first attack skill id with the pressed flag. Nothing is sent when the
        /// actor or its hero data is null.
        /// </summary>
        void SendPressAttact(bool isPress)
        {

            if (m_fakeModelDisable && SceneManager.Instance.battleType == DictBattleTypeEnum.MMO && SceneManager.Instance.m_battleView.PlayerObjCtrl != null && 
                SceneManager.Instance.m_battleView.PlayerObjCtrl.actorModel != null)
            {
                // A fake model blocks the press with a popup, and no request goes out.
                if (SceneManager.Instance.m_battleView.PlayerObjCtrl.actorModel.IsFakeModel)
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue", "cantattact"));
                    return;
                }
            }
            
            SceneEvent_Battle_SceneToLogic_HerosSkillPressRequest tmpRequest = new SceneEvent_Battle_SceneToLogic_HerosSkillPressRequest();
            tmpRequest.pressed = isPress;
            ViewActor tmpActor = SceneManager.Instance.m_battleView.PlayerObjCtrl;
            if (tmpActor != null && tmpActor.instHeroData != null)
            {
                List<int> attactSkill = Skill.GetAttactSkillId(tmpActor.instHeroData.heroId);
                tmpRequest.skillId = attactSkill[0];
                SceneEventManager.SendEvent(tmpRequest);
            }
        }

        public void OnClickAttact()
        {
            m_attackBtnCallBack();
        }

        /// <summary>
        /// Releases an attack still held when the object is disabled, so the logic does not stay in
        /// the pressed state.
        /// </summary>
        private void OnDisable()
        {
            if (isPress)
            {
                isPress = false;
                SendPressAttact(isPress);
            }
        }

        public void OnClickSkill(GameObject skill)
        {
            if (skill != null)
            {
                int kilID = skill.GetComponent<CysaVel.UI.UIHandlerSkillCell>().m_SkillId;
                // -1 marks an empty slot, as set by SetSkillInfo.
                if (kilID == -1)
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("skill", "skillPosNoSkill"));
                    return;
                }
                double ConsemianpaPoint = SceneManager.Instance.m_battleEngine.mainPlayerHero.heroSkillManager.skills[kilID].modelData.mpChange;
                // A negative mpChange is a cost. Example: mpChange -30 with mp 25 shows the noMp
                // popup, while mp 30 fires the callback. The int cast truncates, so -30.7 is
                // compared as 30.
                if (ConsemianpaPoint < 0)
                {
                    if (Mathf.Abs((int)ConsemianpaPoint) <=SceneManager.Instance.m_battleEngine.mainPlayerHero.heroAttribtueManager.mp)
                    {
                        if (m_skillBtnCallBack != null)
                        {
                            m_skillBtnCallBack(kilID);
                        }
                    }
                    else
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("skill", "noMp"));
                        return;
                    }
                    
                }
                else
                {
                    // Skills with zero or positive mpChange fire without an MP check.
                    if (m_skillBtnCallBack != null)
                    {
                        m_skillBtnCallBack(kilID);
                    }
                }
                
            }
        }

        public void CloseAllbtn()
        {
            // Stops at the first null entry, and any buttons after it keep their colliders.
            foreach (var item in m_btn_skill)
            {
                if (null == item)
                {
                    return;
                }
                item.GetComponent<BoxCollider>().enabled = false;
            }
        }

        public void OpenAllBtn()
        {
            foreach (var item in m_btn_skill)
            {
                item.GetComponent<BoxCollider>().enabled = true;
            }
        }

        /// <summary>
        /// 长按时每0.1秒发送一次
        /// </summary>
        private void Update()
        {
            // A closed handler stops the repeating attack.
            if (isClose)
                return;
            //暂停时 停止跟新
            if (Time.deltaTime <= 0)
            {
                return;
            }

            if (m_IsPressAttact)
            {
                // Example: at about 0.0167 seconds per frame, the callback fires roughly every
                // sixth frame.
                m_SendAttactTime -= Time.deltaTime;
                if (m_SendAttactTime <= 0)
                {
                    if (m_attackBtnCallBack != null)
                    {
                        m_attackBtnCallBack();
                    }
                    m_SendAttactTime = 0.1f;
                }
            }

        }
        #region 攻击技能事件


        /// <summary>
        /// 点击攻击按钮执行
        /// </summary>
        private void OnAttackBtnCallBack()
        {
            // Only the first attack skill id is used. An id of 0 means the normal attack, and any
            // other id is sent as a skill.
            ViewActor viewActor = SceneManager.Instance.m_battleView.PlayerObjCtrl;
            List<int> attactSkill = Skill.GetAttactSkillId(viewActor.instHeroData.heroId);
            if (attactSkill.Count <= 0)
            {
                return;
            }
            if (attactSkill[0] == 0)
            {
                HandleAttackBtn();
            }
            else
            {
                HandleSkillBtn(attactSkill[0]);
            }
        }


        /// <summary>
        /// 点击普通技能执行
        /// </summary>
        /// <param name="skillid">技能ID</param>
        private void OnSkillBtnCallBack(int skillid)
        {
            // Skill id 0 is routed to the normal attack, the same as the attack button.
            if (skillid == 0)
            {
                HandleAttackBtn();
            }
            else
            {
                HandleSkillBtn(skillid);
            }
        }

        #endregion

        private void HandleAttackBtn()
        {
            // This check matches SendPressAttact but does not null-check PlayerObjCtrl or
            // actorModel first.
            if (m_fakeModelDisable && SceneManager.Instance.battleType == DictBattleTypeEnum.MMO)
            {
                if ( SceneManager.Instance.m_battleView.PlayerObjCtrl.actorModel.IsFakeModel)
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue", "cantattact"));
                    return;
                }
            }
            SceneEvent_Battle_SceneToLogic_HerosSkillRequest tmpRequest=new SceneEvent_Battle_SceneToLogic_HerosSkillRequest();
            // Id 0 asks the logic for the normal attack.
            tmpRequest.skillId = 0;
            SceneEventManager.SendEvent(tmpRequest);
        }

        private void HandleSkillBtn(int skillIndex)
        {
            if (m_fakeModelDisable && SceneManager.Instance.battleType == DictBattleTypeEnum.MMO)
            {
                if ( SceneManager.Instance.m_battleView.PlayerObjCtrl.actorModel.IsFakeModel)
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue", "cantattact"));
                    return;
                }
            }
            SceneEvent_Battle_SceneToLogic_HerosSkillRequest tmpRequest=new SceneEvent_Battle_SceneToLogic_HerosSkillRequest();
            // The id comes from the skill cell or the attack list and is sent unchanged.
            tmpRequest.skillId = skillIndex;
            SceneEventManager.SendEvent(tmpRequest);
        }

        public void OnCloseHandle()
        {
            // Stops Update and marks each skill cell closed.
            isClose = true;
            if (m_btn_skill!=null)
            {
                foreach (var item in m_btn_skill)
                {
                    item.gameObject.GetComponent<CysaVel.UI.UIHandlerSkillCell>().isClose = true;
                }
            }
        }

    }
}
