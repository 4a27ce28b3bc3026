/*
 * Supplies the breakthrough behaviour for the lineup screen. Shown heroes come from three lists in
 * the current breakthrough info, filtered by career and joined unsorted, and the team and power
 * come from breakthrough data. On battle, a changed team is sent first and the fight starts from
 * that request's success callback. An unchanged team starts the fight directly.
 * m_IsBreakThroughPlayer picks a player-enemy battle by m_HeroId or a monster battle by
 * m_MonsterId.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CysaVel.UI
{
    public class UIBattleShowBreakThrough : UIBattleShowBase
    {
        public UIBattleShowBreakThrough() { }

        public override void BaseCreatHeroInfo(DictCareerEnum type)
        {
            // A fresh list is needed because the three filter calls below only append.
            m_BattleshowModel.m_ShowHeros = new List<int>();
            SetBreakThroughBattleShowHeroData(type);
        }

        void SetBreakThroughBattleShowHeroData(DictCareerEnum type)
        {
            // The call order sets display order, since nothing sorts afterwards: heroes able to
            // fight first, then dead ones, then level-limited ones.
            SetNormalBattleShowHeroData(type, BreakThroughManager.Instance.CurInfo.GetCanFightHeroIds());
            SetNormalBattleShowHeroData(type, BreakThroughManager.Instance.CurInfo.GetHaveDeadHeroIds());
            SetNormalBattleShowHeroData(type, BreakThroughManager.Instance.CurInfo.GetLimitLevelHeroIds());
        }

        public override int BaseGetPower(int heroid)
        {
            return HeroManager.Instance.GetHero(heroid).FightPower.BreakThroughValue;
        }
        public override Dictionary<int, int> BaseGetTeamInfo()
        {
            return BreakThroughManager.Instance.CurInfo.Team;
        }

        public override void BaseOnClickBattle()
        {
            BreakThroughBattle();
        }

        void BreakThroughBattle()
        {
            // The team is only sent when it differs from the stored one; the fight request then
            // waits for OnChangeBreakTeamCallBack.
            if (!BreakThroughManager.Instance.CurInfo.IsSameTeam(m_BattleshowModel.m_Team))
            {
                BreakThroughManager.Instance.ChangeBreakThroughTeam(m_BattleshowModel.m_Team, OnChangeBreakTeamCallBack);
            }
            else
            {
                if (m_BattleshowModel.m_IsBreakThroughPlayer)
                    BreakThroughManager.Instance.RequestEnterPlayerEnemyBattle(m_BattleshowModel.m_HeroId, null, null);
                else
                    BreakThroughManager.Instance.RequestEnterMonsterBattle(m_BattleshowModel.m_MonsterId, null, null);
            }
        }
        void OnChangeBreakTeamCallBack(int errorCode, object extraObj, object customObj)
        {
            // A non-zero error code starts no battle and shows no message, so the screen stays as
            // it was.
            if (errorCode == 0)
            {
                if (m_BattleshowModel.m_IsBreakThroughPlayer)
                    BreakThroughManager.Instance.RequestEnterPlayerEnemyBattle(m_BattleshowModel.m_HeroId, null, null);
                else
                    BreakThroughManager.Instance.RequestEnterMonsterBattle(m_BattleshowModel.m_MonsterId, null, null);
            }
        }

        /// <summary>
        /// Builds cells exactly as the other modes do, except that cells use
        /// HeroPageType.BreakThrough.
        /// </summary>
        public override void BaseCreatCell(int heroId, int count, bool isNeedAni = true)
        {
            GameObject obj = UITools.CreatObj("UI/Pages/ZhenRong/HeroShowCell");
            UITools.AddChild(obj, m_BattleshowModel.m_HeroGrid.gameObject);
            obj.GetComponent<HeroShowCell>().Init(heroId, HeroPageType.BreakThrough, false);
            m_BattleshowModel.m_HeroInfoDic.Add(heroId , obj.GetComponent<HeroShowCell>());
            m_BattleshowModel.lists.Add(obj.gameObject);
            obj.name = m_BattleshowModel.indexs.ToString();
            m_BattleshowModel.indexs++;
            if (!isNeedAni)
            {
                if (m_BattleshowModel.isTitle)
                    obj.gameObject.transform.localPosition = new Vector3(m_BattleshowModel.m_HeroGrid.cellWidth * count, -450);
                else
                    obj.gameObject.transform.localPosition = new Vector3(m_BattleshowModel.m_HeroGrid.cellWidth * (count + 1), -450);

            }
        }

        /// <summary>
        /// Counts an owned bench hero that is alive and can be used for the team.
        /// </summary>
        public override bool IsHaveLeftHero()
        {
            // Goes beyond the other modes' test: the hero must also be allowed for the team by the
            // breakthrough info and not be dead there. The first match returns true.
            foreach (var cell in m_BattleshowModel.m_HeroInfoDic.Values)
            {
                if (!cell.m_IsBattle.gameObject.activeSelf && HeroManager.Instance.IsOwnHero(cell.HeroId) && BreakThroughManager.Instance.CurInfo.IsHeroCanForTeam(cell.HeroId) && !BreakThroughManager.Instance.CurInfo.IsHeroDead(cell.HeroId))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
