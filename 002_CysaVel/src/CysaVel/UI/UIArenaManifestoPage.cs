/*
 * Lets the player edit the arena slogan: the input is prefilled from arena info, the typed value
 * is sent, and success closes the page with a confirmation.
 */
using CysaVel.PB;

namespace CysaVel.UI
{
	public class UIArenaManifestoPage : UIPage
	{
		public UIInput m_Input;
		public UILabel m_SaveBtn;

		public void Init()
		{
			m_SaveBtn.text = LanguageManager.Instance.GetText("common", "OK");
			m_Input.label.text = ArenaManager.Instance.CurArenaInfo.Slogan;
		}

		public void SaveInfoToSer()
		{
			ArenaManager.Instance.WriteSlogan(m_Input.value, new LogicDelegate(ManifestoCallBack), null);
		}

		private void ManifestoCallBack(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
				Close();
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("arena", "successManifesto"));
			}
		}
	}
}
