/*
 * Runs the minimap panel. Open hands the root to MiniMapMgr and shows it, sets the scene name,
 * styles player icons, and listens for team member and status changes, which restyle them; Close
 * removes those listeners. RefreshMiniMap takes each same-camp actor other than the main hero and
 * styles its icon as team member, country ruler or other player. MoveMap moves the map up or down,
 * either at once or by tween.
 */
using System.Collections.Generic;
using UnityEngine;
using Battle;
using Battle.Engine;


namespace CysaVel
{
    public class MinimapCtrl : UIBaseCtrl
    {
        private UII_MiniMap uiiComp;

        public MinimapCtrl(GameObject aRootGo)
            : base(aRootGo)
        {

        }

        public override void Open()
        {
            base.Open();
            uiiComp = rootGo.GetComponentInChildren<UII_MiniMap>();

            // In a world boss battle, buttonc is disabled.
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.WorldBoss)
            {
                uiiComp.buttonc.enabled = false;
            }

            MiniMapMgr.Inst.rootGo = rootGo;
            MiniMapMgr.Inst.Show();
            // Refresh writes to uiiComp, so the component has to be found first.
            Refresh();

            //小地图队伍成员颜色状态
            RefreshMiniMap();
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_TeamMemberChange, TeamMemberChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_TeamStatusChange, TeamStatusChange);

            if (SceneManager.Instance.battleType == DictBattleTypeEnum.MMO)
            {
                // The position button's collider is enabled only for MMO battles and disabled for
                // every other type.
                uiiComp.m_posBtn.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                uiiComp.m_posBtn.GetComponent<BoxCollider>().enabled = false;
            }
        }
        void TeamMemberChange(SceneEvent sceneEvent)
        {
            RefreshMiniMap();
        }
        void TeamStatusChange(SceneEvent sceneEvent)
        {
            RefreshMiniMap();
        }
        /// <summary>
        /// Restyles the minimap icons from the current players and team list. It runs on Open and
        /// again on each team member or status change.
        /// </summary>
        void RefreshMiniMap()
        {
            Dictionary<long, ViewActor> players = SceneManager.Instance.m_battleView.Players;
            List<NJGMapItem> map_BgList = NJGMapItem.list;

            foreach (ViewActor actor in players.Values)
            {
                if(actor != null)
                {
                    // The local player's country is read for each actor, so CurPlayer and its
                    // country info must exist whenever players are listed.
                    DictCountryEnum country1 = UserManager.Instance.CurPlayer.MyCountryInfo.CountryType;
                    CampType country2 = actor.instHeroData.logicCampType;
                    NJGMapItem map = actor.GetComponent<NJGMapItem>();

                    // The two enums are compared by their int values, so a country and a camp with
                    // the same number count as the same side. Actors without an NJGMapItem, and
                    // the main hero, are left untouched.
                    if (((int)country1 == (int)country2) && (null != map) && !(actor.instHeroData.guid == actor.manager.MainHeroGUID))
                    {
                        map.enabled = true;
                        map.gameObject.SetActive(true);

                        List<NJG.UIMapIconBase> itemList = MiniMapMgr.Inst.minimap.GetMiniMapIconList();

                        // A team list of one or fewer, or a player missing from the list, counts as
                        // not being in a team.
                        bool inTeam = false;
                        if (null != TeamManager.Instance.TeamMemberList && TeamManager.Instance.TeamMemberList.Count > 1)
                        {
                            foreach (ClientSceneTeamMemberInfo member in TeamManager.Instance.TeamMemberList)
                            {
                                if (actor.instHeroData.player.playerID == member.PlayerId)
                                {
                                    inTeam = true;
                                }
                            }
                        }
                        if (!inTeam)
                        { //不在队伍中
                            // Finds the icon whose item carries this actor's ViewActor, matched by
                            // guid. The cast expects every entry to be a UIMapIcon and throws
                            // InvalidCastException otherwise.
                            foreach (NJG.UIMapIconBase icon in itemList)
                            {
                                UIMapIcon mapicon = (UIMapIcon)icon;
                                if (mapicon.item != null)
                                {
                                    ViewActor tempactor = mapicon.item.GetComponent<ViewActor>();
                                    if (tempactor != null && tempactor.instHeroData.guid == actor.instHeroData.guid)
                                    {
                                        DictCountryTitleEnum title;
                                        // Jin players compare officeId against JINWANG; players of
                                        // every other country compare against QIWANG.
                                        if (country1 == DictCountryEnum.Jin)
                                        {
                                            title = DictCountryTitleEnum.JINWANG;
                                        }
                                        else
                                        {
                                            title = DictCountryTitleEnum.QIWANG;
                                        }
                                        int officeId = actor.instHeroData.player.officeId;
                                        // The ruler gets a 29 by 29 icon and the eGuoWang flag.
                                        // Any other non-team player gets a 10 by 10 icon and
                                        // eArmyPlayer.
                                        if (officeId == (int)title)
                                        {
                                            //国主
                                            mapicon.sprite.color = new Color(1f, 1f, 1f, 1f);//白色
                                            mapicon.sprite.width = 29;
                                            mapicon.sprite.height = 29;
                                            map.ChangeType((int)EMapFlagType.eGuoWang);
                                        }
                                        else
                                        {
                                            //非队伍成员
                                            mapicon.sprite.color = new Color(0x20 / 255f, 0x99 / 255f, 1f, 1f);//蓝色
                                            mapicon.sprite.width = 10;
                                            mapicon.sprite.height = 10;
                                            map.ChangeType((int)EMapFlagType.eArmyPlayer);
                                        }
                                    }
                                }

                            }

                        }
                        else
                        {
                            //在队伍中的玩家，在小地图上显示对应的英雄颜色不同,返回时队长会清空队伍里面数据，则下面判断失败
                            foreach (ClientSceneTeamMemberInfo info in TeamManager.Instance.TeamMemberList)
                            {
                                // Team members are matched to icons by playerID rather than guid.
                                // Matching icons become green at 10 by 10, and the actor's own map
                                // item gets eTeamPlayer.
                                if (actor.instHeroData.player.playerID == info.PlayerId)
                                {
                                    foreach (NJG.UIMapIconBase icon in itemList)
                                    {
                                        UIMapIcon mapicon = (UIMapIcon)icon;
                                        ViewActor tempactor = null;
                                        if (mapicon != null && mapicon.item != null)
                                        {
                                            tempactor = mapicon.item.GetComponent<ViewActor>();
                                        }
                                        if (tempactor != null && tempactor.instHeroData.player.playerID == info.PlayerId)
                                        {
                                            mapicon.sprite.color = new Color(0x99 / 255f, 0xe3 / 255f, 0x51 / 255f, 1f);//绿色
                                            mapicon.sprite.width = 10;
                                            mapicon.sprite.height = 10;
                                        }
                                    }
                                    map.ChangeType((int)EMapFlagType.eTeamPlayer);
                                }
                            }
                        }

                    }
                }
                
            }
        }
        public override void Close()
        {
            base.Close();
            // Mirrors the two registrations in Open.
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_TeamMemberChange, TeamMemberChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_TeamStatusChange, TeamStatusChange);
        }

        public override void Refresh()
        {
            base.Refresh();

            // Only Fuben, MMO and dragon treasure stages set a name. Any other stage, or an MMO
            // scene with no data, leaves sceneName as it was.
            switch (StageMgr.Inst().GetCurStageType())
            {
                case(EStageType.eStageFubenBattle):
                    uiiComp.sceneName = FubenManager.Instance.CurFubenSceneName;
                    break;
                case(EStageType.eStageMMoBattle):
                    DictScene.Model m = SceneManager.Instance.GetCurMmoSceneData();
                    if (m != null)
                    {
                        uiiComp.sceneName = m.scene_name;
                    }
                    break;
                case(EStageType.eStageDragonTreasure):
                    uiiComp.sceneName = DragonTreasureManager.Instance.GetCurLayerString();
                    break;
            }
            
        }

        /// <summary>
        /// Sets the map's local y to 170 when isUp and to -10 otherwise, keeping x and z. With
        /// ismedi it jumps there at once; otherwise a position tween of duration 0.2 runs from the
        /// current position.
        /// </summary>
        public void MoveMap(bool isUp,bool ismedi)
        {
            if(ismedi)
            {
                if (isUp)
                {
                    uiiComp.m_map.transform.localPosition = new Vector3(uiiComp.m_map.transform.localPosition.x, 170, uiiComp.m_map.transform.localPosition.z);
                }
                else
                {
                    uiiComp.m_map.transform.localPosition = new Vector3(uiiComp.m_map.transform.localPosition.x, -10, uiiComp.m_map.transform.localPosition.z);
                }
                return;
            }


            TweenPosition twWpos = UITools.AddTweenAni(uiiComp.m_map, UITools.TweenerType.POS) as TweenPosition;
            twWpos.duration = 0.2f;
            if(isUp)
            {
                twWpos.from = uiiComp.m_map.transform.localPosition;
                twWpos.to = new Vector3(uiiComp.m_map.transform.localPosition.x,170,uiiComp.m_map.transform.localPosition.z);
            }
            else
            {
                twWpos.from = uiiComp.m_map.transform.localPosition;
                twWpos.to = new Vector3(uiiComp.m_map.transform.localPosition.x, -10, uiiComp.m_map.transform.localPosition.z);
            }
            twWpos.PlayForward();
        }
    }
}
