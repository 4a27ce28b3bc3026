/*
 * Supplies the arena behaviour for the hero lineup screen held in m_BattleshowModel. It fills the
 * model's list of shown heroes from every id HeroManager returns, filtered by career and sorted
 * for PVP. It also reports arena fight power and the arena team, and builds one grid cell per
 * hero. On battle, the edited team is compared with the stored arena team. If it is unchanged the
 * screen simply closes; otherwise a team-change request is sent, and its callback closes the
 * screen with a popup only on error code 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CysaVel.UI
{
    public class UIBattleShowArena : UIBattleShowBase
    {
        public UIBattleShowArena() { }

        public override void BaseCreatHeroInfo(DictCareerEnum type)
        {
            // The list is replaced first because SetNormalBattleShowHeroData only appends, so
            // refiltering by another career would otherwise pile heroes onto the old list.
            m_BattleshowModel.m_ShowHeros = new List<int>();

            SetNormalBattleShowHeroData(type, HeroManager.Instance.GetAllHerosId());

            // SortHero returns a list, and that list replaces the filtered one as the shown order.
            m_BattleshowModel.m_ShowHeros = UICommon.SortHero(m_BattleshowModel.m_ShowHeros, UICommon.SortType.BATTLE, DictClassEnum.PVP);
        }

        public override int BaseGetPower(int heroid)
        {
            return HeroManager.Instance.GetHero(heroid).FightPower.ArenaValue;
        }

        public override Dictionary<int, int> BaseGetTeamInfo()
        {
            return UserManager.Instance.CurPlayer.Team.ArenaTeam;
        }

        public override void BaseOnClickBattle()
        {
            ArenaEnterBattle();
        }

        void ArenaEnterBattle()
        {
            if (ArenaManager.Instance.CurArenaInfo.IsSameArenaTeam(m_BattleshowModel.m_Team))
            {
                m_BattleshowModel.Close();
            }
            else
            {
                ArenaManager.Instance.RequestChangeArenaTeam(m_BattleshowModel.m_Team, ChangeArenaTeamCallBack);
            }
        }

        void ChangeArenaTeamCallBack(int errorCode, object extraObj, object customObj)
        {
            // Any non-zero error code leaves the screen open and shows nothing.
            if (errorCode == 0)
            {
                m_BattleshowModel.Close();
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("arena", "changeArenaTeam"));
            }
        }

        /// <summary>
        /// Each cell is keyed by hero id in m_HeroInfoDic, so Dictionary.Add throws if the same id
        /// is passed twice; the GameObject is named by the running indexs counter, which this
        /// method advances.
        /// </summary>
        public override void BaseCreatCell(int heroId, int count, bool isNeedAni = true)
        {
            GameObject obj = UITools.CreatObj("UI/Pages/ZhenRong/HeroShowCell");
            UITools.AddChild(obj, m_BattleshowModel.m_HeroGrid.gameObject);
            obj.GetComponent<HeroShowCell>().Init(heroId, HeroPageType.Arena, false);
            m_BattleshowModel.m_HeroInfoDic.Add(heroId , obj.GetComponent<HeroShowCell>());
            m_BattleshowModel.lists.Add(obj.gameObject);
            obj.name = m_BattleshowModel.indexs.ToString();
            m_BattleshowModel.indexs++;
            // Without animation the cell is placed at y -450 and x = cellWidth * count, one cell
            // further right when isTitle is false; for example cellWidth 100 and count 2 give x
            // 200 with a title and 300 without.
            if (!isNeedAni)
            {
                if (m_BattleshowModel.isTitle)
                    obj.gameObject.transform.localPosition = new Vector3(m_BattleshowModel.m_HeroGrid.cellWidth * count, -450);
                else
                    obj.gameObject.transform.localPosition = new Vector3(m_BattleshowModel.m_HeroGrid.cellWidth * (count + 1), -450);

            }
        }

        /// <summary>
        /// Returns true at the first cell whose m_IsBattle marker is inactive and whose hero is
        /// owned; an empty dictionary gives false.
        /// </summary>
        public override bool IsHaveLeftHero()
        {
            foreach (var cell in m_BattleshowModel.m_HeroInfoDic.Values)
            {
                if (!cell.m_IsBattle.gameObject.activeSelf && HeroManager.Instance.IsOwnHero(cell.HeroId))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
