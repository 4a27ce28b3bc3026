/*
 * Picks a rule text by the page's "type" option and shows it. Init runs from DoOpen and reads the
 * option. It maps the name to an index through a static dictionary, which is built on first use
 * and shared by all instances. A switch then maps the index to a localization table and key and
 * writes the label. A missing option or an unknown name leaves the label as it was.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UIWorldBossRuleBox : UIPage
    {
        public UILabel m_ContentLb;

        /// <summary>
        /// Static, so it is built once and reused by every box opened later. Each name maps to its
        /// own index from 0 to 29, and that index is the case the switch takes.
        /// </summary>
        static private Dictionary<string, int> configMap;

        protected override void DoOpen()
        {
            // Init runs before base.DoOpen, so the label already holds the rule text when the base
            // open logic runs.
            Init();
            base.DoOpen();
        }

        public void Init()
        {
            // A null result means no type was given; the method then stops and leaves the label
            // untouched. The same check keeps a null key away from TryGetValue, which Dictionary
            // rejects.
            string ruleListKey = GetOptionValue("type");

            if (ruleListKey != null)
            {
                // Built on the first Init that has a type; later calls skip building it.
                if( configMap == null )
                {
                    configMap = 
                    new Dictionary<string, int>(){ 
                    { "convey", 0 }, 
                    { "arena", 1 },
                    { "destroyEnemy", 2 },
                    { "stateWar", 3 },
                    { "heroStory", 4 },
                    { "worldboss", 5 },
                    { "yewaiBoss", 6 },
                    { "breakThrough", 7 },
                    { "experience", 8 },
                    { "teamCopy", 9 },
                    { "limithero", 10 },
                    { "title", 11 },
                    { "zhenfa", 12 },
                    { "heroGather", 13 },
                    { "heroCombination", 14 },
                    { "countryBattle", 15 },
                    { "luckDrawRule", 16 },
                    { "crowdFunding", 17},
                    { "ringTask", 18},
                    { "herosBreakDown", 19 },
                    { "hongbao", 20 },
                    { "dragonTreasure", 21 },
                    { "tongXuan", 22},
                    { "HelpFightReset", 23},
                    { "KuafuRegion", 24},
                    { "KuafuGlobal", 25},
                    { "KuafuStageSelect", 26},
                    { "KuafuStageLadder", 27},
                    { "KuafuStageLadderGlobal", 28},
                    { "HelpFightRule", 29},
                    };
            }

                // Filled by TryGetValue and used only when the lookup succeeds. Keys compare
                // case-sensitively, so "Worldboss" misses where "worldboss" matches.
                int mechineNumber;
                if( configMap.TryGetValue(ruleListKey, out mechineNumber))
                {
                    // Most cases read the "playMethodRule" table with a key equal to the option
                    // name; the others use a different table or key. For example, "worldboss" maps
                    // to 5, which reads "worldbossRule" from "worldboss".
                    switch(mechineNumber)
                    {
                        case 0:
                            m_ContentLb.text = LanguageManager.Instance.GetText("playMethodRule","convey");
                            break;
                        case 1:
                            m_ContentLb.text = LanguageManager.Instance.GetText("playMethodRule","arena");
                            break;
                        case 2:
                            m_ContentLb.text = LanguageManager.Instance.GetText("playMethodRule","destroyEnemy");
                            break;
                        case 3:
                            m_ContentLb.text = LanguageManager.Instance.GetText("playMethodRule","stateWar");
                            break;
                        case 4:
                            m_ContentLb.text = LanguageManager.Instance.GetText("playMethodRule","heroStory");
                            break;
                        case 5:
                            m_ContentLb.text = LanguageManager.Instance.GetText("worldboss","worldbossRule");
                            break;
                        case 6:
                            // "yewaiBoss" maps to 6 and reads key "rule" from the "wildBoss"
                            // table.
                            m_ContentLb.text = LanguageManager.Instance.GetText("wildBoss","rule");
                            break;
                        case 7:
                            m_ContentLb.text = LanguageManager.Instance.GetText("playMethodRule","breakThrough");
                            break;
                        case 8:
                            m_ContentLb.text = LanguageManager.Instance.GetText("playMethodRule","experience");
                            break;
                        case 9:
                            m_ContentLb.text = LanguageManager.Instance.GetText("playMethodRule","teamCopy");
                            break;
                        case 10:
                            // "limithero" maps to 10 and reads "limitherorule" from "limitHero".
                            m_ContentLb.text = LanguageManager.Instance.GetText("limitHero","limitherorule");
                            break;
                        case 11:
                            m_ContentLb.text = LanguageManager.Instance.GetText("playMethodRule","title");
                            break;
                        case 12:
                            m_ContentLb.text = LanguageManager.Instance.GetText("playMethodRule","zhenfa");
                            break;
                        case 13:
                            m_ContentLb.text = LanguageManager.Instance.GetText("playMethodRule","heroGather");
                            break;
                        case 14:
                            m_ContentLb.text = LanguageManager.Instance.GetText("playMethodRule","heroCombination");
                            break;
                        case 15:
                            // "countryBattle" maps to 15 and reads "countryRule" from
                            // "countryWar".
                            m_ContentLb.text = LanguageManager.Instance.GetText("countryWar","countryRule");
                            break;
                        case 16:
                            m_ContentLb.text = LanguageManager.Instance.GetText("activity","luckDrawRule");
                            break;
                        case 17:
                            // "crowdFunding" maps to 17 and reads "oneRmbBuyRule" from "activity",
                            // so its key differs from the option name.
                            m_ContentLb.text = LanguageManager.Instance.GetText("activity","oneRmbBuyRule");
                            break;
                        case 18:
                            m_ContentLb.text = LanguageManager.Instance.GetText("playMethodRule","ringTask");
                            break;
                        case 19:
                            // "herosBreakDown" maps to 19 and reads "heroResetRule" from the table
                            // of the same name.
                            m_ContentLb.text = LanguageManager.Instance.GetText("herosBreakDown","heroResetRule");
                            break;
                        case 20:
                            // "hongbao" maps to 20 and reads "hongbaoRule" from "Chat".
                            m_ContentLb.text = LanguageManager.Instance.GetText("Chat","hongbaoRule");
                            break;
                        case 21:
                            m_ContentLb.text = LanguageManager.Instance.GetText("dragonTreasure","ruleBig");
                            break;
                        case 22:
                            // "tongXuan" maps to 22 and reads "tongXuanState" from "TongXuan".
                            m_ContentLb.text = LanguageManager.Instance.GetText("TongXuan","tongXuanState");
                            break;
                        case 23:
                            m_ContentLb.text = LanguageManager.Instance.GetText("HelpFight","HelpFightResetRule");
                            break;
                        case 24:
                            // Cases 24 to 28 all read the "Kuafu" table. Region and global map to
                            // the two PM rule keys. StageSelect, StageLadder and StageLadderGlobal
                            // map to stage rules _1, _2 and _3.
                            m_ContentLb.text = LanguageManager.Instance.GetText("Kuafu","kuafuPMRuleRegion");
                            break;
                        case 25:
                            m_ContentLb.text = LanguageManager.Instance.GetText("Kuafu","kuafuPMRuleGlobal");
                            break;
                        case 26:
                            m_ContentLb.text = LanguageManager.Instance.GetText("Kuafu","kuafuStageRule_1");
                            break;
                        case 27:
                            m_ContentLb.text = LanguageManager.Instance.GetText("Kuafu","kuafuStageRule_2");
                            break;
                        case 28:
                            m_ContentLb.text = LanguageManager.Instance.GetText("Kuafu","kuafuStageRule_3");
                            break;
                        case 29:
                            m_ContentLb.text = LanguageManager.Instance.GetText("HelpFight","HelpFightRule");
                            break;
                        // A name added to the map without a matching case lands here and leaves
                        // the label unchanged.
                        default:
                            break;
                    }
                }
            }
        }
    }
}
