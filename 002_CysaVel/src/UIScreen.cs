/*
 * Sorts the current window into an aspect class and sets the UIRoot reference size from that class
 * once at Start. It also lets other components turn its black frame on or off, but only on the
 * narrowest class.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIScreen : MonoBehaviour
{
    private UIScreen.ScreenSize m_CurScreenSize;
    public GameObject m_FrameObj;
    private UIRoot m_UIRoot;

    private void Awake()
    {
    }

    public UIScreen.ScreenSize GetScreenSize()
    {
        // The checks run in order. 1024x768 (1.33) gives Narrower, 1920x1080 (1.78) gives
        // Standard, and 2436x1125 (2.17) gives TooWide. Ratios of exactly 1.8 or 2.1 match neither
        // of the wider checks and fall through to Standard.
        float aspect = ((float) Screen.width) / ((float) Screen.height);
        if (aspect < 1.5f)
        {
            return UIScreen.ScreenSize.Narrower;
        }
        if ((aspect > 1.8f) && (aspect < 2.1f))
        {
            return UIScreen.ScreenSize.Wider;
        }
        if (aspect > 2.1f)
        {
            return UIScreen.ScreenSize.TooWide;
        }
        return UIScreen.ScreenSize.Standard;
    }

    private void RefreshScreen()
    {
        this.m_CurScreenSize = this.GetScreenSize();
        // Narrow screens scale to fit a 1024-wide reference. All other classes scale to fit a
        // 640-high reference with a 1136 width.
        if (this.m_CurScreenSize == UIScreen.ScreenSize.Narrower)
        {
            base.GetComponent<UIRoot>().fitWidth = true;
            base.GetComponent<UIRoot>().fitHeight = false;
            base.GetComponent<UIRoot>().manualWidth = 1024;
            base.GetComponent<UIRoot>().manualHeight = 640;
        }
        else
        {
            base.GetComponent<UIRoot>().fitWidth = false;
            base.GetComponent<UIRoot>().fitHeight = true;
            base.GetComponent<UIRoot>().manualWidth = 1136;
            base.GetComponent<UIRoot>().manualHeight = 640;
        }
    }

    public void SetFrameActive(bool active)
    {
        // On any class other than Narrower the call does nothing, so the frame keeps whatever
        // state it had.
        if (this.GetScreenSize() == UIScreen.ScreenSize.Narrower)
        {
            this.m_FrameObj.SetActive(active);
        }
    }

    private void Start()
    {
        this.RefreshScreen();
    }

    public enum ScreenSize
    {
        Narrower = 3,
        Standard = 2,
        TooWide = 0,
        Wider = 1
    }
}
