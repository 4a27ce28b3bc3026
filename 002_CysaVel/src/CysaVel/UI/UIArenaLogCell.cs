/*
 * Builds one line of the arena battle log in a single NGUI label using color markup. The line
 * holds the time, attacker, verb, defender, result and rank change, and the current player appears
 * as a localized word instead of a name.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UIArenaLogCell : MonoBehaviour 
	{
        public UILabel m_contentLb;

        public void Init(ArenaBattleLog log)
        {
            // Assigning rather than appending clears any text left from an earlier Init on the
            // same cell. [xxxxxx]…[-] is NGUI color markup.
            m_contentLb.text = "[dfc652]" + log.BattleTimeDesc + "[-]";
            m_contentLb.text += GetShowName(log.AttackPlayerId, log.AttackPlayerName);
            m_contentLb.text += LanguageManager.Instance.GetText("arena", "challengeOther");
            m_contentLb.text += GetShowName(log.AttackedPlayerId, log.AttackedPlayerName);
            m_contentLb.text += LanguageManager.Instance.GetText("symbol", ",");

            m_contentLb.text += GetResult(log.Result) + LanguageManager.Instance.GetText("symbol", ",");

            // Only Lose gets the red rank-down text; Win and any other result take the green
            // rank-up branch. GetResult, by contrast, returns empty for anything other than Win
            // and Lose.
            if (log.Result == ArenaBattleLog.BattleResult.Lose)
            {
                // log.Rank is appended without a sign, so the direction comes only from the
                // localized text before it.
                m_contentLb.text += "[D24141FF]" + LanguageManager.Instance.GetText("arena", "rankDown") + log.Rank + "[-]";
            }
            else
            {
                m_contentLb.text += "[69cb67]" + LanguageManager.Instance.GetText("arena", "rankUp") + log.Rank + "[-]";
            }
        }

        string GetShowName(long playerId, string playerName)
        {
            // Matched by id, not by name, against the logged-in player.
            if (playerId == UserManager.Instance.CurPlayer.Uid)
            {
                return LanguageManager.Instance.GetText("arena", "you");
            }
            else
            {
                string name = "[dfc652]" + playerName + "[-]";
                return name;
            }
        }

        /// <summary>
        /// Same rule as GetShowName, but reads the id and name from a PreviewPlayerSimple.
        /// </summary>
        string GetPlayerName(PreviewPlayerSimple simple)
        {
            if (simple.Uid == UserManager.Instance.CurPlayer.Uid)
            {
                return LanguageManager.Instance.GetText("arena", "you");
            }
            else
            {
                return "[dfc652]" + simple.Name + "[-]";
            }
        }

        string GetResult(ArenaBattleLog.BattleResult res)
        {
            string k = string.Empty;
            switch (res)
            {
                case ArenaBattleLog.BattleResult.Win:
                    k = "[69cb67]" + LanguageManager.Instance.GetText("arena", "youWin") + "[-]";
                    break;
                case ArenaBattleLog.BattleResult.Lose:
                    k = "[D24141FF]" + LanguageManager.Instance.GetText("arena", "youLose") + "[-]";
                    break;
                default:
                    break;
            }
            return k;
        }
	}
}
