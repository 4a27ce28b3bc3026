/*
 * Shows the union notice and lets a player whose notice info has canChange set edit and save it.
 * Init fills the labels and shows either the leader or the member button group. m_isChange then
 * tracks edit mode, and the text moves between the display label and the input field. Saving sends
 * the text to UnionManager, and ChangeNoticeCallBack returns to display mode with the text the
 * server sends back.
 */
using CysaVel;
using CysaVel.UI;
using UnityEngine;

namespace CysaVel
{
	public class UIUnionNoticePage : UIPage
	{
		public void Init(UnionManager.NoticeInfo info)
		{
			this.m_topLab.text = LanguageManager.Instance.GetText("union", "noticeTop");
			this.m_noticeLab.text = info.noticeMsg;
			this.m_btmLab.text = info.btmTitle;
			this.m_isLeader = info.canChange;
			// canChange picks the button group: the leader group holds the change and save
			// controls, and the member group only closes.
			if (this.m_isLeader)
			{
				this.m_memberObj.SetActive(false);
				this.m_leaderObj.SetActive(true);
			}
			else
			{
				this.m_leaderObj.SetActive(false);
				this.m_memberObj.SetActive(true);
			}
		}
		public void OnClickChange()
		{
			// The first press enters edit mode: it moves the shown text into the input field,
			// focuses it and relabels the button to save. A second press submits the input.
			if (!this.m_isChange)
			{
				string noticeText = this.m_noticeLab.text;
				this.m_noticeLab.text = string.Empty;
				this.m_noticeLab.gameObject.SetActive(false);
				this.m_inputLab.gameObject.SetActive(true);
				this.m_inputLab.value = noticeText;
				this.m_inputLab.isSelected = true;
				this.m_isChange = true;
				this.m_okBtnLabel.text = LanguageManager.Instance.GetText("union", "save");
			}
			else
			{
				string content = this.m_inputLab.value;
				UnionManager.Instance.ChangeUnionNotice(content, new LogicDelegate(this.ChangeNoticeCallBack), null);
			}
		}
		/// <summary>
		/// While editing this submits like the second press of OnClickChange; otherwise it just
		/// closes the box.
		/// </summary>
		public void OnClickLeaderOk()
		{
			if (this.m_isChange)
			{
				string content = this.m_inputLab.value;
				UnionManager.Instance.ChangeUnionNotice(content, new LogicDelegate(this.ChangeNoticeCallBack), null);
			}
			else
			{
				this.Close();
			}
		}

		public void ChangeNoticeCallBack(int errorCode, object extraObj, object customObj)
		{
			// On a nonzero error code the page stays in edit mode with the input untouched, so the
			// player can save again.
			if (errorCode == 0)
			{
				string noticeMsg = extraObj as string;
				this.m_okBtnLabel.text = LanguageManager.Instance.GetText("union", "okLab");
				this.m_noticeLab.gameObject.SetActive(true);
				this.m_inputLab.gameObject.SetActive(false);
				// The label shows the server's returned string rather than the local input.
				this.m_noticeLab.text = noticeMsg;
				this.m_isChange = false;
			}
		}
		public void OnClickMemberOk()
		{
			this.Close();
		}

		public UILabel m_topLab;

		public UILabel m_noticeLab;

		public UIInput m_inputLab;

		public UILabel m_btmLab;

		public UILabel m_okBtnLabel;

		public GameObject m_leaderObj;

		public GameObject m_memberObj;

		private bool m_isLeader;

		private bool m_isChange;
	}
}
