/*
 * Error dialog for failed network requests. Init maps the error kind to two flags plus an optional
 * server code and message. InitContent turns these into localised text. The buttons either restart
 * login or resend the stored request packet.
 */
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
public class UINetDataErrorTip : MonoBehaviour
{
	public enum NETDATAERROR
	{
		NetWorkError,  // 底层网络失败
		DataError,
		FormatError,
		DialogError,   // 网络请求某个功能返回失败
	}

	public UILabel m_ReLoginLb;
	public UILabel m_ReConnectLb;
	public UILabel m_ErrorDes;
	public UILabel m_titleLb;
	public GameObject m_ReSendObj;
	public GameObject m_ReLoginObj;

	private bool m_IsErrorCode = false;
	private bool m_IsSerError = false;

	private HTTPManager.ResponseData m_data;

	private int m_ErrorCode = -1;
	private string m_ErrorMsg = string.Empty;

	/// <summary>
	/// NetWorkError shows the generic unstable text without a code and keeps the resend button.
	/// DataError uses the code from the packet's ErrorMessage with generic error text. FormatError
	/// takes the code from data.dataErrorCode. DialogError shows the server message without a code.
	/// </summary>
	public void Init(NETDATAERROR error, HTTPManager.ResponseData data)
	{
		m_data = data;
		switch (error)
		{
			case NETDATAERROR.NetWorkError:
				m_IsSerError = false;
				m_IsErrorCode = false;
				break;
			case NETDATAERROR.DataError:
				m_IsSerError = true;
				m_IsErrorCode = true;
				if (data != null)
				{
					ErrorMessage kMsg = (ErrorMessage)data.GetPacket(OpDefine.ErrorMessage).kBody;
					m_ErrorCode = kMsg.code;
					m_ErrorMsg = string.Empty;
				}
				break;
			case NETDATAERROR.FormatError:
				m_IsSerError = true;
				m_IsErrorCode = true;
				// Requires data to be non-null, since the code is read from it directly.
				m_ErrorCode = m_data.dataErrorCode;
				break;
			case NETDATAERROR.DialogError:
				m_IsSerError = true;
				m_IsErrorCode = false;
				if (data != null)
				{
					ErrorMessage kMsg = (ErrorMessage)data.GetPacket(OpDefine.ErrorMessage).kBody;
					m_ErrorCode = kMsg.code;
					m_ErrorMsg = kMsg.msg;
				}
				break;
		}
		InitContent();
	}

	private void InitContent()
	{	
		m_ReLoginLb.text = LanguageManager.Instance.GetText("net","netReLogin");
		m_ReConnectLb.text = LanguageManager.Instance.GetText("net","netReConnect");
		m_titleLb.text = LanguageManager.Instance.GetText("common","notice");

		string singleDes = LanguageManager.Instance.GetText("net","netIsNotStable");
		// Example: DataError with code 1002 shows the netIsError text followed by "(1002)".
		// DialogError with message "x" shows just "x". An empty server message falls back to
		// netIsError.
		if (m_IsSerError)
		{
			if (m_ErrorMsg.Length == 0)
			{
				singleDes = LanguageManager.Instance.GetText("net","netIsError");
			}
			else
			{
				singleDes = m_ErrorMsg;
			}
		}

		if (m_IsErrorCode)
		{
			singleDes = singleDes + "(" + m_ErrorCode.ToString() + ")";
		}
		
		m_ErrorDes.text = singleDes;
		
		// For server errors, resend is hidden and the relogin button is moved to x = 0; pure
		// network errors keep both buttons where they are.
		if (m_IsSerError)
		{
			m_ReSendObj.SetActive(false);
			m_ReLoginObj.transform.localPosition = new Vector3(0,m_ReLoginObj.transform.localPosition.y,
			                                                  m_ReLoginObj.transform.localPosition.z);
		}
	}

	public void OnClickReLogin()
	{
        Close();
		ReloginTools.GameRelogin();
	}

	/// <summary>
	/// Resends the original packet after closing; when no response data was given, it only closes.
	/// </summary>
	public void OnClickReConnect()
	{
        Close();
		if (m_data != null)
		{
			HTTPManager.Instance.ReSend(m_data.sendPackt);
		}
	}

	public void Close()
	{
		UIManager.Instance.RemovePanel(this,UILayerEnum.NETWORK);
		DestroyImmediate(gameObject);
	}
}
}
