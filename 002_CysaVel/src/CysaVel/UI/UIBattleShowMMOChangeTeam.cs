/*
 * Strategy for the MMOLeader page type, which changes the team during field, dungeon and similar
 * battles. The team comes from MMOTeamDieManager when it has team data and from the dungeon team
 * otherwise, and power uses dungeon fight power. Submitting is allowed only in the listed battle
 * types; on a successful reply it closes the page and announces the power change. Cells are
 * appended to lists, so they slide in and can be found by OpenHeroCell. Leader rotation skips
 * pairs holding a dead hero.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    /// <summary>
    /// UIName：Pages/ZhenRong/UIBattleShowMMOChangeTeam
    /// UIDesc：切换队长功能页面文件
    /// </summary>
    public class UIBattleShowMMOChangeTeam : UIBattleShowBase
    {
        /// <summary>
        /// Stored and invoked at once, so the page's Init runs inside this call.
        /// </summary>
        private InitCallBack m_callBack;

        public override void BaseInit(InitCallBack c)
        {
            m_callBack = c;
            m_callBack();
        }

        // 初始化Hero列表
        public override void BaseCreatHeroInfo(DictCareerEnum type)
        {
            m_BattleshowModel.m_ShowHeros = new List<Int32>();
            this.SetNormalBattleShowHeroData(type, HeroManager.Instance.GetAllHerosId());
            m_BattleshowModel.m_ShowHeros = UICommon.SortHero(m_BattleshowModel.m_ShowHeros, UICommon.SortType.BATTLE, DictClassEnum.Fuben);
        }

        public override Int32 BaseGetPower(Int32 heroid)
        {
            return HeroManager.Instance.GetHero(heroid).FightPower.FubenValue;
        }

        // 获取布阵队伍信息
        public override Dictionary<Int32, Int32> BaseGetTeamInfo()
        { 
            // The dungeon team is returned only when the manager has no team data.
            Dictionary<Int32, Int32> teamInfo = UserManager.Instance.CurPlayer.Team.FubenTeam;
            if( MMOTeamDieManager.Instance.TeamInfo != null)
            {
                teamInfo = new Dictionary<int, int>();
                foreach (var item in MMOTeamDieManager.Instance.TeamInfo)
                {
                    // roleType is used directly as the slot key. A repeated roleType would make
                    // Add throw.
                    teamInfo.Add(item.roleType, item.heroid);
                }
            }
            return teamInfo;
        }

        // 占位(出战按钮)
        public override void BaseOnClickBattle()
        {
            MMoChangeTeam();
        }

        // 切换队长
        private void MMoChangeTeam()
        {
            // Any other battle type only logs an error: nothing is sent and the page stays open.
            switch (SceneManager.Instance.battleType)
            {
                case DictBattleTypeEnum.MMO:
                case DictBattleTypeEnum.CountryBattle:
                case DictBattleTypeEnum.RexueBattle:
                case DictBattleTypeEnum.WorldBoss:
                case DictBattleTypeEnum.QieCuo:
                    MMOTeamDieManager.Instance.ChangeTeamInfo(m_BattleshowModel.m_Team, MMoChangeTeamCallBack);
                    break;
                default:
                    LogFact.Inst().LogError("这样的切换协议  CSChangePveTeam  只能在野外和副本中用  会改变副本队伍  其他玩法需要看是不是和副本队伍一样才可以使用");
                    break;
            }
        }
        private void MMoChangeTeamCallBack(int errorCode, object extraObj, object customObj)
        {
            // A non-zero error code leaves the page open with the edited team.
            if (errorCode == 0)
            {
                m_BattleshowModel.Close();
                UserManager.Instance.NoticeFightPowerChange(); // 通知战斗力的变化（因为改阵型）
            }
        }

        public override void BaseCreatCell(Int32 heroId, Int32 count, Boolean isNeedAni = true)
        {
            GameObject cell = UITools.CreatObj("UI/Pages/ZhenRong/HeroShowCell");
            UITools.AddChild(cell, m_BattleshowModel.m_HeroGrid.gameObject);
            cell.GetComponent<HeroShowCell>().Init(heroId, HeroPageType.MMOLeader, false);
            m_BattleshowModel.m_HeroInfoDic.Add(heroId, cell.GetComponent<HeroShowCell>());
            m_BattleshowModel.lists.Add(cell.gameObject);
            cell.name = m_BattleshowModel.indexs.ToString();
            m_BattleshowModel.indexs++;
            // Delayed cells skip the animation and are placed straight at row height -450, one
            // cell further right when isTitle is false.
            if(!isNeedAni)
            {
                if (m_BattleshowModel.isTitle)
                {
                    cell.gameObject.transform.localPosition = new Vector3(m_BattleshowModel.m_HeroGrid.cellWidth * count, -450);
                }
                else
                {
                    cell.gameObject.transform.localPosition = new Vector3(m_BattleshowModel.m_HeroGrid.cellWidth * (count + 1), -450);
                }
            }                
        }

        /// <summary>
        /// Returning true vetoes the swap of slots i and k. That happens when either slot currently
        /// shows a hero the manager reports as dead, so dead heroes keep their slots.
        /// </summary>
        public override Boolean ChangeTeamBase(int i, int k)
        {
            Int32 iHeroid = m_BattleshowModel.m_BattlePlace[i].m_HeroId;
            Int32 kHeroid = m_BattleshowModel.m_BattlePlace[k].m_HeroId;
            if (iHeroid > 0 && MMOTeamDieManager.Instance.IsDieByHeroid(iHeroid))
            {
                return true;
            }
            if (kHeroid > 0 && MMOTeamDieManager.Instance.IsDieByHeroid(kHeroid))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks only cells built so far. During DelayLoad, heroes not yet loaded are not counted;
        /// a built cell counts if it is not marked as in battle and its hero is owned.
        /// </summary>
        public override Boolean IsHaveLeftHero()
        {
            foreach (var item in m_BattleshowModel.m_HeroInfoDic.Values)
            {
                if (item.m_IsBattle.gameObject.activeSelf == false && HeroManager.Instance.IsOwnHero(item.HeroId))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
