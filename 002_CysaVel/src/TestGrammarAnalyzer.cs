/*
 * On enable, logs the tokens of input, then its postfix form; the default input logs "12359 && 598
 * || 234" and then "12359 598 && 234 ||".
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;


public class TestGrammarAnalyzer : MonoBehaviour
{

    public string input = "12359&&598||234";
    void OnEnable()
    {


        StringBuilder builder = new StringBuilder();
        List<TokenWord> list = GrammarAnalyzer.GrammarAnalyzerCell(input);

        foreach (TokenWord t in list) {
            builder.Append(t.val+" ");
        }
        UnityEngine.Debug.Log(builder.ToString());
        builder.Remove(0, builder.Length);
        // source still refers to the original list, so reassigning list through out does not
        // disturb the tokens being read.
        ReversePolishNotation.ToReversePlishNotation(list, out list);

        foreach (TokenWord t in list) {
            builder.Append(t.val + " ");
        }

        UnityEngine.Debug.Log(builder.ToString());

    }

    

}
