/*
 * Arena strategy for the formation page. UIBattleShowHero picks it for both the Arena and
 * ArenaFirst page types and calls these overrides to do several jobs: fill the hero list, load the
 * saved arena team, rate heroes by arena fight power, build list cells and submit. Submitting maps
 * the page type to a challenge type. It writes each slot into the player's team with 1-based
 * positions and closes the page only when SceneBattleManager accepts the request.
 * UIBattleShowKuafu inherits everything but team reading, init and submission.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    /// <summary>
    /// UIName：Pages/ZhenRong/UIBattleShowArena
    /// UIDesc：Arena，也包括竞技场，前4名玩家布阵或摆阵的页面文件
    /// </summary>
    public class UIBattleShowArena : UIBattleShowBase
    {
        /// <summary>
        /// Stored and invoked at once, so the page's Init runs inside this call.
        /// </summary>
        private InitCallBack dm_callBack;

        public override void BaseInit(InitCallBack c)
        {
            dm_callBack = c;
            dm_callBack();
        }

        // 初始化Hero列表
        public override void BaseCreatHeroInfo(DictCareerEnum type)
        {
            // A fresh list drops the previous filter's heroes; the sorted result then replaces it
            // again.
            m_BattleshowModel.m_ShowHeros = new List<Int32>();
            this.SetNormalBattleShowHeroData(type, HeroManager.Instance.GetAllHerosId());
            m_BattleshowModel.m_ShowHeros = UICommon.SortHero(m_BattleshowModel.m_ShowHeros, UICommon.SortType.BATTLE, DictClassEnum.Fuben);
        }

        public override Int32 BaseGetPower(Int32 heroid)
        {
            // Arena fight power feeds the total shown under the formation slots.
            return HeroManager.Instance.GetHero(heroid).FightPower.ArenaValue;
        }

        // 获取布阵队伍信息
        public override Dictionary<Int32, Int32> BaseGetTeamInfo()
        {
            return UserManager.Instance.CurPlayer.Team.ArenaTeam;
        }

        // 出战按钮
        public override void BaseOnClickBattle()
        {
            CSSetArenaFormation cs = new CSSetArenaFormation();
            // Page types other than these two leave cs.Type at its default value.
            if (m_BattleshowModel.m_Type == HeroPageType.Arena)
            {
                cs.Type = ChallengeType.StarChallenge;
            }
            else if (m_BattleshowModel.m_Type == HeroPageType.ArenaFirst)
            {
                cs.Type = ChallengeType.FourRank;
            }
            // heroIDList follows the dictionary's key enumeration order, not slot order.
            foreach (var key in m_BattleshowModel.m_Team.Keys)
            {
                // 已修改位置编号从0开始，sever从1开始：
                Team arenaTeam = new Team();
                TeamHeroInfo tempHeroInfo = new TeamHeroInfo();
                tempHeroInfo.heroid = m_BattleshowModel.m_Team[key];
                // Page slots are 0-based and the server's are 1-based, so slot 0 is sent as
                // roleType 1.
                tempHeroInfo.roleType = key + 1;
                arenaTeam.arenaTeam.Add(tempHeroInfo);
                
                // Each slot is added as its own Team object holding a single hero.
                UserManager.Instance.CurPlayer.Team.AddTeam(arenaTeam);

                cs.heroIDList.Add(m_BattleshowModel.m_Team[key]);
            }

            // When the check fails, the page stays open with the edited team.
            if (SceneBattleManager.Instance.CheckSetArenaTeamData(cs))
            {
                m_BattleshowModel.Close(true);
            }
        }

        public override void BaseCreatCell(Int32 heroId, Int32 count,Boolean isNeedAni = true)
        {
            GameObject cell = UITools.CreatObj("UI/Pages/ZhenRong/HeroShowCell");
            UITools.AddChild(cell, m_BattleshowModel.m_HeroGrid.gameObject);
            cell.GetComponent<HeroShowCell>().Init(heroId, HeroPageType.Arena, false);
            m_BattleshowModel.m_HeroInfoDic.Add(heroId, cell.GetComponent<HeroShowCell>());
            //不需要动画
            cell.name = m_BattleshowModel.indexs.ToString();
            m_BattleshowModel.indexs++;
            // Delayed cells skip the slide-in animation and are placed straight at the final row
            // height of -450. When isTitle is true, a cell with count 9 lands at x = 9 ×
            // cellWidth; otherwise it lands one cell further right.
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
    }
}
