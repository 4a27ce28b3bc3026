/*
 * Supplies the dungeon (fuben) behaviour for the lineup screen, with power and team taken from
 * fuben data. On battle, nothing happens unless the copy's scene is downloaded. Then a dead team
 * hero opens a reborn-or-leave dialog, an unchanged team enters the fight, and a changed team is
 * sent first. For a changed team, the fight starts from that request's success callback. Entering
 * always saves the copy as passed before fighting it. ChangeTeamBase flags any swap that touches a
 * dead hero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CysaVel.UI
{
    public class UIBattleShowFubenBattle : UIBattleShowBase
    {
         /// <summary>
         /// Holds the callback passed to BaseInit, which BaseInit also calls at once.
         /// </summary>
         InitCallBack m_callBack;

        public UIBattleShowFubenBattle() { }

        public override void BaseInit(InitCallBack c)
        {
            m_callBack = c;
            m_callBack();
        }

        public override void BaseCreatHeroInfo(DictCareerEnum type)
        {
            m_BattleshowModel.m_ShowHeros = new List<int>();

            SetNormalBattleShowHeroData(type, HeroManager.Instance.GetAllHerosId());

            m_BattleshowModel.m_ShowHeros = UICommon.SortHero(m_BattleshowModel.m_ShowHeros, UICommon.SortType.BATTLE, DictClassEnum.Fuben);

        }

        public override int BaseGetPower(int heroid)
        {
            return HeroManager.Instance.GetHero(heroid).FightPower.FubenValue;
        }

        public override Dictionary<int, int> BaseGetTeamInfo()
        {
            return UserManager.Instance.CurPlayer.Team.FubenTeam;
        }

        public override void BaseOnClickBattle()
        {
            BattleEnterBattle();
        }

        void BattleEnterBattle()
        {
            // Maps the copy id to its scene id and then to the scene model; the dictionary indexer
            // throws if that scene id is missing.
            DictScene.Model Scenem = DictDataManager.Instance.dictScene.Dict[FubenCopy.GetModel(m_BattleshowModel.m_CopyId).copy_senceID];
            if (AssetExpandUpdateManager.Instance.IsSceneDownloadOK(Scenem.sence_res_id, true))
            {
                // The dead-hero check comes before the team comparison, so while any hero is dead
                // neither a team change nor a fight happens.
                if (MMOTeamDieManager.Instance.HaveHeroDie == true)
                {
                    string btnText1 = LanguageManager.Instance.GetText("battle", "reborn");
                    string btnText2 = LanguageManager.Instance.GetText("battle", "leave");
                    string titleText = LanguageManager.Instance.GetText("battle", "title");
                    string text = LanguageManager.Instance.GetText("zhenRong", "havedieHero");
                    BoxManager.intance.CreateTextTipWithTitle(btnText1, btnText2, titleText, text, RebornCallBack, false);
                }
                else if (UserManager.Instance.IsSameFubenTeam(m_BattleshowModel.m_Team))
                {
                    EnterBattle();
                }
                else
                {
                    // The flag is set before the change request is sent.
                    MMOTeamDieManager.Instance.IsFubenChangeHero = true;
                    MMOTeamDieManager.Instance.ChangeTeamInfo(m_BattleshowModel.m_Team, CallBackChangeTeam);
                }
            }
        }

        void RebornCallBack(bool yes)
        {
            // Only a yes answer closes the pages above the bottom one and sends the team to the
            // save point to revive; leave does nothing more here.
            if (yes)
            {
                UIPageManager.Instance.ClosePagesRetainBottom();
                MMOTeamDieManager.Instance.EnterSavePointReborn();
            }
        }

        void CallBackChangeTeam(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // After a successful change, the captain becomes the hero under key 0 of FubenTeam
                // when reborn is allowed; FubenTeam is a dictionary, so a missing key 0 throws.
                if (MMOTeamDieManager.Instance.IsCanMMOTeamReborn == true)
                {
                    UserManager.Instance.CurPlayer.UpdateMMOCaptainHeroId(UserManager.Instance.CurPlayer.Team.FubenTeam[0]);
                }
                EnterBattle();
            }
        }

        void EnterBattle()
        {
            // The pass is saved before FightCopy runs.
            FubenManager.Instance.SaveCopyIsPass(m_BattleshowModel.m_CopyId);
            FubenManager.Instance.FightCopy(m_BattleshowModel.m_CopyId);
        }

        public override void BaseCreatCell(int heroId, int count, bool isNeedAni = true)
        {
            GameObject obj = UITools.CreatObj("UI/Pages/ZhenRong/HeroShowCell");
            UITools.AddChild(obj, m_BattleshowModel.m_HeroGrid.gameObject);
            obj.GetComponent<HeroShowCell>().Init(heroId, HeroPageType.Battle, false);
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
        /// An id of 0 or less means an empty slot and is not checked. The result is true if either
        /// filled place holds a dead hero; for example, a dead hero in place i gives true whatever
        /// place k holds.
        /// </summary>
        public override bool ChangeTeamBase(int i, int k)
        {
            int idInPlace = m_BattleshowModel.m_BattlePlace[i].m_HeroId;
            int idToPlace = m_BattleshowModel.m_BattlePlace[k].m_HeroId;
            if (idInPlace > 0 && MMOTeamDieManager.Instance.IsDieByHeroid(idInPlace) == true)
            {
                return true;
            }
            if (idToPlace > 0 && MMOTeamDieManager.Instance.IsDieByHeroid(idToPlace) == true)
            {
                return true;
            }
            return false;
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
