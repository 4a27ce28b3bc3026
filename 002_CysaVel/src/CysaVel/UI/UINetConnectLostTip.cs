/*
 * Two-button confirmation box on the NETWORK layer. Init fills the labels and wires YesClick and
 * NoClick onto the buttons. Either click removes the panel, destroys the object and reports true
 * or false through the stored BoxManager.BoxDel.
 */
using UnityEngine;

namespace CysaVel.UI
{
public class UINetConnectLostTip : MonoBehaviour
{
	public UILabel m_LeftLb;
	public UILabel m_RightLb;
	public UIButton m_LeftBtn;
	public UIButton m_RightBtn;
	public GameObject m_Mask;
	public UILabel m_ContentLb;
	public UILabel m_TitleLb;
    public GameObject m_TextTipObj;
    public GameObject m_all;
    public GameObject m_close;
	BoxManager.BoxDel del;

	/// <summary>
	/// When change is false, yes goes on the left button and no on the right; when true, they swap.
	/// Handlers are appended with onClick.Add, so each Init call adds another set.
	/// </summary>
	public void Init(string yes, string no, string content, BoxManager.BoxDel call,bool change = false)
	{
        BaseInit();
        if (change)
        {
            m_RightLb.text = yes;
            m_LeftLb.text = no;
            EventDelegate ev = new EventDelegate(this, "YesClick");
            m_RightBtn.onClick.Add(ev);
            EventDelegate ev1 = new EventDelegate(this, "NoClick");
            m_LeftBtn.onClick.Add(ev1);
        }
        else
        {
            m_LeftLb.text = yes;
            m_RightLb.text = no;
            EventDelegate ev = new EventDelegate(this, "YesClick");
            m_LeftBtn.onClick.Add(ev);
            EventDelegate ev1 = new EventDelegate(this, "NoClick");
            m_RightBtn.onClick.Add(ev1);
        }
	
		del = call;
		m_ContentLb.text = content;
	}
	/// <summary>
	/// 基础初始化
	/// </summary>
	private void BaseInit()
	{
        // Hides the close button and shows both action buttons before Init sets their labels.
        m_close.gameObject.SetActive(false);
        m_LeftBtn.gameObject.SetActive(true);
        m_RightBtn.gameObject.SetActive(true);
	}

	/// <summary>
	/// 重载init 客户端专有初始化通用框：标题，内容，是否显示关闭按钮等
	/// </summary>
	public void Init(string yes, string no, string title, string content, BoxManager.BoxDel call, bool change = false)
	{
        // Runs the shorter overload first, then sets the title and shows m_TextTipObj.
        Init(yes, no, content, call,change);
        m_TitleLb.text = title;
        m_TextTipObj.SetActive(true);
	}

	public void YesClick()
	{
		// The panel is removed before the callback runs. Destroy is deferred to the end of the
		// frame, so this component is still usable inside the callback.
		Close();
		if (del != null)
		{
			del(true);
		}
		Close();
	}

	void AddMaskAni()
	{
		TweenAlpha ta = UITools.AddTweenAni(m_Mask,UITools.TweenerType.ALPHA) as TweenAlpha;
		ta.from = ta.gameObject.GetComponent<UISprite>().alpha;
		ta.to = 0f;
		ta.duration = 0.2f;
		ta.PlayForward();
	}

	/// <summary>
	/// Same order as YesClick, reporting false.
	/// </summary>
	public void NoClick()
	{
		Close();
		if (del != null)
		{
			del(false);
		}
	}


	public void CloseMyTip()
	{
		Close();
	}
	
	void Close()
	{
		UIManager.Instance.RemovePanel(this, UILayerEnum.NETWORK);
		Destroy(gameObject);
	}
}
}
