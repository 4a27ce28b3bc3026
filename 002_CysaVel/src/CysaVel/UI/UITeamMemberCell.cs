/*
 * Renders one team member slot: a 3D hero model wearing the member's equipment, the level and
 * name, and optional labels. The labels cover confirm state, follow state, reward count, reward
 * bonus and union mismatch. Init() clears every label and hides every optional root; Init(info,
 * unionId) calls it first and then fills only what applies to this member. UpdateState drives the
 * confirm label and, while waiting, a one-second timer whose ticks let UpdateTimer count
 * m_leftTime down. That timer is removed before each new state and on destroy. Clicking any slot
 * but the local player's opens the member option page for that player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CysaVel;

namespace CysaVel.UI
{
    public class UITeamMemberCell : MonoBehaviour
    {
        public UILabel m_playerLevel;
        public UILabel m_playerName;
        public UILabel m_playerState;
        public UILabel m_followState;
        public UILabel m_taskTimes;
        public UILabel m_bonusPercent;
        public GameObject m_playerStateRoot;
        public GameObject m_followStateRoot;
        public GameObject m_taskTimesRoot;
        public GameObject m_bonusRoot;
        public GameObject m_heroModel;
        public GameObject m_leaderMark;
        public GameObject m_particle;
        
        public GameObject m_notMyUnion;
        public UILabel m_unionTipLab;

        /// <summary>
        /// Id of the countdown timer started by UpdateState; it is removed before each new state
        /// and in OnDestroy.
        /// </summary>
        private int m_timeId;
        /// <summary>
        /// Seconds the member has left to answer, lowered by one on each timer tick.
        /// </summary>
        private int m_leftTime;
        private ClientSceneTeamMemberInfo m_info;

        public void Init()
        {
            m_playerLevel.text = string.Empty;
            m_playerName.text = string.Empty;
            m_playerState.text = string.Empty;
            m_followState.text = string.Empty;
            m_taskTimes.text = string.Empty;
            m_bonusPercent.text = string.Empty;
            m_playerStateRoot.SetActive(false);
            m_followStateRoot.SetActive(false);
            m_taskTimesRoot.SetActive(false);
            m_bonusRoot.SetActive(false);
            m_leaderMark.SetActive(false);
            m_particle.SetActive(false);
            // Because Init(info, unionId) calls this first, the particle scaling there takes the
            // coroutine path.
            m_firstParticleScale = true;
            m_unionTipLab.text = LanguageManager.Instance.GetText("team", "notUnionMember");
        }

        public void Init(ClientSceneTeamMemberInfo info, long unionId)
        {
            Init();
            m_info = info;
            
            //头像模型
            UITools.CleanParentChlid(m_heroModel);
            // A default hero built from info.LeaderHeroId is the base model; the equipment loop
            // below replaces its parts.
            Hero modelHero = HeroManager.Instance.GenerateDefalutHero(info.LeaderHeroId);

            foreach (var equip in modelHero.Equips)
            {
                int equipPart = equip.Value.GetPartId();
                // Only parts present in the member's equipment map are overwritten; the other
                // parts keep the default hero's gear.
                if (info.Equips.ContainsKey(equipPart))
                {
                    equip.Value.InitData(info.Equips[equipPart], info.LeaderHeroId, 1, 0, 0, 0);
                }
            }
            GameObject model = EquipChangeMgr.Clone().CreateHeroActor(modelHero, m_heroModel, true);

            if (model != null)
            {
                // The action and flash animation objects are activated only when the model has an
                // IMono_Player component.
                var comp = model.GetComponentInChildren<IMono_Player>();
                if(comp != null)
                {
                    comp.actionAnimation.gameObject.SetActive(true);
                    comp.flashAnimation.gameObject.SetActive(true);
                }
                UITools.SetLayer(model, "UIModel", true);
                
                model.transform.localRotation = Quaternion.identity;
                model.transform.localPosition = Vector3.zero;

                DictHero.Model heroModel = DictDataManager.Instance.dictHero.GetModel(info.LeaderHeroId);
                // The dictionary's scaleInUI multiplies the created scale; for example, 1 × 0.8
                // gives 0.8 on each axis.
                Vector3 scale = model.transform.localScale * heroModel.scaleInUI;
                model.transform.localScale = scale;
                model.transform.localEulerAngles = new Vector3(-4, 170, 0.8f);
                DictHero.Model heroTable = DictDataManager.Instance.dictHero.GetModel(info.LeaderHeroId);
                UITools.PlayModelAni(heroTable.resoureName, model, WrapMode.Loop, "idle");
                UICommon.SetHeroModelScaleAndPos(model, info.LeaderHeroId, Hero.HeroModelUseType.ZhenRong);
                UITools.FixMaterialBug(model);
            }
            
            // On the first fill the scaling runs through a coroutine one frame later; otherwise it
            // runs at once.
            if (m_firstParticleScale)
            {
                m_firstParticleScale = false;
                StartCoroutine(FristDelayedParticleScale());
            }
            else
            {
                ParticleScale();
            }
            
            m_playerLevel.text = LanguageManager.Instance.GetText("common", "level") + info.Level.ToString();
            m_playerName.text = info.PlayerName;
            // Sets the confirm label from the member's answer state and may start the countdown
            // timer.
            UpdateState(info.AnswerStatus);

            m_leaderMark.SetActive(info.IsLeader);
            m_particle.SetActive(false);
            // For the local player the particle is shown, the name is coloured with an NGUI colour
            // tag, and the level comes from the local player data instead of info.
            if(info.PlayerId == UserManager.Instance.CurPlayer.Uid)
            {
                m_particle.SetActive(true);
                m_playerName.text = "[59ff5d]" + UserManager.Instance.CurPlayer.NickName + "[-]";
                m_playerLevel.text = LanguageManager.Instance.GetText("common", "level") + UserManager.Instance.CurPlayerLevel;
            }
            
            m_followStateRoot.SetActive(false);
            // The follow label appears only for non-leaders who are following; a MaxHp of 0 is
            // shown as still being sent, anything else as following.
            if(info.FollowStatus == (int)TeamEnum.TEAMM_FOLLOW_STATUS.START && !info.IsLeader)
            {
                m_followStateRoot.SetActive(true);
                if(info.MaxHp == 0)
                {
                    m_followState.text = LanguageManager.Instance.GetText("team", "inSending");
                }
                else
                {
                    m_followState.text = LanguageManager.Instance.GetText("team", "follow");
                }
            }
            // Checked after the follow state, so an offline member shows the offline text in the
            // same label.
            if (!info.IsOnline)
            {
                m_followStateRoot.SetActive(true);
                m_followState.text = LanguageManager.Instance.GetText("Friends", "offline");
            }

            // The count uses the team's purpose, not the member's; for example, 2 left of 5 shows
            // the purpose text then ":2/5".
            string teamPurpose = TeamManager.Instance.GetPurposeText(TeamManager.Instance.TeamPurpose);
            if(info.TotalRewardCount > 0)
            {
                m_taskTimesRoot.SetActive(true);
                m_taskTimes.text = teamPurpose + ":" + info.LeftRewardCount.ToString() + "/" + info.TotalRewardCount.ToString();
            }

            // Leaders get no bonus line. The team purpose picks a config key and, for some
            // purposes, a different label; unlisted purposes keep configType at -1 and leave the
            // bonus root hidden.
            if(!info.IsLeader)
            {
                int configType = -1;
                string optionStr = LanguageManager.Instance.GetText("team", "teamRewardBonus");
                switch (TeamManager.Instance.TeamPurpose)
                {
                    case (int)DictTeamPurposeEnum.Convoy:
                        configType = (int)DictCommonConfigEnum.TeamConvoyTaskRewardAddition;
                        break;
                    case (int)DictTeamPurposeEnum.Destroy_The_Enemy:
                        configType = (int)DictCommonConfigEnum.TeamDamageTaskRewardAddition;
                        break;
                    case (int)DictTeamPurposeEnum.Defend_Task:
                    case (int)DictTeamPurposeEnum.Challenge_Tian:
                    case (int)DictTeamPurposeEnum.Challenge_Di:
                        optionStr = LanguageManager.Instance.GetText("team", "unionTeamRewardBonus");
                        configType = (int)DictCommonConfigEnum.TeamUnionCopyRewardAddition;
                        break;
                    case (int)DictTeamPurposeEnum.Ring_Task:
                        optionStr = LanguageManager.Instance.GetText("team", "teamTaskCoinBonus");
                        configType = (int)DictCommonConfigEnum.TeamCirculationTaskRewardAddition;
                        break;
                }
                if(configType != -1)
                {
                    m_bonusRoot.SetActive(true);
                    // Union copy purposes use their own addition routine; both routines get 100
                    // and return an int that is shown as a percentage.
                    if (configType == (int)DictCommonConfigEnum.TeamUnionCopyRewardAddition)
                    {
                        int value = SomeEffectMgr.Inst.UnionCopyTeamAddtion((DictCommonConfigEnum)configType, 100);
                        m_bonusPercent.text = optionStr + value.ToString() + "%";
                    }
                    else
                    {
                        int value = SomeEffectMgr.Inst.TeamAddtion((DictCommonConfigEnum)configType, 100);
                        m_bonusPercent.text = optionStr + value.ToString() + "%";
                    }
                }
            }

            //内讧组队的时候玩家和队员非同一个公会 非同一个公会的队员 不能进去战斗
            if (TeamManager.Instance.TeamPurpose == (int)DictTeamPurposeEnum.Defend_Task
                || TeamManager.Instance.TeamPurpose == (int)DictTeamPurposeEnum.Challenge_Tian || TeamManager.Instance.TeamPurpose == (int)DictTeamPurposeEnum.Challenge_Di)
            {
                // A unionId of 0 hides the mark. Otherwise, a member whose union differs shows it
                // and sets TeamManager.isUnionMember to false.
                if (unionId == 0)
                {
                    m_notMyUnion.SetActive(false);
                }
                else if (unionId == info.UnionId)
                {
                    m_notMyUnion.SetActive(false);
                }
                else
                {
                    TeamManager.Instance.isUnionMember = false;
                    m_notMyUnion.SetActive(true);
                }
            }
            else
            {
                m_notMyUnion.SetActive(false);
            }

        }
        private bool m_firstParticleScale = true;
        /// <summary>
        /// Yields one frame, then scales the particles.
        /// </summary>
        private IEnumerator FristDelayedParticleScale()
        {
            yield return null;
            ParticleScale();
            yield break;
        }
        /// <summary>
        /// Scales the cell's particles by the world x scale of the first IMono_Player under the
        /// cell, or by 1 when there is none.
        /// </summary>
        private void ParticleScale()
        {
            float modelScale = 1;
            IMono_Player model = gameObject.GetComponentInChildren<IMono_Player>();
            if (model != null)
            {
                modelScale = model.gameObject.transform.lossyScale.x;
            }
            Battle.ViewTools.ParticleScale(gameObject, modelScale);
        }
            
        void OnDestroy()
        {
            TimerFactory.GetInstance().Remove(m_timeId);
        }

        /// <summary>
        /// Stores the new answer state on m_info and updates the label; the running countdown is
        /// removed first, so repeated calls do not stack timers.
        /// </summary>
        public void UpdateState(int state)
        {
            TimerFactory.GetInstance().Remove(m_timeId);
            m_info.AnswerStatus = state;
            // Leaders never show a confirm state.
            if(m_info.IsLeader)
            {
                m_playerStateRoot.SetActive(false);
                return;
            }
            //需要确认
            if(m_info.TrustMode == (int)TeamEnum.TRUST_MODE.Agree)
            {
                // Members in Agree trust mode show confirmed at once, except on Team_Copy, which
                // falls through to the per-answer display below.
                if (TeamManager.Instance.TeamPurpose != (int)DictTeamPurposeEnum.Team_Copy)
                {
                    m_playerStateRoot.SetActive(true);
                    m_playerState.text = "[00ff00]" + LanguageManager.Instance.GetText("team", "confirmed") + "[-]";
                    return;
                }
            }
            {
                m_playerStateRoot.SetActive(true);
                switch (state)
                {
                    case (int)TeamConfirmAnswerType.Agree:
                        m_playerState.text = "[00ff00]" + LanguageManager.Instance.GetText("team", "confirmed2") + "[-]";
                        // A member who agreed after a confirm of type 0 but has no HP is shown as
                        // still being sent.
                        if (TeamManager.Instance.LastConfirmType == 0 && m_info.MaxHp <= 0)
                        {
                            m_playerState.text = LanguageManager.Instance.GetText("team", "inSending");
                        }
                        break;
                    case (int)TeamConfirmAnswerType.Wait:
                        int waitTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamAnswerLeaderWaitTime);
                        // Remaining seconds = configured wait minus the whole seconds since the
                        // last confirm; for example, 30 − 12500/1000 = 30 − 12 = 18.
                        m_leftTime = waitTime - (int)((ServerTimerTool.ServerUtcNow - TeamManager.Instance.LastConfirmTime) / 1000L);
                        // Repeats with a 1000 interval and calls UpdateTimer, which runs the
                        // countdown from here on.
                        m_timeId = TimerFactory.GetInstance().CreateAndStart(1000, UpdateTimer, true, false, true);
                        m_playerState.text = string.Empty;
                        // A wait that is already past its limit leaves the label blank.
                        if(m_leftTime > 0)
                        {
                            m_playerState.text = m_leftTime + "s";
                        }
                        break;
                    case (int)TeamConfirmAnswerType.Reject:
                        m_playerState.text = LanguageManager.Instance.GetText("team", "refused");
                        break;
                    case (int)TeamConfirmAnswerType.None:
                        m_playerStateRoot.SetActive(false);
                        m_playerState.text = string.Empty;
                        break;
                }
            }
        }

        void UpdateTimer(string str)
        {
            // Ticks that arrive after the state has left Wait change nothing.
            if(m_info.AnswerStatus != (int)TeamConfirmAnswerType.Wait)
            {
                return;
            }
            m_leftTime--;
            m_playerState.text = m_leftTime + "s";
            // At zero the label clears and the timer removes itself.
            if(m_leftTime <= 0)
            {
                m_playerState.text = string.Empty;
                TimerFactory.GetInstance().Remove(m_timeId);
            }
        }

        void OnClick()
        {
            // Nothing happens before a member is set, or when the slot is the local player's.
            if(m_info == null) return;
            if(m_info.PlayerId == UserManager.Instance.CurPlayer.Uid)
            {
                return;
            }
            // The player id and name go as a query-style option string, which
            // UITeamMemberOptionBox reads back in DoOpen.
            UIPageManager.Instance.OpenPage("Team/UITeamMemberOptionBox", "playerId" + "=" + m_info.PlayerId + "&" + "playerName" + "=" + m_info.PlayerName, true);
        }
    }
}
