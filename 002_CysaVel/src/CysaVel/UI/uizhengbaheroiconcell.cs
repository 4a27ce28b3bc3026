/*
 * Draws one bracket slot: a hero icon with name, fight power, a win or loss mark and a champion
 * effect. Init copies the fight info, round and stage, then runs two state passes in order; the
 * second can redraw what the first drew, because each icon build clears the old icon first. The
 * outcome depends on Index: slots 1 to 8, 9 to 10 and 11 are filled in different rounds, and a
 * blank icon also turns off the team-view click.
 */
using UnityEngine;
using System;
using ChampionsFightType = Battle.ChampionsFightType;

namespace CysaVel.UI
{
    public class UIZhengBaHeroIconCell : MonoBehaviour
    {
        public GameObject m_nameObj;
        public GameObject m_powerObj;
        public GameObject m_finalWinner;
        public UISprite m_result;
        public UILabel m_fightpower;
        public UILabel m_nameLab;
        public UILabel m_fightpowerLab;
        public UIWidget m_heroIcon;
        public GameObject m_effect;

        private ChampionsFightInfo m_fightInfo;
        private PreviewPlayerSimple m_playerInfo;
        /// <summary>
        /// Copied from ChampionsFightInfo.State: 1 and 2 each select a result sprite, and 2 also
        /// greys the icon.
        /// </summary>
        private int m_state;

        private bool m_isFinalWinner;

        /// <summary>
        /// Set by SetHeroIcon and cleared by SetBlankIcon; OnClickViewTeamBtn checks it.
        /// </summary>
        private bool m_isCanClick = true; 
        private HeroIcon m_ic;
        private int m_index;
        //实际比赛阶段
        private ChampionsFightType m_fightType;
        private MyScheduleStage m_stage;
        #region
        /// <summary>
        /// Set by JudgeChampionsType just before it is passed on, and -1 until the first click.
        /// </summary>
        private int step = -1;

        public void Init(ChampionsFightInfo info, ChampionsFightType type, MyScheduleStage stage)
        {
            m_fightInfo = info;
            m_playerInfo = info.PlayerInfo;
            m_state = info.State;
            m_index = info.Index;
            m_fightType = type;
            m_stage = stage;

            SetHeroIconStateFromOutside();
            SetHeroIconStateInBattle();
        }

        /// <summary>
        /// Shows finished results for slots settled by an earlier round: Indexes 1 to 8 in
        /// SiQiangSai, 1 to 10 in JueSai, and every slot in END.
        /// </summary>
        private void SetHeroIconStateFromOutside()
        {
            if (m_fightType == ChampionsFightType.SiQiangSai && m_index >= 1 && m_index <= 8)
            {
                SetIconAfterBattle();
            }
            else if (m_fightType == ChampionsFightType.JueSai && m_index >= 1 && m_index <= 10)
            {
                SetIconAfterBattle();
            }
            else if (m_fightType == ChampionsFightType.END)
            {
                SetIconAfterBattle();
            }
        }

        /// <summary>
        /// Runs after SetHeroIconStateFromOutside and can overwrite it. Example: in SiQiangSai,
        /// Index 9 in the Battle stage is skipped by the first pass (9 &gt; 8) and drawn blank
        /// here. Index 11 in SiQiangSai, and Indexes 9 to 11 in BaQiangSai, match no branch in
        /// either pass.
        /// </summary>
        private void SetHeroIconStateInBattle()
        {
            if (m_fightType == ChampionsFightType.BaQiangSai && m_index >= 1 && m_index <= 8)
            {
                if (m_stage == MyScheduleStage.GetReward)
                {
                    SetIconAfterBattle();
                }else {
                    SetHeroIcon();
                }
            }
            else if (m_fightType == ChampionsFightType.SiQiangSai && m_index >= 1 && m_index <= 10)
            {
                if (m_stage == MyScheduleStage.GetReward)
                {
                    SetIconAfterBattle();
                }
                else if (m_index > 8 && m_index <= 10)
                {
                    SetIconAtStart();
                }
                    
            }
            else if (m_fightType == ChampionsFightType.JueSai)
            {
                if (m_stage == MyScheduleStage.GetReward)
                {
                    SetIconAfterBattle();
                }
                else if (m_index == 11)
                {
                    SetIconAtStart();
                }
                
            }
            else if(m_fightType == ChampionsFightType.END)
            {
                SetIconAfterBattle();
            }
            
        }

        private void SetIconAtStart()
        {
            SetBlankIcon();
        }

        /// <summary>
        /// SetFinalWinner must come before SetPlayerFightState, because the result mark is
        /// suppressed for the champion.
        /// </summary>
        private void SetIconAfterBattle()
        {
            SetHeroIcon();
            SetHeroIconGray();
            SetFinalWinner();
            SetPlayerFightState();
        }

        /// <summary>
        /// With no player, or when the captain hero is not found, a default hero icon is built with
        /// its image hidden, so the frame shows without a portrait.
        /// </summary>
        private void SetHeroIcon()
        {
            m_isCanClick = true;
            SetHeroInfo();
            UITools.CleanParentChlid(m_heroIcon.gameObject);

            if (m_playerInfo != null)
            {
                Hero cHero = m_playerInfo.GetHero(m_playerInfo.CaptainHeroId);
                if (cHero != null)
                {
                    m_ic = IconFact.CreateHeroIcon(cHero, null);
                }
                else
                {
                    m_ic = IconFact.CreateHeroIcon(HeroManager.Instance.GenerateDefalutHero(1), null);
                    m_ic.m_icon.gameObject.SetActive(false);
                }
            }
            else
            {
                m_ic = IconFact.CreateHeroIcon(HeroManager.Instance.GenerateDefalutHero(1), null);
                m_ic.m_icon.gameObject.SetActive(false);
            }

            if (m_ic == null)
            {
                LogFact.Inst().LogError("创建的heroIcon为空");
                return;
            }

            m_ic.ShowBoss = false;
            m_ic.ShowInnerStar = false;
            m_ic.ShowLevel = false;
            UITools.AddChildAutoDepth(m_ic.gameObject, m_heroIcon);
            m_ic.SetIconScale(0.8f, 0.8f, 0.8f);
        }
        
        private void SetHeroInfo()
        {
            if (m_playerInfo != null)
            {
                m_nameLab.text = m_playerInfo.Name;
                m_fightpower.text = LanguageManager.Instance.GetText("team", "fightpower");
                m_fightpowerLab.text = m_playerInfo.FightPower.ToString();
                m_nameObj.SetActive(true);
                m_powerObj.SetActive(true);
            }
            else
            {
                m_nameObj.SetActive(false);
                m_powerObj.SetActive(false);
            }
        }

        private void SetHeroIconGray()
        {
            if (m_state == 2 && m_ic != null)
            {
                m_ic.SetGray();
            }
        }

        /// <summary>
        /// Builds the same hidden-image placeholder as SetHeroIcon but turns off clicks.
        /// </summary>
        private void SetBlankIcon()
        {
            m_isCanClick = false;
            UITools.CleanParentChlid(m_heroIcon.gameObject);
            m_ic = IconFact.CreateHeroIcon(HeroManager.Instance.GenerateDefalutHero(1), null);
            m_ic.m_icon.gameObject.SetActive(false);
            if (m_ic == null)
            {
                LogFact.Inst().LogError("创建的heroIcon为空");
                return;
            }

            m_ic.ShowBoss = false;
            m_ic.ShowInnerStar = false;
            m_ic.ShowLevel = false;
            UITools.AddChildAutoDepth(m_ic.gameObject, m_heroIcon);
            m_ic.SetIconScale(0.8f, 0.8f, 0.8f);
        }

        /// <summary>
        /// Only Index 11 with a player counts as champion, and the champion effect is rebuilt under
        /// m_effect each time.
        /// </summary>
        private void SetFinalWinner()
        {
            if (m_playerInfo != null && m_fightInfo.Index == 11)
            {
                m_isFinalWinner = true;
            }
            else
            {
                m_isFinalWinner = false;
            }
            m_finalWinner.SetActive(m_isFinalWinner);
            if (m_isFinalWinner)
            {
                UITools.CleanParentChlid(m_effect.gameObject);
                GameObject effect = UITools.CreatEffect("ui_guanjun", 0);
                UITools.AddChildSafe(effect, m_effect.gameObject);
                UITools.UpdateDepeth(m_effect.gameObject);
            }
        }

        private void SetPlayerFightState()
        {
            if (m_playerInfo != null && !m_isFinalWinner)
            {
                if (m_state == 1)
                {
                    m_result.spriteName = "zhengba_img_24";
                    m_result.gameObject.SetActive(true);                    
                }
                else if (m_state == 2)
                {
                    m_result.spriteName = "zhengba_img_25";
                    m_result.gameObject.SetActive(true);                    
                }
                else
                {
                    m_result.gameObject.SetActive(false);
                }
            }
            else
            {
                m_result.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 参赛队伍的索引标记了是哪个阶段的rank
        /// 8-10
        /// </summary>
        private void JudgeChampionsType()
        {
            // Example: Index 5 gives 8, Index 9 gives 9 and Index 11 gives 10; any Index outside 1
            // to 10 also gives 10.
            if (m_index >= 1 && m_index <= 8)
            {
                step = 8;
            }
            else if (m_index > 8 && m_index <= 10)
            {
                step = 9;
            }
            else
            {
                step = 10;
            }
        }
        #endregion

        #region
        /// <summary>
        /// Opens the team view in check-only mode for this player, with the step derived from the
        /// slot Index; slots without a player, or drawn blank, ignore the click.
        /// </summary>
        public void OnClickViewTeamBtn()
        {
            if (m_fightInfo != null && m_playerInfo != null && m_isCanClick)
            {
                JudgeChampionsType();
                UIZhengbaDragChangeTeamPage.OpenBuZhengPageOnlyCheck(m_playerInfo.Uid, step);
                
            }
        }
        #endregion
    }
}
