/*
 * Builds the failure result panel and runs an optional countdown that auto-advances. Init spawns
 * the fail effect hidden and starts StartShowFuben, which reveals the effect and text after 0.3 s
 * and adds four suggestion cells. It then shows those cells one every 0.2 s and finally invokes
 * m_btnCallBack. Meanwhile Update counts time down and calls the result page's OnClickNextBtn when
 * it runs out, unless flag was cleared for ARENA or MULTIFUBEN results or for copy id 10101.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CysaVel.PB;
using UnityEngine;

namespace CysaVel.UI
{
	public class UIResultFail : MonoBehaviour
	{
		public UIGrid m_NeedUpGrid;

		public UILabel m_Decs;

		public GameObject m_BattleLog;

		public UILabel m_levelTime;

		public GameObject m_failedAnchor;

		public UIResultFail.BtnCallBack m_btnCallBack;

		private UIResultPageType m_resultType;

		private List<UIResultFailedUpCell> cellList = new List<UIResultFailedUpCell>();

		private float time;

		/// <summary>
		/// While true, Update both shows the countdown text and triggers the automatic advance.
		/// When false, the level-time label stays hidden.
		/// </summary>
		private bool flag;

		private UIResultPage p;

		private GameObject victory;

		/// <summary>
		/// The countdown is disabled based on the result page's own m_ResultType, not on the
		/// resultType argument. The argument is only forwarded to the cells.
		/// </summary>
		public void Init(UIResultPageType resultType)
		{
			this.m_resultType = resultType;
			this.victory = UITools.CreatObj("Effect/UI/jiesuanjiemianshibaitexiao_fy");
			this.victory.gameObject.SetActive(false);
			this.p = (UIPageManager.Instance.GetPage("BattleResult/UIResultPage") as UIResultPage);
			this.flag = true;
			if (this.p.m_ResultType == UIResultPageType.ARENA || this.p.m_ResultType == UIResultPageType.MULTIFUBEN)
			{
				this.m_BattleLog.gameObject.SetActive(false);
				this.m_levelTime.gameObject.SetActive(false);
				this.flag = false;
			}
			if (SceneManager.Instance.m_roomData.copyId == 10101)
			{
				this.m_levelTime.gameObject.SetActive(false);
				this.flag = false;
			}
			// The countdown length comes from the FubenFailLevelTime config value. Update starts
			// decrementing it from the first frame, before the 0.3 s reveal.
			this.time = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.FubenFailLevelTime);
			base.StartCoroutine(this.StartShowFuben());
		}

		private IEnumerator StartShowFuben()
		{
			this.Clean();
			yield return new WaitForSeconds(0.3f);
			this.victory.gameObject.SetActive(true);
			UITools.AddChildSafe(this.victory, this.m_failedAnchor);
			this.m_Decs.gameObject.SetActive(true);
			if (this.flag)
			{
				this.m_levelTime.gameObject.SetActive(true);
			}
			this.m_Decs.text = LanguageManager.Instance.GetText("battle_result", "faildecs");
			UITools.CleanParentChlid(this.m_NeedUpGrid.gameObject);
			// Creates exactly four cells, one for each NeedUpType value 0 to 3 cast from the loop
			// index. Each starts inactive so that the loop below can reveal them in turn.
			for (int i = 0; i < 4; i++)
			{
				UIResultFailedUpCell cell = UITools.CreatObj("UI/Pages/BattleResult/UIResultFailedUpCell").GetComponent<UIResultFailedUpCell>();
				cell.Init((NeedUpType)i, this.m_resultType);
				cell.gameObject.SetActive(false);
				UITools.AddChild(cell.gameObject, this.m_NeedUpGrid.gameObject);
				this.cellList.Add(cell);
			}
			this.m_NeedUpGrid.enabled = true;
			this.m_NeedUpGrid.Reposition();
			// Each cell is activated and then followed by a 0.2 s wait, so the four cells take 0.8
			// s before SetBtn runs.
			foreach (UIResultFailedUpCell cell2 in this.cellList)
			{
				cell2.gameObject.SetActive(true);
				yield return new WaitForSeconds(0.2f);
			}
			this.SetBtn();
			yield break;
		}

		/// <summary>
		/// The displayed value is the remaining time truncated to an int, so 4.7 s shows as 4. Once
		/// time reaches 0 or below, control passes to the result page's next-button handler.
		/// </summary>
		private void Update()
		{
			if (this.flag)
			{
				if (this.time > 0f)
				{
					this.m_levelTime.text = string.Format(LanguageManager.Instance.GetText("battle_result", "timeForLevel"), (int)this.time);
					this.time -= Time.deltaTime;
				}
				else
				{
					this.p.OnClickNextBtn();
				}
			}
		}

		private void SetBtn()
		{
			if (this.m_btnCallBack != null)
			{
				this.m_btnCallBack();
			}
		}

		/// <summary>
		/// Destroys each listed cell component and empties the list before new cells are created.
		/// </summary>
		private void Clean()
		{
			foreach (UIResultFailedUpCell uiresultFailedUpCell in this.cellList)
			{
				UnityEngine.Object.Destroy(uiresultFailedUpCell);
			}
			this.cellList.Clear();
		}

		public delegate void BtnCallBack();

		private enum m_NeedUpType
		{
			NONE = -1,
			GETHERO,
			UPHERO,
			UPSKILL,
			UPHORSE,
			COUNT
		}
	}
}
