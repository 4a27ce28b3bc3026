/*
 * Shows the reward box of a biography chapter and lets the player claim it. DoOpen reads the
 * chapterId and state options and fills the grid with one item icon and coloured name label per
 * reward. It then shows either the claim button or the claimed label, according to the state.
 * OnGetBtn asks BiographyManager for the reward, and OnGetRewardRecv swaps the button for the
 * claimed label and opens the reward page.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
	public class GainRewardBox : UIPage
	{
		public UILabel m_wordGet;

		public UILabel m_wordGetted;

		public GameObject m_namePref;

		public GameObject m_getBtn;

		public UIGrid m_grid;

		private int m_chapterId;

		private int m_getState;

		protected override void DoOpen()
		{
			base.DoOpen();
			this.BaseInit();
			// Without a chapterId option the box keeps only its static texts. With one, state must
			// also be an integer, since int.Parse throws otherwise.
			if (base.GetOptionValue("chapterId") != string.Empty)
			{
				this.m_chapterId = int.Parse(base.GetOptionValue("chapterId"));
				this.m_getState = int.Parse(base.GetOptionValue("state"));
				this.InitBiographyChapterReward();
			}
		}

		private void BaseInit()
		{
			this.m_wordGet.text = LanguageManager.Instance.GetText("fuben", "get");
			this.m_wordGetted.text = LanguageManager.Instance.GetText("title", "hadGot");
		}

		private void InitBiographyChapterReward()
		{
			UITools.CleanParentChlid(this.m_grid.gameObject);
			foreach (DictBiographyReward.Model model in BiographyManager.Instance.GetChapterBoxReward(this.m_chapterId))
			{
				IconTemplate iconTemplate = IconFact.CreateItemIcon(model.classId, model.objId, model.valNum);
				UITools.SetDepth(iconTemplate.gameObject, 20);
				this.m_grid.AddChild(iconTemplate.transform);
				GameObject nameObj = UITools.CreatObj(this.m_namePref);
				// Only class ids 0 and 2 get a name; for other ids the label keeps the prefab's
				// text. The name is parented to the icon and placed 90 units below it.
				if (model.classId == 0)
				{
					DictProp.Model propModel = DictDataManager.Instance.dictProp.GetModel(model.objId);
					nameObj.GetComponent<UILabel>().text = "[" + UICommon.GetGoodsQuaColor(propModel.qualityId) + "]" + propModel.name + "[-]";
				}
				else if (model.classId == 2)
				{
					nameObj.GetComponent<UILabel>().text = "[" + UICommon.GetGoodsColor(model.objId) + "]" + Goods.GetGoodsModel(model.objId).goodsName + "[-]";
				}
				nameObj.transform.localScale = Vector3.one;
				UITools.AddChild(nameObj, iconTemplate.gameObject);
				nameObj.transform.localPosition = new Vector3(0f, -90f, 0f);
			}
			// States 0 and 1 show the button and state 2 shows the claimed label. Any other value
			// leaves both as the prefab set them.
			if (this.m_getState == 1 || this.m_getState == 0)
			{
				this.m_getBtn.SetActive(true);
				this.m_wordGetted.gameObject.SetActive(false);
			}
			else if (this.m_getState == 2)
			{
				this.m_getBtn.SetActive(false);
				this.m_wordGetted.gameObject.SetActive(true);
			}
		}

		public void OnGetBtn()
		{
			// State 0 means the reward is not ready, so only a tip is shown. A chapter id of 0
			// sends no request.
			if (this.m_getState == 0)
			{
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("heroStory", "boxRewardUnreadyTip"));
				return;
			}
			if (this.m_chapterId != 0)
			{
				BiographyManager.Instance.GetChapterReward(this.m_chapterId, new LogicDelegate(this.OnGetRewardRecv), null);
			}
		}

		private void OnGetRewardRecv(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
				this.m_getBtn.SetActive(false);
				this.m_wordGetted.gameObject.SetActive(true);
				List<Reward> rewards = (List<Reward>)extraObj;
				BoxManager.intance.CreatGetRewardPage(rewards);
			}
		}
	}
}
