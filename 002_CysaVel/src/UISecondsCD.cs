/*
 * Shows an integer on its label and destroys its own GameObject when OnLastTweenFinish is called.
 */
using UnityEngine;

public class UISecondsCD : MonoBehaviour {

    public UILabel m_label;

    public void SetNumber(int value)
    {
        m_label.text = value.ToString();
    }

    public void OnLastTweenFinish()
    {
        GameObject.Destroy(this.gameObject);
    }

}
