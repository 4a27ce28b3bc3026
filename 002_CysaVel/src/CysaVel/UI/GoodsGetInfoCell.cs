/*
 * Renders one way of getting an item, either a battle copy or a game module, and routes a click to
 * it. Init stores the info and dispatches on FromType: both copy kinds go through ShowFubenCell
 * and modules go through ShowModuleCell. Each path sets the title through ChangeTitleTx.
 * OnClickCell repeats the same dispatch to OpenFuben or OpenModule. Any other FromType leaves the
 * cell unfilled, and clicks on it do nothing.
 */
using UnityEngine;

namespace CysaVel.UI
{
	public class GoodsGetInfoCell : MonoBehaviour
	{
		public UILabel m_Title;

		public UILabel m_Decs;

		public UILabel m_Go;

		public UILabel m_GoCount;

		/// <summary>
		/// Kept for OnClickCell, so Init must run before any click.
		/// </summary>
		private GoodsFromInfo m_Info;

		public void Init(GoodsFromInfo info)
		{
			this.m_Info = info;
			switch (info.FromType)
			{
			case GoodsFromInfo.FromEnum.NormalCopy:
			{
				// The info must be the subclass that matches its FromType. Otherwise the as cast
				// gives null and the calls made on it fail.
				GoodsFromInfo_Copy copyInfo = info as GoodsFromInfo_Copy;
				this.ShowFubenCell(copyInfo);
				return;
			}
			case GoodsFromInfo.FromEnum.EliterCopy:
			{
				GoodsFromInfo_Copy copyInfo = info as GoodsFromInfo_Copy;
				this.ShowFubenCell(copyInfo);
				return;
			}
			case GoodsFromInfo.FromEnum.Module:
			{
				GoodsFromInfo_Module moduleInfo = info as GoodsFromInfo_Module;
				this.ShowModuleCell(moduleInfo);
				return;
			}
			default:
				return;
			}
		}

		private void ShowFubenCell(GoodsFromInfo_Copy copyInfo)
		{
			this.ChangeTitleTx(copyInfo);
			this.m_Decs.text = copyInfo.Desc();
			FubenCopy fubenCopy = FubenManager.Instance.GetFubenCopy(copyInfo.CopyId);
			// Both the source and the copy itself must be open. For example, max 10 attacks with 3
			// used shows 7/10.
			if (copyInfo.IsOpen() && fubenCopy.IsUnlock(true))
			{
				this.m_Go.text = LanguageManager.Instance.GetText("goodsFromInfo", "Go");
				this.m_GoCount.gameObject.SetActive(true);
				int leftCount = copyInfo.AttackMaxCount() - copyInfo.AttackCount();
				this.m_GoCount.text = string.Concat(new object[]
				{
					leftCount,
					"/",
					copyInfo.AttackMaxCount()
				});
				return;
			}
			// Locked copies show the lock text and hide the count.
			this.m_Go.text = LanguageManager.Instance.GetText("goodsFromInfo", "lock");
			this.m_GoCount.gameObject.SetActive(false);
		}

		private void ShowModuleCell(GoodsFromInfo_Module moduleInfo)
		{
			this.ChangeTitleTx(moduleInfo);
			this.m_Decs.text = moduleInfo.Desc();
			this.m_GoCount.gameObject.SetActive(false);
			// The count label is hidden on this path, and the Go label moves to y 0 while keeping
			// its x and z.
			this.m_Go.transform.localPosition = new Vector3(this.m_Go.transform.localPosition.x, 0f, this.m_Go.transform.localPosition.z);
			if (moduleInfo.IsOpen())
			{
				// NGUI colour markup wraps the text, and open and locked modules get different
				// colours.
				this.m_Go.text = "[2db7df]" + LanguageManager.Instance.GetText("goodsFromInfo", "Go") + "[-]";
			}
			else
			{
				this.m_Go.text = "[EA6E6E]" + LanguageManager.Instance.GetText("goodsFromInfo", "lock") + "[-]";
			}
		}

		public void OnClickCell()
		{
			switch (this.m_Info.FromType)
			{
			// Mirrors Init's dispatch, so the same subclass rule holds.
			case GoodsFromInfo.FromEnum.NormalCopy:
			{
				GoodsFromInfo_Copy info = this.m_Info as GoodsFromInfo_Copy;
				this.OpenFuben(info);
				return;
			}
			case GoodsFromInfo.FromEnum.EliterCopy:
			{
				GoodsFromInfo_Copy info = this.m_Info as GoodsFromInfo_Copy;
				this.OpenFuben(info);
				return;
			}
			case GoodsFromInfo.FromEnum.Module:
			{
				GoodsFromInfo_Module moduleInfo = this.m_Info as GoodsFromInfo_Module;
				this.OpenModule(moduleInfo);
				return;
			}
			default:
				return;
			}
		}

		private void OpenFuben(GoodsFromInfo_Copy info)
		{
			// The battle page opens only while the page manager finds a GoodsGetInfoPage. If the
			// copy is open but that page is not found, the click does nothing.
			if (info.IsOpen() && UIPageNeedOpenManager.IsCanOpenCopyBattle(info.CopyId, true))
			{
				UIPage page = UIPageManager.Instance.GetPage("UIBox/GoodsGetInfoPage");
				if (page != null)
				{
					UIPageNeedOpenManager.OpenSpeacialBattlePage(info.CopyId);
				}
			}
			else
			{
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("goodsFromInfo", "lock"));
			}
		}

		private void OpenModule(GoodsFromInfo_Module info)
		{
			// A module that is not yet unlocked ignores the click without any message.
			if (!ModuleManager.Instance.IsUnlockAttention((DictModuleEnum)info.ModuleId))
			{
				return;
			}
			// Module ids not listed here fall through and open nothing.
			switch ((DictModuleEnum)info.ModuleId)
			{
			case DictModuleEnum.COUNTRY:
				UII_OtherBtns.OpenCountryPageFromOutside();
				break;
			case DictModuleEnum.TASK:
				UIPageManager.Instance.OpenPage("Task/UITaskPage", string.Empty, true);
				break;
			case DictModuleEnum.COUNTRY_WAR:
				UII_RightUpPart.OpenGuozhanPageFromOutside();
				break;
			case DictModuleEnum.GOLD_FINGER:
				UseGoldFingerBox.OpenUseGoldFingerBox();
				break;
			case DictModuleEnum.LOTTERY:
				UILotteryPage.SendSerGetData(0);
				break;
			case DictModuleEnum.MAIL:
				UIPageManager.Instance.OpenPage("Email/UIEmailPage", string.Empty, true);
				break;
			case DictModuleEnum.PLAY_METHOD:
				PlayMethodPage.CreaatPlayMethodPage();
				break;
			case DictModuleEnum.TASK_SELF_COUNTRY:
			// Both country task modules open through the country battle task entry.
			case DictModuleEnum.TASK_OPPO_COUNTRY:
				UICountryBattleMain.OnClickTask();
				break;
			case DictModuleEnum.TASK_DAY:
			// Daily and achievement tasks open the same task page as TASK.
			case DictModuleEnum.TASK_ACHIEVE:
				UIPageManager.Instance.OpenPage("Task/UITaskPage", string.Empty, true);
				break;
			// Shop modules share one page and differ only by the type option string; for example,
			// GUILD_SHOP opens it with type=5.
			case DictModuleEnum.SHOP_LEVEL1:
				UIPageManager.Instance.OpenPage("Shop/UIShopPage", string.Empty, true);
				break;
			case DictModuleEnum.MYSTERY_SHOP:
				UIPageManager.Instance.OpenPage("Shop/UIShopPage", "type=" + 7, true);
				break;
			case DictModuleEnum.GUILD_SHOP:
				UIPageManager.Instance.OpenPage("Shop/UIShopPage", "type=" + 5, true);
				break;
			case DictModuleEnum.GROCERIES_SHOP:
				UIPageManager.Instance.OpenPage("Shop/UIShopPage", "type=" + 2, true);
				break;
			case DictModuleEnum.GLORY_SHOP:
				UIPageManager.Instance.OpenPage("Shop/UIShopPage", "type=" + 3, true);
				break;
			case DictModuleEnum.EQUIP_SHOP:
				UIPageManager.Instance.OpenPage("Shop/UIShopPage", "type=" + 1, true);
				break;
			case DictModuleEnum.COUNTRY_SHOP:
				UIPageManager.Instance.OpenPage("Shop/UIShopPage", "type=" + 6, true);
				break;
			case DictModuleEnum.BREAKTHROUGH_SHOP:
				UIPageManager.Instance.OpenPage("Shop/UIShopPage", "type=" + 4, true);
				break;
			case DictModuleEnum.ARENA:
				PlayMethodCell.OpenArenaPlayerMethod();
				break;
			case DictModuleEnum.BREAK_THROUGH:
				PlayMethodCell.OpenSiDiFaDongMethod();
				break;
			case DictModuleEnum.convoy:
				UIPageManager.Instance.OpenPage("TruckAndDamage/UITruckPage", string.Empty, true);
				break;
			case DictModuleEnum.Destroy_The_Enemy:
				UIPageManager.Instance.OpenPage("TruckAndDamage/UIDamagePage", string.Empty, true);
				break;
			case DictModuleEnum.Outskirts_boss:
				PlayMethodCell.OpenYeWaiBossMethod();
				break;
			case DictModuleEnum.State_War:
				PlayMethodCell.OpenStateWarMethod();
				break;
			case DictModuleEnum.Team_Copy:
				PlayMethodCell.OpenTeamFuben();
				break;
			case DictModuleEnum.World_BOSS:
				PlayMethodCell.OpenWorldBossMethod();
				break;
			}
		}

		/// <summary>
		/// Sets the title text and its two-colour gradient. Both copy kinds share one gradient and
		/// modules use another. The returned string is always empty, and callers ignore it.
		/// </summary>
		private string ChangeTitleTx(GoodsFromInfo info)
		{
			string result = string.Empty;
			switch (info.FromType)
			{
			case GoodsFromInfo.FromEnum.NormalCopy:
				this.m_Title.text = LanguageManager.Instance.GetText("goodsFromInfo", "copy");
				this.m_Title.gradientTop = new Color(0.34901962f, 0.75686276f, 0.9254902f);
				this.m_Title.gradientBottom = new Color(0.2901961f, 0.43137255f, 0.88235295f);
				break;
			case GoodsFromInfo.FromEnum.EliterCopy:
				this.m_Title.text = LanguageManager.Instance.GetText("goodsFromInfo", "elitcopy");
				this.m_Title.gradientTop = new Color(0.34901962f, 0.75686276f, 0.9254902f);
				this.m_Title.gradientBottom = new Color(0.2901961f, 0.43137255f, 0.88235295f);
				break;
			case GoodsFromInfo.FromEnum.Module:
			{
				GoodsFromInfo_Module moduleInfo = info as GoodsFromInfo_Module;
				this.m_Title.text = moduleInfo.ModuleName();
				this.m_Title.gradientTop = new Color(1f, 0.9372549f, 0.5058824f);
				this.m_Title.gradientBottom = new Color(0.9764706f, 0.7176471f, 0.25882354f);
				break;
			}
			}
			return result;
		}
	}
}
