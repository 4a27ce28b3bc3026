/*
 * Minimap presence of one actor: Init picks a track mark from the actor's object type, whether it
 * is the main hero or a teammate, and how its camp compares with the local player's country, then
 * sets visibility. In country and Rexue battles every actor but the main hero is hidden and
 * m_playDisable is set, which turns later Show calls into no-ops; in other battles it is shown.
 * Hide and Show work by toggling the NJGMapItem component on the actor.
 */
using Battle.Engine;

namespace Battle
{
    public class MiniMapBase : ViewBase
    {
        /// <summary>
        /// Set by Init; while true, Show returns without enabling the map item.
        /// </summary>
        private bool m_playDisable;

        public MiniMapBase()
        {

        }

        public override void Init(ViewActor actor)
        {
            base.Init(actor);

            // Marks the main hero, the only actor that stays visible in country and Rexue battles.
            bool flag = false;
            switch (actor.instHeroData.objType)
            {
                //玩家类型*
                case ObjType.PLAYER:
                    if (actor.instHeroData.guid == actor.manager.MainHeroGUID)
                    {
                        CysaVel.MiniMapMgr.Inst.SetTrackMark(actor.gameObject, CysaVel.EMapFlagType.eLocalPlayer);
                        flag = true;
                    }
                    else
                    {
                        // In the new-guide battle stage other players receive no track mark.
                        if (CysaVel.StageMgr.Inst().GetCurStageType() != CysaVel.EStageType.eStageNewGuideBattle)
                        {
                            if (CysaVel.TeamManager.Instance.TeamMemberList != null)
                            {
                                foreach (var team in CysaVel.TeamManager.Instance.TeamMemberList)
                                {
                                    if (actor.instHeroData.player.playerID == team.PlayerId)
                                    {
                                        CysaVel.MiniMapMgr.Inst.SetTrackMark(actor.gameObject, CysaVel.EMapFlagType.eTeamPlayer);
                                        // Returning here ends Init before the visibility step, so
                                        // a teammate is neither shown nor hidden by this call and
                                        // m_playDisable keeps its earlier value.
                                        return;
                                    }
                                }
                            }
                            DictCountryEnum playerCountryType = CysaVel.UserManager.Instance.CurPlayer.MyCountryInfo.CountryType;
                            Battle.Engine.CampType logicCampType = actor.instHeroData.logicCampType;
                            // A local player of the ZhongLi country sees every other non-team
                            // player as army, whatever that player's camp.
                            if (playerCountryType == DictCountryEnum.ZhongLi)
                            {
                                CysaVel.MiniMapMgr.Inst.SetTrackMark(actor.gameObject, CysaVel.EMapFlagType.eArmyPlayer);
                            }
                            else if ((int)playerCountryType == (int)logicCampType)
                            {
                                // Same side is found by comparing country and camp as integers;
                                // the king title is JINWANG for Jin and QIWANG for any other
                                // country, and only an officeId equal to it gets the king mark.
                                DictCountryTitleEnum kingTitle;
                                if (playerCountryType == DictCountryEnum.Jin)
                                {
                                    kingTitle = DictCountryTitleEnum.JINWANG;
                                }
                                else
                                {
                                    kingTitle = DictCountryTitleEnum.QIWANG;
                                }
                                int officeId = actor.instHeroData.player.officeId;
                                CysaVel.LogFact.Inst().LogWarning(string.Concat(new object[] { "error!=", officeId, " failed!" }));
                                if (officeId == (int)kingTitle)
                                {
                                    CysaVel.MiniMapMgr.Inst.SetTrackMark(actor.gameObject, CysaVel.EMapFlagType.eGuoWang);
                                }
                                else
                                {
                                    CysaVel.MiniMapMgr.Inst.SetTrackMark(actor.gameObject, CysaVel.EMapFlagType.eArmyPlayer);
                                }
                            }
                            else if (logicCampType == Battle.Engine.CampType.NONE)
                            {
                                // Camp NONE counts as army, not enemy.
                                CysaVel.MiniMapMgr.Inst.SetTrackMark(actor.gameObject, CysaVel.EMapFlagType.eArmyPlayer);
                            }
                            else
                            {
                                CysaVel.MiniMapMgr.Inst.SetTrackMark(actor.gameObject, CysaVel.EMapFlagType.eEnemyPlayer);
                            }
                        }
                    }
                    break;

                //NPC类型
                case ObjType.NPC:
                    // NPCs get no track mark.
                    break;
                //怪物*
                case ObjType.MONSTER:
                    if (CysaVel.StageMgr.Inst().GetCurStageType() != CysaVel.EStageType.eStageNewGuideBattle)
                    {
                        // Monsters whose camp number equals the local player's country are drawn
                        // as army; all others, and every monster in the new-guide stage, as enemy
                        // monsters.
                        DictCountryEnum curCountryType = CysaVel.UserManager.Instance.CurPlayer.MyCountryInfo.CountryType;
                        Battle.Engine.CampType monsterCampType = actor.instHeroData.logicCampType;
                        if ((int)curCountryType == (int)monsterCampType)
                        {
                            CysaVel.MiniMapMgr.Inst.SetTrackMark(actor.gameObject, CysaVel.EMapFlagType.eArmyPlayer);
                        }
                        else
                        {
                            CysaVel.MiniMapMgr.Inst.SetTrackMark(actor.gameObject, CysaVel.EMapFlagType.eEnemyMonster);
                        }
                    }
                    else
                    {
                        CysaVel.MiniMapMgr.Inst.SetTrackMark(actor.gameObject, CysaVel.EMapFlagType.eEnemyMonster);
                    }
                    break;
                default:
                    CysaVel.LogFact.Inst().LogWarning(string.Concat(new object[] { "error! unknown campType=", actor.instHeroData.objType, ", setting minimap track mark failed!" }));
                    break;
            }
            if (((SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle) || (SceneManager.Instance.battleType == DictBattleTypeEnum.RexueBattle)) && !flag)
            {
                m_playDisable = true;
                Hide();
            }
            else
            {
                m_playDisable = false;
                Show();
            }
        }

        public override void Hide()
        {
            // Logs an error and does nothing when no actor is bound.
            if (actor == null)
            {
                CysaVel.LogFact.Inst().LogError("MiniMapBase.actor is null. ");
                return;
            }

            NJGMapItem item = actor.GetComponent<NJGMapItem>();
            if (item != null)
            {
                // Only the component is turned off; its GameObject stays active, while Show
                // re-enables the component and activates the object.
                item.enabled = false;
            }
        }

        public override void Show()
        {
            if (m_playDisable == true)
            {
                return;
            }

            NJGMapItem item = actor.GetComponent<NJGMapItem>();
            if (item != null)
            {
                item.enabled = true;
                item.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// The minimap view owns no model, so there is nothing to destroy.
        /// </summary>
        public override void DestroyModel()
        {

        }
    }
}
