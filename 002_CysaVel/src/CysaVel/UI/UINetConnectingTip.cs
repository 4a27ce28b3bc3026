/*
 * Spinner shown while a request is pending. Init names the object so TipsMananger can find it and
 * attaches the loading effect. Update reveals m_ConnectingObj once more than 0.65 seconds have
 * accumulated, so quick requests finish before the centre part appears.
 */
using UnityEngine;

namespace CysaVel.UI
{
public class UINetConnectingTip : MonoBehaviour
{
	private const float DELAY_TO_SHOW_LAYER = 0.65f;

	public UILabel m_ConnectingLb;

	public GameObject m_ConnectingObj;
	public GameObject m_Effect;
	public UIPanel m_Panel;

	private float m_Time;

	void Update()
	{
		m_Time += Time.deltaTime;
		if (m_Time > DELAY_TO_SHOW_LAYER)
		{
			ShowCenter();
		}
	}

	public void Init()
	{
		// TipsMananger.GetCurNetConnectingTip looks the tip up by exactly this name.
		name = "UINetConnectingTip";
		m_ConnectingLb.text = LanguageManager.Instance.GetText("net","netIsConnecting");

		InitEffect();
	}

	public void InitEffect()
	{
		GameObject loadingEffect = UITools.CreatEffect("loding_tj", 0);
		UITools.AddChildSafe(loadingEffect, m_Effect);
	}

	public void Release()
	{
		DestroyImmediate(gameObject);
	}

	private void ShowCenter()
	{
		m_ConnectingObj.gameObject.SetActive(true);
	}
}
}
