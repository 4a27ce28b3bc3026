/*
 * Holds three small trigger actions that change battle state from the string parameters in vals.
 * One sets the room's current order. One moves an execution unit to another group. One turns AI on
 * or off for a set of heroes chosen by sub_type. Each of them parses its numbers with int.Parse,
 * so a missing or non-numeric value stops the action with an exception, and each returns true when
 * it completes.
 */
using System;
using UnityEngine;
using CysaVel;

namespace Battle.Engine
{
    public class EngineExchangeCurrentCopyOrder : EngineExeAction
    {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            // The "order" value replaces roomData.currentOrder directly; no range check is made
            // here.
            SceneManager.Instance.m_battleEngine.roomData.currentOrder = int.Parse(vals["order"]);

            return true;
        }

    }

    public class EngineExchangeGroup : EngineExeAction
    {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            // Both "unitID" and "groupID" must be present as integers and are passed unchanged to
            // the unit manager.
            SceneManager.Instance.copyExeUnitManager.ExchangeUnitGroupIdByUnitID(int.Parse(vals["unitID"]), int.Parse(vals["groupID"]));
            return true;
        }
    }

    public class EngineExeAIActive : EngineExeAction
    {
        //激活AI
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            int active = int.Parse(vals["AIActive"]);
            // Any nonzero value enables AI. For example, "2" enables it and "0" disables it.
            bool actived = active != 0;
            // A sub_type that matches none of the cases changes nothing, yet the action still
            // returns true.
            switch(sub_type)
            {
                case "copy_enemy_ai":
                    // The owning unit is cast to EngineCopyEnemyExeUnit. Any exception, including
                    // a failed cast, is swallowed, so heroes handled before the failure keep their
                    // new state and the action still succeeds.
                    try {
                        EngineCopyEnemyExeUnit unit = (EngineCopyEnemyExeUnit)engineStep.owner.unit;
                        foreach (var hero in unit.bindHeros)
                        {
                            // Null entries in bindHeros are skipped rather than ending the loop.
                            if (hero == null)
                            {
                                continue;
                            }
                            if (actived)
                            {
                                ActiveHero(hero);
                            }
                            else
                            {
                                UnActiveHero(hero);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    
                    break;
                case "main_hero_ai":
                    if (actived)
                    {
                        ActiveHero(SceneManager.Instance.m_battleEngine.mainPlayerHero);
                    }
                    else
                    {
                        UnActiveHero(SceneManager.Instance.m_battleEngine.mainPlayerHero);
                    }
                    break;
                case "pve_member_ai":
                    // Applies to every hero of the main hero's player except the main hero itself,
                    // matched by guid, so "main_hero_ai" and this case can set the main hero and
                    // its teammates separately.
                    var currentPlayer = SceneManager.Instance.m_battleEngine.mainPlayerHero.player;
                    foreach (var hero in currentPlayer.heros)
                    {
                        if (hero.guid == SceneManager.Instance.m_battleEngine.mainPlayerHero.guid)
                        {
                            continue;
                        }
                        if (actived)
                        {
                            ActiveHero(hero);
                        }
                        else
                        {
                            UnActiveHero(hero);
                        }
                    }
                    break;
            }

            return true;
        }

        private void ActiveHero(EngineHero hero)
        {
            hero.AIActive = true;
        }
        private void UnActiveHero(EngineHero hero)
        {
            hero.AIActive = false;
        }
    }
}
