/*
 * Shows a timed progress bar with an optional description. After getting a pooled instance, the
 * caller sets the time, description and callback, then Show starts the view's growth. When the bar
 * is full, the view calls OnProgressComplete, which hides the bar unless CompleteHide was set
 * false and then invokes the callback.
 */
using UnityEngine;

namespace CysaVel
{
	public class BattleUIGeneralProgress : BattleUIBase
	{
		private BattleUIGeneralProgress_UII uii = null;
		private string m_desc;

		private bool m_isShowTime = false;
		private bool m_completeHide = true;
		public bool CompleteHide
		{
			set{
				m_completeHide = value;
			}
		}

		public override void Load ()
		{
			base.Load ();
			m_obj = UITools.CreatObj("UI/BattleUI/BattleUIGeneralProgress");
			uii = m_obj.GetComponent< BattleUIGeneralProgress_UII >();
			uii.m_battleUIBase = this;
			GameObject parent = GetParentAnchor();
			m_obj.transform.parent = parent.transform;
			m_obj.transform.localScale = Vector3.one;
			m_obj.transform.localPosition = new Vector3(0,-200,0);
		}

		public override void Show ()
		{
			if(m_desc != null && m_desc.Length > 0)
			{
				uii.m_labDesc.text = m_desc;
				uii.m_labDesc.gameObject.SetActive(true);
			}
			else
			{
				uii.m_labDesc.gameObject.SetActive(false);
			}

			base.Show();
			uii.StartShow();
		}

		public override void Hide ()
		{
			// Growth stops first, so a hidden bar never reaches completion later.
			uii.StopShow();
			base.Hide();
		}

		public void OnProgressComplete()
		{
			if (m_completeHide)
				Hide();

			if (m_callBack != null)
				m_callBack(this);
		}

		public override void Reset ()
		{
			base.Reset();
			// -1 makes StartShow fall back to 2 s unless SetProgressTime is called before Show.
			uii.m_growtime = -1f;
			m_desc = string.Empty;
		}

		public void Interrupt()
		{
			Hide();
		}

		public void SetProgressTime(float time)
		{
			uii.m_growtime = time;
		}

		public void SetDesc(string desc)
		{
			m_desc = desc;
		}
	}
}
