/*
 * Shows an attribute row with two texts and a bar. isGray swaps the normal bar for a grey bar and
 * a red background, and both bars share one value.
 */
using UnityEngine;

public class ReplaceAtrCell : MonoBehaviour {
    //属性情况
    public  UILabel m_ContentLb1;
    public UILabel m_ContentLb2;

    public UISlider slider;
    public UISlider graySlider;
    public GameObject redBg;

    public ReplaceAtrCell()
    {
    }

    public void Init(string s1, string s2,float value,bool isGray)
    {
        if (graySlider != null)
        {
            graySlider.gameObject.SetActive(isGray);
        }

        if (redBg != null)
        {
            redBg.gameObject.SetActive(isGray);
        }

        if (slider != null)
        {
            slider.gameObject.SetActive(!isGray);
        }
        // Values at or below 0, or at or above 1, show a full bar. Values in between get at least
        // 0.01, so 0.005 becomes 0.01.
        if (value <= 0 || value >= 1)
        {
            slider.value = 1f;
        }
        else
        {
            slider.value = value < 0.01f ? 0.01f : value;
        }
        graySlider.value = slider.value;
        Init(s1, s2);
    }

    public void Init(string s1,string s2)
    {
        m_ContentLb1.text = !string.IsNullOrEmpty(s1) ? s1 : string.Empty;
        m_ContentLb2.text = !string.IsNullOrEmpty(s1) ? s2 : string.Empty;
    }

}
