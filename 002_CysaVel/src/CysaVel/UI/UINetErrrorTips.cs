/*
 * One-button notice: Init fills the content, button and title labels and wires OnClick. The click
 * removes the panel, destroys it and calls the stored callback.
 */
using UnityEngine;

namespace CysaVel.UI
{
public class UINetErrrorTips : MonoBehaviour
{
    public UILabel m_CenterLb;
    public UIButton m_CenterBtn;
    public UILabel m_Content;
    public UILabel titleText;
    BoxManager.BoxDel del;

    public void Init(string btnName,string content,string title,BoxManager.BoxDel call)
    {
        m_Content.text = content;

        m_CenterLb.text = btnName;

        titleText.text = title;

        del = call;
        EventDelegate ev = new EventDelegate(this, "OnClick");
        m_CenterBtn.onClick.Add(ev);
        
    }

    /// <summary>
    /// The callback always receives true. Destroy is deferred to the end of the frame, so the
    /// callback still runs after Close.
    /// </summary>
    public void OnClick()
    {
        Close();
        if (del != null)
        {
            del(true);
        }
        
    }
    
    void Close()
    {
        UIManager.Instance.RemovePanel(this, UILayerEnum.NETWORK);
        Destroy(gameObject);
    }
}
}
