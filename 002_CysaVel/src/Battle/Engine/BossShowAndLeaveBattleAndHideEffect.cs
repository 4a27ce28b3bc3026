/*
 * Opens or closes the fixed page "BattleUI/UIBossShowPage". When the option string names an enemy
 * id, opening the page also hides every other shown actor and takes every entered hero out of
 * battle; closing the page restores them. OnActionStart reads the enable flag and the optional
 * "oppion" string from vals. ShowPage then parses that string as colon-separated key=value pairs
 * and drives the scene view and the battle engine. The two lists carry the chosen actors and
 * heroes to FubenActionHideActors and FubenActionLeaveBattle.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel;
using System;

namespace Battle.Engine
{
    public class BossShowAndLeaveBattleAndHideEffect : EngineExeAction
    {
        /// <summary>
        /// Shown players and enemies other than the one with the given copy_enemy_id, gathered when
        /// the page opens.
        /// </summary>
        private List<ViewActor> controllerActors = new List<ViewActor>();

        /// <summary>
        /// Heroes from the attacker and the initial defenders whose isEnterBattle flag was set when
        /// the page opened.
        /// </summary>
        private List<EngineHero> controllerHeros = new List<EngineHero>();
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            // The enable value, after trimming, decides the mode: "1" shows the page and any other
            // non-empty value closes it. A null or empty value stops the action with a warning and
            // a false result.
            string enableStr = vals["enable"];

            if (string.IsNullOrEmpty(enableStr))
            {
                CysaVel.LogFact.Inst().LogWarning("error! invalid param: enable=null in action EngineExeShowUIPage");
                return false;
            }

            var pageName = vals["pageName"];
            string data = string.Empty;
            // The option string is optional. TryGetValue leaves data null when the key is absent,
            // and the check below turns that into an empty string, so the parsing always gets a
            // non-null string.
            vals.TryGetValue("oppion", out data);
            if (string.IsNullOrEmpty(data))
            {
                data = string.Empty;
            }

            this.ShowPage(enableStr.Trim() == "1", "BattleUI/UIBossShowPage", data);
            return true;
        }

        private CysaVel.UI.UIPage ShowPage(bool show, string pageName, string data = "")
        {
            // For example, "enemyid=1005:x=2" splits into "enemyid=1005" and "x=2", which sets
            // enemyID to 1005. Only pairs with exactly two parts are stored; any other piece is
            // logged as bad syntax.
            var paramList = CommonUtil.GetSplitString(data, ':');
            Dictionary<string, string> dict = new Dictionary<string, string>();
            var enemyID = - 1;
            foreach (string param in paramList)
            {
                var keyValue = CommonUtil.GetSplitString(param, '=');
                if (keyValue.Length == 2)
                {
                    dict[keyValue[0]] = keyValue[1];
                }
                else
                {
                    E_Debug.Error("error! bad syntax param = " + param);
                }

                // enemyID stays -1 unless an "enemyid" key is found. Only a positive id enables
                // the hiding and leave-battle steps, both here and when the page closes.
                if (keyValue[0] == "enemyid")
                {
                    enemyID = int.Parse(keyValue[1]);
                }
            }

            CysaVel.UI.UIPage page = null;
            if (show)
            {
                // The whole option string, not only the enemy id, is passed to the page as its
                // data.
                page = CysaVel.UI.UIPageManager.Instance.OpenPage(pageName, data, true);
                if (enemyID > 0)
                {
                    foreach (var item in SceneManager.Instance.m_battleView.Players.Values)
                    {
                        // Every shown actor is kept out of view except those bound to the given
                        // copy enemy id, which leaves only that boss visible.
                        if (item.actorModel.IsShowed && item.instHeroData.copy_enemy_id != enemyID)
                        {
                            controllerActors.Add(item);
                        }
                    }
                    
                    foreach (var item in SceneManager.Instance.m_battleView.Enemys.Values)
                    {
                        if (item.actorModel.IsShowed && item.instHeroData.copy_enemy_id != enemyID)
                        {
                            controllerActors.Add(item);
                        }
                    }

                    SceneManager.Instance.m_battleView.FubenActionHideActors(controllerActors);
                    // Heroes from the current attacker and from each initial defender group are
                    // collected only if they have entered battle, and then all of them are removed
                    // from battle in a single call.
                    foreach (var item in SceneManager.Instance.m_battleEngine.roomData.currentAttacker.heros)
                    {
                        if (item.isEnterBattle)
                        {
                            controllerHeros.Add(item);
                        }
                    }

                    foreach (var item in SceneManager.Instance.m_battleEngine.roomData.init_defenders)
                    {
                        foreach (var engineHero in item.heros)
                        {
                            if (engineHero.isEnterBattle)
                            {
                                controllerHeros.Add(engineHero);
                            }
                        }
                    }


                    SceneManager.Instance.m_battleEngine.FubenActionLeaveBattle(controllerHeros);
                }
            }
            else
            {  
                // Restoring actors and resuming battle happens only when the close call also
                // carries a positive enemyid. Without it, the page closes but the hidden actors
                // and the withdrawn heroes are not brought back by this action.
                if (enemyID > 0)
                {    
                    SceneManager.Instance.m_battleView.FubenActionResumeShowActors();
                    SceneManager.Instance.m_battleEngine.FubenActionResumeBattle();
                }

                var closePage = CysaVel.UI.UIPageManager.Instance.GetPage(pageName);
                CysaVel.UI.UIPageManager.Instance.ClosePage(closePage);
            }
            // Returns the opened page when showing, and null when closing.
            return page;
        }
    }
}
