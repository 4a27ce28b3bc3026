/*
 * Shows a titled box with several labelled buttons and a reborn countdown, and reports the chosen
 * button to one callback as a 1-based index. The countdown starts from the SafeRebornMaxTime
 * config in DoOpen or from InitOnEnter's time, whichever runs last. When it runs out, Update
 * closes any covering page and reports index 2.
 */
using UnityEngine;

namespace CysaVel.UI
{
	public class ManyButtonBox : UIPage
	{
		public UILabel[] labels;

		public GameObject[] buttons;

		public ManyButtonBox.ButtonCallBack[] callBacks;

		private ManyButtonBox.ButtonCallBack callBack;

		public UILabel m_ContentLb;

		public UILabel m_Title;

		public UILabel m_rebornText;

		private bool coverFlag;

		private UIPage m_coverPage;

		private float m_rebornTimes = 12f;

		private void Update()
		{
			if (this.m_rebornTimes <= 0f)
			{
				if (this.coverFlag)
				{
					this.m_coverPage.Close();
				}
				// This runs on every Update once the time is at or below zero.
				this.callBack(2);
			}
			else
			{
				this.m_rebornTimes -= Time.deltaTime;
				// The display rounds to the nearest second; for example, 3.6 s shows 4 and 3.4 s
				// shows 3.
				this.m_rebornText.text = string.Format(LanguageManager.Instance.GetText("battle", "reborn_time"), (int)(this.m_rebornTimes + 0.5f));
			}
		}

		protected override void DoOpen()
		{
			base.DoOpen();
			this.m_rebornTimes = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.SafeRebornMaxTime);
		}

		public void Init(string[] args, string title, string content, ManyButtonBox.ButtonCallBack calllBack)
		{
			for (int i = 0; i < args.Length; i++)
			{
				// Args beyond the number of labels are ignored, and labels without an arg keep
				// their text.
				if (i >= this.labels.Length)
				{
					break;
				}
				this.labels[i].text = args[i];
			}
			this.m_Title.text = title;
			this.m_ContentLb.text = content;
			this.callBack = calllBack;
		}

		public void InitOnEnter(string[] args, string title, string content, int time, ManyButtonBox.ButtonCallBack calllBack)
		{
			for (int i = 0; i < args.Length; i++)
			{
				if (i >= this.labels.Length)
				{
					break;
				}
				this.labels[i].text = args[i];
			}
			this.m_Title.text = title;
			this.m_ContentLb.text = content;
			this.callBack = calllBack;
			this.m_rebornTimes = time;
		}

		public void OnClick(GameObject obj)
		{
			int btnIndex = 0;
			foreach (GameObject button in this.buttons)
			{
				// The count goes up before the match test, so the first button gives 1. An obj
				// that matches no button gives buttons.Length.
				btnIndex++;
				if (button == obj)
				{
					break;
				}
			}
			this.callBack(btnIndex);
		}

		public override void OnCoverPageOpen(UIPage coverPage)
		{
			base.OnCoverPageOpen(coverPage);
			this.coverFlag = true;
			this.m_coverPage = coverPage;
		}

		public override void OnCoverPageRemove(UIPage coverPage)
		{
			base.OnCoverPageRemove(coverPage);
			this.coverFlag = false;
		}

		public delegate void ButtonCallBack(int index);
	}
}
