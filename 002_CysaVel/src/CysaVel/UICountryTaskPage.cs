/*
 * A page that sets its title on open and hands itself to the UICountryTask panel as owner.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel{
	public class UICountryTaskPage:UIPage
	{
		public UICountryTask m_countryTask;
		public UILabel m_title;
		
		protected override void DoOpen ()
		{
			base.DoOpen();

			m_title.text = LanguageManager.Instance.GetText("CommonLangue","uicoutrytaskpage1");
			// Passes this page as the owner, so the panel's Go buttons can close pages.
			m_countryTask.Init(this);
		}
		
		public void OnCloseClick(){
			Close();
		}
	}
}
