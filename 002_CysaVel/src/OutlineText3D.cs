/*
 * Keeps five TextMesh copies showing the same string, with text0 drawn on top and the others
 * behind it in falling order. ExecuteInEditMode makes Start assign this order in the editor as
 * well.
 */
using UnityEngine;

[ExecuteInEditMode]
public class OutlineText3D : MonoBehaviour
{
    public TextMesh text0;
    public TextMesh text1;
    public TextMesh text2;
    public TextMesh text3;
    public TextMesh text4;

    void Start()
    {
        text0.GetComponent<Renderer>().sortingOrder = 5;
        text1.GetComponent<Renderer>().sortingOrder = 4;
        text2.GetComponent<Renderer>().sortingOrder = 3;
        text3.GetComponent<Renderer>().sortingOrder = 2;
        text4.GetComponent<Renderer>().sortingOrder = 1;
    }

    public string text
    {
        get
        {
            return text0.text;
        }
        set
        {
            // Every copy gets the string so they stay in step; the getter reads only text0.
            text0.text = value;
            text1.text = value;
            text2.text = value;
            text3.text = value;
            text4.text = value;
        }
    }

    public Color color
    {
        get
        {
            return text0.color;
        }
        set
        {
            text0.color = value;
        }
    }
}
