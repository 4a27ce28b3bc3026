/*
 * Keeps the UIScreen's black frame in step with marker components. While any UIAddBlackFrame is
 * enabled or updating, the frame is switched on. When one is destroyed, the frame stays on only if
 * another marker remains under the MAIN layer root. UIScreen.SetFrameActive ignores these calls
 * except on narrow screens.
 */
using CysaVel.UI;
using System;
using UnityEngine;

[ExecuteInEditMode]
public class UIAddBlackFrame : MonoBehaviour
{
    private UIScreen m_UIScreen;

    private void Awake()
    {
    }

    private void OnBecameVisible()
    {
    }

    private void OnDestroy()
    {
        GameObject layerRoot = UIManager.Instance.GetLayerRoot(UILayerEnum.MAIN);
        if (layerRoot != null)
        {
            bool otherFrameFound = false;
            // GetComponentsInChildren can still return the component being destroyed, so it is
            // skipped with bf != this.
            UIAddBlackFrame[] frames = layerRoot.gameObject.GetComponentsInChildren<UIAddBlackFrame>();
            foreach (UIAddBlackFrame bf in frames)
            {
                if (bf != this)
                {
                    otherFrameFound = true;
                    break;
                }
            }
            if (this.UIScreen != null)
            {
                this.UIScreen.SetFrameActive(otherFrameFound);
            }
        }
    }

    private void OnEnable()
    {
        if (this.UIScreen != null)
        {
            this.UIScreen.SetFrameActive(true);
        }
    }

    private void Start()
    {
    }

    public UIScreen UIScreen
    {
        // The lookup is done lazily and cached. It is retried on each access while no UIScreen is
        // found.
        get
        {
            if (this.m_UIScreen == null)
            {
                this.m_UIScreen = UnityEngine.Object.FindObjectOfType<UIScreen>();
            }
            return this.m_UIScreen;
        }
    }

    private void Update()
    {
        // This runs every frame, so the frame is switched back on even if other code hides it
        // while this marker exists.
        if ((this.UIScreen != null) && !this.UIScreen.m_FrameObj.activeSelf)
        {
            this.UIScreen.SetFrameActive(true);
        }
    }
}
