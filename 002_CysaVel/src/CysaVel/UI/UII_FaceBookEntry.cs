/*
 * Button handler whose only action is calling FaceBookPage.OpenPage.
 */
using UnityEngine;

namespace CysaVel.UI
{
	public class UII_FaceBookEntry: MonoBehaviour 
	{
		public UIBaseCtrl m_ctrl				= null;
		public void OnClickFaceBookBtn()
		{
			FaceBookPage.OpenPage ();
		}






	}
}
