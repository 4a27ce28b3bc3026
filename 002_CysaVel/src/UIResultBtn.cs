/*
 * Sets the localized "next" and "again" button labels and wires each button's UIEventTrigger click
 * to a public delegate. The delegates are read at click time, so they can be assigned after Init,
 * and a null delegate makes the click do nothing. Each Init call adds one more handler per button.
 */
using UnityEngine;

public class UIResultBtn : MonoBehaviour
{
	public GameObject m_nextBtn;

	public UILabel m_nextText;

	public GameObject m_againBtn;

	public UILabel m_againText;

	public UIResultBtn.nextBtnClick m_nextBtnClick;

	public UIResultBtn.againBtnClick m_againBtnClick;

	public void Init()
	{
		this.m_nextText.text = LanguageManager.Instance.GetText("battle_result", "nextBattle");
		this.m_againText.text = LanguageManager.Instance.GetText("battle_result", "againBattle");
		this.m_nextBtn.GetComponent<UIEventTrigger>().onClick.Add(new EventDelegate(delegate()
		{
			if (this.m_nextBtnClick != null)
			{
				this.m_nextBtnClick();
			}
		}));
		this.m_againBtn.GetComponent<UIEventTrigger>().onClick.Add(new EventDelegate(delegate()
		{
			if (this.m_againBtnClick != null)
			{
				this.m_againBtnClick();
			}
		}));
	}

	public delegate void nextBtnClick();

	public delegate void againBtnClick();
}
