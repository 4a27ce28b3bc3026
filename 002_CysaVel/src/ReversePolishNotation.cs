/*
 * Converts an infix token list from GrammarAnalyzer into postfix order with an operator stack, and
 * evaluates a postfix list down to one TRUE or FALSE token. Only && and || count as operators.
 * During conversion, numbers, reals and identifiers pass straight to the output. Evaluation throws
 * FormatException on an ID, so only lists without identifiers can be evaluated.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 计算后缀表达式
/// </summary>
public class ReversePolishNotation{

    /// <summary>
    /// 计算优先级
    /// </summary>
    private static int Precedence(TokenWord word) {
        // Ranks what can sit on the operator stack: AND above OR, and parentheses and the tag-0
        // bottom marker below both, so no operator ever pops a '(' or the marker. Any other tag
        // throws FormatException.
        switch (word.tokenTag) {
            case TokenTag.ID:
                return 0;
            case TokenTag.AND:
                return 2;
            case '(':
            case ')':
                return int.MinValue + 1;
            case TokenTag.OR:
                return 1;           
            case 0:
                return int.MinValue;
            default:
                throw new System.FormatException("can not support this opration"+word.tokenTag);
        }
    }

    public static bool IsOperation(TokenWord word) {
        return (word.tokenTag == TokenTag.AND ||word.tokenTag == TokenTag.OR);
    }
    /// <summary>
    /// 比较优先级逻辑运算符  返回值大于0代表op1优先级较高
    /// </summary>
    private static int PriorityCompare(TokenWord op1,TokenWord op2) {
        // Positive only when op1 ranks strictly higher, e.g. AND against OR gives 1; equal ranks
        // give 0.
        return Precedence(op1).CompareTo(Precedence(op2));
    }

    /// <param name="source">原始表中缀表达式</param>
    /// <param name="target">转化为后缀表达式</param>
    public static void ToReversePlishNotation(List<TokenWord> source, out List<TokenWord> target) {

        target = new List<TokenWord>();

        System.Collections.Generic.Stack<TokenWord> s = new System.Collections.Generic.Stack<TokenWord>();
        // Bottom marker with tag 0: it ranks lowest, so the popping loops stop on it, and the
        // final loop uses its tag to tell that the stack is spent.
        s.Push( new TokenWord(string.Empty,0));

        TokenWord cur = null;
        // One counter covers the token loop and the popping loops inside it, so CheckError throws
        // once their combined passes exceed the limit.
        int count = 0;

        for (int i =0;i<source.Count;i++) {

            cur = source[i];          
            if (cur.tokenTag == '(') {
                s.Push(cur);
            }
            else if (cur.tokenTag == ')') {

                // Moves operators to the output until the matching '(', then discards the '('
                // itself, so parentheses never reach the output.
                while (s.Peek().tokenTag != '(') {                    
                    target.Add(s.Pop());
                    GrammarAnalyzer.CheckError(ref  count);
                }
                s.Pop();

            }else if (IsOperation(cur)) {
                TokenWord last = s.Peek();
                // Pops only operators that rank strictly higher, so equal operators stay stacked.
                // "1||0&&1" becomes "1 0 1 && ||": the stacked OR does not outrank the incoming
                // AND, and both are flushed at the end.
                while (PriorityCompare(last, cur) > 0) {
                    target.Add(s.Pop());
                    last = s.Peek();
                    GrammarAnalyzer.CheckError(ref count);
                }
                s.Push(cur);

            } else if (cur.tokenTag == TokenTag.NUM || cur.tokenTag==TokenTag.REAL || cur.tokenTag==TokenTag.ID) {
                //如果是变量或者常量
                 target.Add(cur);        
            }
            else {
                throw new System.FormatException("ToReversePlishNotation error format");
            }

            GrammarAnalyzer.CheckError(ref count);
        }

        //最后一步
        count = 0;
        // Flushes the remaining operators, top first, down to the marker; count restarts here so
        // the limit applies to this loop alone.
        cur = s.Pop();
        while (cur.tokenTag!=0) {
           target.Add(cur);
           cur = s.Pop();
           GrammarAnalyzer.CheckError(ref count);
        }

    }

    /// <summary>
    /// Operands are pushed, and each &amp;&amp; or || pops two and pushes the boolean result. For
    /// "1 0 1 &amp;&amp; ||", &amp;&amp; combines 1 and 0 into FALSE, then || combines FALSE and 1
    /// into TRUE. An empty list makes the final Pop throw InvalidOperationException, and a list
    /// without operators returns its last operand unchanged.
    /// </summary>
    public static TokenWord CalculateTriggerCollection(List<TokenWord>words) {

        System.Collections.Generic.Stack<TokenWord> words_stack = new System.Collections.Generic.Stack<TokenWord>();

        int i = 0;
        TokenWord one;
        TokenWord two;
        TokenWord result;

        for(i = 0; i < words.Count; i++) {
            if (words[i].tokenTag == TokenTag.NUM || words[i].tokenTag == TokenTag.TRUE || words[i].tokenTag == TokenTag.FALSE || words[i].tokenTag == TokenTag.REAL) {
                words_stack.Push(words[i]);
            }
          else if(IsOperation(words[i])) {
                // one is the right-hand operand from the top of the stack and two the left one;
                // both are already evaluated, so && and || do not short-circuit here.
                one = words_stack.Pop();
                two = words_stack.Pop();
                result = CalculateWord(one, two, words[i]);
                words_stack.Push(result);
            }
            else {
                throw new System.FormatException("format error");//格式错误
            }
        }

        return words_stack.Pop();
    }

    /// <summary>
    /// 计算的结果均为布尔型
    /// </summary>
    protected static TokenWord CalculateWord(TokenWord one,TokenWord two,TokenWord op) {


        bool valueone =false;
        bool valuetwo=false;
        bool result= false;

        //解析第一个数
        if (one.tokenTag == TokenTag.TRUE) {
            valueone = true;
        }
        else if (one.tokenTag == TokenTag.FALSE) {
            valueone = false;
        }
        else if (one.tokenTag == TokenTag.NUM) {
            // A NUM counts as true when non-zero, so "598" is true and "0" false; REAL or ID
            // operands reach the else branch and throw FormatException.
            int tmp = int.Parse(one.val);
            if (tmp == 0) {
                valueone = false;
            }
            else {
                valueone = true;
            }
        }else {
            throw new System.FormatException("format error");
        }

        //解析第二个数
        if (two.tokenTag == TokenTag.TRUE) {
            valuetwo = true;
        }
        else if (two.tokenTag == TokenTag.FALSE) {
        valuetwo= false;
        }
        else if (two.tokenTag == TokenTag.NUM) {
            int tmp = int.Parse(two.val);
            if (tmp == 0) {
                valuetwo = false;
            }
            else {
                valuetwo = true;
            }
        }
        else {
            throw new System.FormatException("format error");
        }

        switch (op.tokenTag) {
            case TokenTag.AND:
                result = valueone && valuetwo;
                break;
            case TokenTag.OR:
                result = valueone || valuetwo;
                break;

            default:
                result = false;
                break;
        }
        //解析结果
        return new TokenWord(string.Empty, result==true?TokenTag.TRUE:TokenTag.FALSE);


    }


}
