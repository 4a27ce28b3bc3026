/*
 * A settings page whose slider (0 to 1) maps to a max player model count of 0 to 1024. It loads
 * the count on open and writes it back on close.
 */
using CysaVel.UI;
using UnityEngine;

public class Setting : UIPage {
    public UISlider slider;
    public UILabel count;

    void Start () {
	
	}
	
	void Update () {
	
	}

    protected override void DoOpen()
    {
        base.DoOpen();
        // Example: a count of 256 puts the slider at 0.25.
        slider.value = SceneManager.Instance.sceneConfigData.playerModelMaxCount * 1f / 1024;
    }
    public void SetCount()
    {
        // Example: slider 0.5 shows 512; the fraction is truncated.
        count.text = ((int)(1024*slider.value)) .ToString();
    }
    public override void DoClose()
    {
        // The closing value is truncated, so 0.3 stores 307.
        SceneManager.Instance.sceneConfigData.playerModelMaxCount = (int)(1024 * slider.value);
        base.DoClose();
    }
}
