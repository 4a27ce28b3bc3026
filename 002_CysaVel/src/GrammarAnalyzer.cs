/*
 * Splits a condition string into TokenWord tokens in one left-to-right pass with one character of
 * lookahead. That lookahead, peek, is passed by reference to every helper. Each helper consumes
 * its characters and leaves peek on the first one it did not use, which is why the main loop does
 * not advance after a number or a word. The character '\0' marks the end of input. The resulting
 * list is what ReversePolishNotation.ToReversePlishNotation takes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public class GrammarAnalyzer {


    /// <summary>
    /// 分词分句操作
    /// </summary>
    public static List<TokenWord> GrammarAnalyzerCell(string str) {

        List<TokenWord> tokenWord = new List<TokenWord>();


        CharEnumerator enumerator= str.GetEnumerator();

        // Primes peek with the first character; an empty string gives '\0' at once, so the loop
        // never runs and an empty list comes back.
        char peek = '\0';
        GetNextCharEnumberator(enumerator,ref peek);

        //字符串防止死循环

        int count = 0;
        while (peek!='\0')
        {
            if (peek == ' ')
            {
                GetNextCharEnumberator(enumerator, ref peek);
            }
            else if (char.IsDigit(peek))
            {
                //循环终止条件为  非数字和小数  也就是0-9 即ascii在48-57
                TokenWord word = DigitalCell(enumerator, ref peek);
                tokenWord.Add(word);
                // continue skips CheckError as well as the advance, so only spaces, operators and
                // other single characters count toward the loop limit.
                continue;
            }
            else if (char.IsLetter(peek))
            {
                //字母变量开头
                TokenWord word = LetterCell(enumerator, ref peek);
                tokenWord.Add(word);
                continue;
            }
            else if (peek == '&' || peek=='|' || peek=='=' || peek=='!' ||peek=='<' || peek=='>')
            {
                TokenWord word = AONCell(enumerator,ref peek);
                tokenWord.Add(word);
            }
            else
            {
                // Any other character, such as '(' or ')', becomes a token whose tag is its own
                // character code, e.g. '(' gets 40; ReversePolishNotation tests for parentheses
                // this way.
                TokenWord word = new TokenWord(peek.ToString(),peek);
                tokenWord.Add(word);
                GetNextCharEnumberator(enumerator, ref peek);
            }
            
            CheckError(ref count);
        }

        return tokenWord;
       
    }
    /// <summary>
    /// 逻辑运算符处理&&、||
    /// </summary>
    private static TokenWord AONCell(CharEnumerator enumerator, ref char peek) {
        // Keeps the first character and advances, so peek holds the second one to test. Only &&,
        // ||, ==, <=, >= and != map to the shared TokenWord instances. A lone '&' or '<' becomes a
        // token tagged with its character code, and the following character stays in peek for the
        // next token.
        char p = peek;
        GetNextCharEnumberator(enumerator, ref peek);
        switch (p) {
            case '&':
                if (peek == '&') {
                    GetNextCharEnumberator(enumerator, ref peek);
                    return TokenWord.and;
                }
                return new TokenWord(p.ToString(), p);
            case '|':
                if (peek == '|') {
                    GetNextCharEnumberator(enumerator, ref peek);
                    return TokenWord.or;

                }
                return new TokenWord(p.ToString(), p);
            case '=':
                if (peek == '=') {
                    GetNextCharEnumberator(enumerator, ref peek);
                    return TokenWord.eq;
                }
                return new TokenWord(p.ToString(), p);
            case '<':
                if (peek == '=') {
                    GetNextCharEnumberator(enumerator, ref peek);
                    return TokenWord.le;
                }
                return new TokenWord(p.ToString(), p);
            case '>':
                if (peek == '=') {
                    GetNextCharEnumberator(enumerator, ref peek);
                    return TokenWord.ge;
                }
                return new TokenWord(p.ToString(), p);
            case '!':
                if (peek == '=') {
                    GetNextCharEnumberator(enumerator, ref peek);
                    return TokenWord.ne;
                }
                return new TokenWord(p.ToString(), p);
            default:
                throw new System.FormatException("aon cell error");
               
        }

    }

    /// <summary>
    /// Increments the caller's counter and throws InvalidProgramException once the value before the
    /// increment exceeds 100, i.e. on the 102nd call with the same counter.
    /// </summary>
    public static void CheckError(ref int count) {
        if (count++ >100) {
            throw new System.InvalidProgramException("error arg");
        }
    }

    /// <summary>
    /// 数字运算，不是数字不会进来
    /// </summary>
    private static TokenWord DigitalCell(System.CharEnumerator enumerator, ref char peek) {

            //整数
            int count = 0;
            int tmp = 0;
        do{
                // Builds the integer digit by digit, e.g. "235" gives 2, then 23, then 235.
                tmp = 10 * tmp + int.Parse(peek.ToString());
                GetNextCharEnumberator(enumerator, ref peek);
                CheckError(ref count);
            } while (char.IsDigit(peek));

            // Without a following '.', the token is a NUM whose text is the parsed value.
            if (peek != '.' || peek=='\0') { 
                return new TokenWord(tmp.ToString(),TokenTag.NUM);
            }
                


            // Skips the '.' and adds each fractional digit at a shrinking place value: for "12.5",
            // tff starts at 12 and adds 5 × 0.1, giving 12.5 tagged REAL. At least one digit must
            // follow the '.', because the do loop parses peek before testing it.
            GetNextCharEnumberator(enumerator, ref peek);
            //提前执行
            //浮点数
            float tff = tmp;
            float r = 0.1f;    //数字
            do {
                tff += int.Parse(peek.ToString())*r;
                r = r * 0.1f;
                GetNextCharEnumberator(enumerator, ref peek);
                CheckError(ref count);

            } while (char.IsDigit(peek));

            return new TokenWord(tff.ToString(),TokenTag.REAL);


    }
    /// <summary>
    /// 字母处理，系统变量和非系统变量
    /// </summary>
    private static TokenWord LetterCell(CharEnumerator enumerator,ref char peek) {
        // Collects a letter followed by any letters or digits, e.g. "hp2" from "hp2>3". Every such
        // word becomes an ID, with none mapped to TRUE or FALSE.
        int count = 0;
        StringBuilder buider = new StringBuilder();
        do {
            //字符串缓存
            buider.Append(peek);
            GetNextCharEnumberator(enumerator, ref peek);
            CheckError(ref count);

        } while (char.IsLetterOrDigit(peek));


        return new TokenWord(buider.ToString(), TokenTag.ID);

    }

    /// <summary>
    /// Sets peek to '\0' when the input runs out, so every caller sees the end as that one value.
    /// </summary>
    private static void GetNextCharEnumberator(CharEnumerator enumerator, ref char peek) {
        if (enumerator.MoveNext()) {
            peek = enumerator.Current;
        }
        else {
            peek = '\0';
        }
    } 
    

}
