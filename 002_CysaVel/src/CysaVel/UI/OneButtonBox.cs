/*
 * One-button message box; a click closes it and then calls the stored callback with true.
 */
using UnityEngine;

namespace CysaVel.UI
{
	public class OneButtonBox : UIPage
	{
		public UILabel m_CenterLb;

		public UIButton m_CenterBtn;

		public UILabel m_Content;

		public UILabel titleText;

		private BoxManager.BoxDel m_del;

		protected override void DoOpen()
		{
			base.DoOpen();
		}

		public void Init(string btnName, string content, string title, BoxManager.BoxDel call)
		{
			this.m_Content.text = content;
			this.m_CenterLb.text = btnName;
			this.titleText.text = title;
			this.m_del = call;
			// Each Init call adds another click handler, bound by method name to OnClick.
			EventDelegate item = new EventDelegate(base.gameObject.GetComponent<OneButtonBox>(), "OnClick");
			this.m_CenterBtn.onClick.Add(item);
		}

		public void OnClick()
		{
			this.Close();
			if (this.m_del != null)
			{
				this.m_del(true);
			}
		}

		public override void OnCoverPageOpen(UIPage coverPage)
		{
			base.OnCoverPageOpen(coverPage);
			// Any covering page closes this box without calling the callback.
			this.Close();
		}
	}
}
