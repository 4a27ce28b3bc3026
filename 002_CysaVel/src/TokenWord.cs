/*
 * A token is a tag plus its text. The static operator tokens are shared: AONCell returns the same
 * instance for every occurrence, so changing a field of one changes them all.
 */
using UnityEngine;
using CysaVel;
public class TokenWord {

    public int tokenTag;//令牌的标记
    public string val;//令牌的值
    public TokenWord(string val,int tag) {
        this.tokenTag = tag;
        this.val = val;
    }

    public static TokenWord and = new TokenWord("&&", TokenTag.AND);
    public static TokenWord or = new TokenWord("||", TokenTag.OR);
    public static TokenWord eq = new TokenWord("==", TokenTag.EQ);
    public static TokenWord ne = new TokenWord("!=", TokenTag.NE);
    public static TokenWord le = new TokenWord("<=", TokenTag.LE);
    public static TokenWord ge = new TokenWord(">=", TokenTag.GE);
}
