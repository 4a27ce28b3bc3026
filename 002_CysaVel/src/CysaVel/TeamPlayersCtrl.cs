/*
 * Shows HP and MP panels for the other players in a team battle. Each teammate's player ID is
 * mapped to a fixed panel slot in m_teammates, and slots are filled as characters appear in the
 * battle view. FreshAll redraws every panel, while skill export events refresh only the bars of
 * teammates hit by that cast. A player who leaves keeps the slot, and its panel is grayed. Open
 * must run first, because every handler writes through uiiComp and the panel lists it holds.
 */
namespace CysaVel
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class TeamPlayersCtrl : UIBaseCtrl
    {
        private UII_TeamPlayers uiiComp;
        /// <summary>
        /// Maps a player ID to an index into uiiComp.teamRoles and its parallel slider and light
        /// lists. Slots are handed out in order of first appearance and are never freed.
        /// </summary>
        private Dictionary<long, int> m_teammates = new Dictionary<long, int>();
        private bool m_hasChage;
        public TeamPlayersCtrl(GameObject aRootGo) : base(aRootGo)
        {
        }

        public override void Open()
        {
            this.uiiComp = this.rootGo.GetComponentInChildren<UII_TeamPlayers>();
            SceneEventManager.Register(SceneEvent.Type.SEvt_CharactorApper, new SceneEventManager.EventHandler(this.OnCharactorApper));
            SceneEventManager.Register(SceneEvent.Type.Battle_ServerToClient_MmoSkillExport, new SceneEventManager.EventHandler(this.OnSkillExport));
            SceneEventManager.Register(SceneEvent.Type.SEvet_TeamFuben_Other_Player_Leave, new SceneEventManager.EventHandler(this.OnCharactorLeave));
            // Calling the appear handler with null fills the slots from players already present,
            // since the handler ignores its argument.
            this.OnCharactorApper(null);
        }
        public override void Close()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_CharactorApper, new SceneEventManager.EventHandler(this.OnCharactorApper));
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_ServerToClient_MmoSkillExport, new SceneEventManager.EventHandler(this.OnSkillExport));
            SceneEventManager.UnRegister(SceneEvent.Type.SEvet_TeamFuben_Other_Player_Leave, new SceneEventManager.EventHandler(this.OnCharactorLeave));
        }

        /// <summary>
        /// Runs for each server skill export. Each HP and MP entry names a target by GUID, which
        /// the battle engine maps to a player ID. Only entries for a known teammate whose slot has
        /// a panel lead to a refresh, so entries for the local player, enemies or slots past the
        /// last panel are skipped.
        /// </summary>
        private void OnSkillExport(SceneEvent evt)
        {
            Battle_ServerToClient_MmoSkillExport export = evt as Battle_ServerToClient_MmoSkillExport;
            PB.BattleOneCastData data = export.m_data;
            // A cast with no attribute exports changes no bars.
            if ((data != null) && (data.attributeDataExports != null))
            {
                using (List<PB.HpExportData>.Enumerator hpEnumerator = data.attributeDataExports.hpDatas.GetEnumerator())
                {
                    while (hpEnumerator.MoveNext())
                    {
                        PB.HpExportData hpData = hpEnumerator.Current;
                        if (hpData != null)
                        {
                            long playerID = SceneManager.Instance.m_battleEngine.GetPlayerByGuid(hpData.targetGUID).playerID;
                            // The slot check guards FreshHp, which indexes the slider and light
                            // lists without checking bounds.
                            if (this.m_teammates.ContainsKey(playerID) && (this.m_teammates[playerID] < this.uiiComp.teamRoles.Count))
                            {
                                this.FreshHp(playerID);
                            }
                        }
                    }
                }
                using (List<PB.MpExportData>.Enumerator mpEnumerator = data.attributeDataExports.mpDatas.GetEnumerator())
                {
                    while (mpEnumerator.MoveNext())
                    {
                        PB.MpExportData mpData = mpEnumerator.Current;
                        if (mpData != null)
                        {
                            long playerID = SceneManager.Instance.m_battleEngine.GetPlayerByGuid(mpData.targetGUID).playerID;
                            if (this.m_teammates.ContainsKey(playerID) && (this.m_teammates[playerID] < this.uiiComp.teamRoles.Count))
                            {
                                this.FreshMp(playerID);
                            }
                        }
                    }
                }
            }
        }

        private void OnStartSkill(SceneEvent evt)
        {
        }

        /// <summary>
        /// Scans every actor in the battle view, gives each new remote player the next free slot,
        /// then redraws all panels. Non-player objects and the local player, matched by Uid, are
        /// skipped, and players already mapped keep their slot. Example: with two teammates in
        /// slots 0 and 1, a third player appearing gets slot 2, and a repeat event for the same
        /// players adds nothing.
        /// </summary>
        public void OnCharactorApper(SceneEvent evt)
        {
            // Starting from the current count places new slots after the ones already given out.
            int count = this.m_teammates.Count;
            using (Dictionary<long, Battle.ViewActor>.ValueCollection.Enumerator actorEnumerator = SceneManager.Instance.m_battleView.Players.Values.GetEnumerator())
            {
                while (actorEnumerator.MoveNext())
                {
                    Battle.ViewActor actor = actorEnumerator.Current;
                    if (actor.instHeroData.objType != Battle.Engine.ObjType.PLAYER)
                    {
                        continue;
                    }
                    if (actor.instHeroData.player.playerID == UserManager.Instance.CurPlayer.Uid)
                    {
                        continue;
                    }
                    if (!this.m_teammates.ContainsKey(actor.instHeroData.player.playerID))
                    {
                        this.m_teammates.Add(actor.instHeroData.player.playerID, count);
                        count++;
                    }
                }
            }
            this.FreshAll();
        }

        /// <summary>
        /// Marks a departed teammate by graying its panel. The mapping entry stays, so the slot is
        /// not reused, and later HP or MP exports for that ID still refresh it.
        /// </summary>
        public void OnCharactorLeave(SceneEvent evt)
        {
            SceneEvent_TeamFuben_Other_Player_Leave leaveEvent = evt as SceneEvent_TeamFuben_Other_Player_Leave;
            if (leaveEvent != null)
            {
                long playerId = leaveEvent.playerId;
                if (this.m_teammates.ContainsKey(playerId))
                {
                    int slot = this.m_teammates[playerId];
                    // Slots past the last panel have nothing to gray.
                    if (this.uiiComp.teamRoles.Count > slot)
                    {
                        UITools.GrayObj(this.uiiComp.teamRoles[slot], true);
                    }
                }
            }
        }

        /// <summary>
        /// Hides every panel, then shows and fills one per mapped teammate, so a panel with no
        /// teammate stays hidden.
        /// </summary>
        private void FreshAll()
        {
            using (List<GameObject>.Enumerator panelEnumerator = this.uiiComp.teamRoles.GetEnumerator())
            {
                while (panelEnumerator.MoveNext())
                {
                    GameObject panel = panelEnumerator.Current;
                    panel.SetActive(false);
                }
            }
            using (Dictionary<long, int>.KeyCollection.Enumerator playerIdEnumerator = this.m_teammates.Keys.GetEnumerator())
            {
                while (playerIdEnumerator.MoveNext())
                {
                    long playerId = playerIdEnumerator.Current;
                    int slot = this.m_teammates[playerId];
                    // A slot with no panel ends the loop rather than skipping it, which leaves any
                    // teammates enumerated after it undrawn.
                    if (slot >= this.uiiComp.teamRoles.Count)
                    {
                        break;
                    }
                    this.uiiComp.teamRoles[slot].SetActive(true);
                    Battle.Engine.EnginePlayer battleCellByServerPlayerID = SceneManager.Instance.m_battleEngine.GetBattleCellByServerPlayerID(playerId);
                    // Without an engine cell the panel is shown, but its texts, icon and bars keep
                    // whatever they held before.
                    if (battleCellByServerPlayerID == null)
                    {
                        continue;
                    }
                    this.uiiComp.levelTxt[slot].text = battleCellByServerPlayerID.mainHero.level.ToString();
                    this.uiiComp.nameTxt[slot].text = battleCellByServerPlayerID.mainHero.player.playerName;
                    string heroIcon = CysaVel.UI.UICommon.GetHeroIcon(battleCellByServerPlayerID.mainHero.heroId);
                    this.uiiComp.headPic[slot].GetComponent<UIIconTexture>().SetTexture(heroIcon, true);
                    this.FreshHp(playerId);
                    this.FreshMp(playerId);
                }
            }
        }


        /// <summary>
        /// Sets the slot's HP bar to hp divided by max HP, so 250 of 1000 gives 0.25, and shows the
        /// light only while HP is not zero. The player must already be in m_teammates, and hpSlider
        /// and Hplight must have an entry at its slot; callers check the slot against teamRoles
        /// first.
        /// </summary>
        private void FreshHp(long playerid)
        {
            Battle.Engine.EnginePlayer battleCellByServerPlayerID = SceneManager.Instance.m_battleEngine.GetBattleCellByServerPlayerID(playerid);
            if (battleCellByServerPlayerID != null)
            {
                float maxValue = (float) battleCellByServerPlayerID.mainHero.heroAttribtueManager.maxHp.value;
                float hp = (float) battleCellByServerPlayerID.mainHero.heroAttribtueManager.hp;
                this.uiiComp.hpSlider[this.m_teammates[playerid]].value = hp / maxValue;
                this.uiiComp.Hplight[this.m_teammates[playerid]].SetActive(hp != 0f);
            }
        }

        /// <summary>
        /// Works like FreshHp but for MP, using maxMp, mpSlider and Mplight. For example, 40 of 200
        /// MP gives 0.2, and the light hides at exactly zero MP.
        /// </summary>
        private void FreshMp(long playerid)
        {
            Battle.Engine.EnginePlayer battleCellByServerPlayerID = SceneManager.Instance.m_battleEngine.GetBattleCellByServerPlayerID(playerid);
            if (battleCellByServerPlayerID != null)
            {
                float maxValue = (float) battleCellByServerPlayerID.mainHero.heroAttribtueManager.maxMp.value;
                float mp = (float) battleCellByServerPlayerID.mainHero.heroAttribtueManager.mp;
                this.uiiComp.mpSlider[this.m_teammates[playerid]].value = mp / maxValue;
                this.uiiComp.Mplight[this.m_teammates[playerid]].SetActive(mp != 0f);
            }
        }
    }
}
