/*
 * Sets its label to the localized window description when the component starts.
 */
using UnityEngine;
using CysaVel;

public class WindownTipDecs : MonoBehaviour {
    
    public UILabel m_decs;
    
	void Start () {
        SetDecs();
	}
	
	public void SetDecs()
    {
        m_decs.text = LanguageManager.Instance.GetText("login","windowndecs");
    }
}
