/*
 * Start builds the test iterator and test0 advances it once with MoveNext. So it runs to its first
 * yield and stops; the code after the yield does not run.
 */
using UnityEngine;
using System.Collections;

public class TestEngine : MonoBehaviour
{

    public TestEngine()
    {
    }

    public void test0(IEnumerator param)
    {
        param.MoveNext();
    }


    // Use this for initialization
    void Start()
    {
        test0(test(this));
    }

    IEnumerator test(object obj)
    {
        yield return 1;
        int i = 0;
    }

    void OnGUI()
    {
    }

}
