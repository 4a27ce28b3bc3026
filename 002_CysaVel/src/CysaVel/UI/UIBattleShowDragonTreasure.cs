/*
 * Supplies the dragon-treasure behaviour for the lineup screen. It shows every hero id filtered by
 * career and sorted with the Fuben class, uses base fight power, and reads the team from the
 * activity info. On battle, teams are never compared: the change request is always sent. Its
 * callback closes the screen and shows a popup only on success.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CysaVel.UI
{
    public class UIBattleShowDragonTreasure : UIBattleShowBase
    {
        public UIBattleShowDragonTreasure() { }

        public override void BaseCreatHeroInfo(DictCareerEnum type)
        {
            // A fresh list is needed because SetNormalBattleShowHeroData only appends.
            m_BattleshowModel.m_ShowHeros = new List<int>();

            SetNormalBattleShowHeroData(type, HeroManager.Instance.GetAllHerosId());

            // Sorting uses the Fuben class rather than PVP, and the sorted list replaces the
            // filtered one.
            m_BattleshowModel.m_ShowHeros = UICommon.SortHero(m_BattleshowModel.m_ShowHeros,UICommon.SortType.BATTLE, DictClassEnum.Fuben);
        }

        public override int BaseGetPower(int heroid)
        {
            return HeroManager.Instance.GetHero(heroid).FightPower.BaseValue;
        }

        public override Dictionary<int, int> BaseGetTeamInfo()
        {
            return DragonTreasureManager.Instance.DragonTreasureActivityInfo.m_teamInfo;
        }

        public override void BaseOnClickBattle()
        {
            DragonTreasureChangeTeam();
        }

        private void DragonTreasureChangeTeam()
        {
            // The request is sent even when the team is unchanged.
            DragonTreasureManager.Instance.SendDragonTreasureChangeZhenrong(m_BattleshowModel.m_Team, ChangeDragonTreasureTeamCallBack);
        }

        /// <summary>
        /// The callback returns 0 whether or not the request succeeded; a failure leaves the screen
        /// open with no message.
        /// </summary>
        private uint ChangeDragonTreasureTeamCallBack(object ipacket, bool success)
        {
            if (success)
            {
                m_BattleshowModel.Close();
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("dragonTreasure", "changeDragonTreasureTeam"));
            }
            return 0;
        }

        /// <summary>
        /// Same cell construction as the other modes, using HeroPageType.DragonTreasure; a repeated
        /// hero id throws from Dictionary.Add.
        /// </summary>
        public override void BaseCreatCell(int heroId, int count, bool isNeedAni = true)
        {
            GameObject obj = UITools.CreatObj("UI/Pages/ZhenRong/HeroShowCell");
            UITools.AddChild(obj, m_BattleshowModel.m_HeroGrid.gameObject);
            obj.GetComponent<HeroShowCell>().Init(heroId, HeroPageType.DragonTreasure, false);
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
        /// Returns true at the first owned hero whose cell is not marked as in battle, and false
        /// for an empty dictionary.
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
