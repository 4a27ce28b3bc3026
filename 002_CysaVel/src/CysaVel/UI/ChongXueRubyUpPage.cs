/*
 * Shows a confirmation page for raising one ChongXue by a single level with rubies instead of
 * experience material. Init fills the labels from the given ChongXue and lays out the cost row.
 * GetRuby prices the experience still missing for the next level. OnClickLevelUp checks the
 * player's ruby balance and either sends the level-up request or shows a not-enough notice. On
 * success, UpCallBack refreshes the AcuPointUpPage and closes this page.
 */
using UnityEngine;
namespace CysaVel.UI {
	public class ChongXueRubyUpPage : UIPage {
		public UILabel m_TitleLb;
		public UILabel m_StrengthenLb;
		public UISprite m_RubySp;
		public UILabel m_RubyNumLb;
		public UILabel m_NoMaterialLb;
		public UILabel m_ConfirmLb;
		/// <summary>
		/// Set by Init and read by GetRuby, OnClickLevelUp and UpCallBack, so Init must run before
		/// any click reaches this page.
		/// </summary>
		private ChongXue m_ChongXue;
		public ChongXueRubyUpPage() {
		}
		public void Init(ChongXue xue) {
			this.m_ChongXue = xue;
			// With a null ChongXue the labels keep whatever text they had, but the cost row is
			// still laid out below.
			if (this.m_ChongXue != null) {
				this.m_RubyNumLb.text = this.GetRuby().ToString();
				// Passes Level + 1, so the text names the level that will be reached, not the
				// current one.
				this.m_StrengthenLb.text = string.Format(LanguageManager.Instance.GetText("chongxue", "quickStrengthen"), this.m_ChongXue.GetName(), this.m_ChongXue.Level + 1);
				this.m_TitleLb.text = LanguageManager.Instance.GetText("chongxue", "rubyStrengthen");
				this.m_NoMaterialLb.text = LanguageManager.Instance.GetText("chongxue", "notCostMaterial");
				this.m_ConfirmLb.text = LanguageManager.Instance.GetText("common", "OKSpace");
			}
			this.SetTextsPosition();
		}
		/// <summary>
		/// Recomputed on every call from the live LevelExp. Example: next level needs 100 exp and
		/// LevelExp is 30, so the 70 missing exp is handed to GetNeedRuby.
		/// </summary>
		private int GetRuby() {
			int levelExp = this.m_ChongXue.LevelExp;
			int needExp = this.m_ChongXue.GetNeedExp(this.m_ChongXue.Level + 1);
			int missingExp = needExp - levelExp;
			return this.m_ChongXue.GetNeedRuby(missingExp);
		}
		/// <summary>
		/// Centres the row around x = 0, placing the no-material label, then the ruby sprite, then
		/// the number, each at the running sum of the widths before it. Example: label 120, sprite
		/// 40 gives a row width of 160, so the label goes at -80, the sprite at 40 and the number
		/// at 80. The number's own width is not part of the row width.
		/// </summary>
		private void SetTextsPosition() {
			float rowWidth = this.m_RubySp.width + this.m_NoMaterialLb.width;
			float posX = -rowWidth / 2f;
			Vector3 materialPos = this.m_NoMaterialLb.transform.localPosition;
			this.m_NoMaterialLb.transform.localPosition = new Vector3(posX, materialPos.y, materialPos.z);
			posX += this.m_NoMaterialLb.width;
			Vector3 rubyPos = this.m_RubySp.transform.localPosition;
			this.m_RubySp.transform.localPosition = new Vector3(posX, rubyPos.y, rubyPos.z);
			posX += this.m_RubySp.width;
			Vector3 rubyNumPos = this.m_RubyNumLb.transform.localPosition;
			this.m_RubyNumLb.transform.localPosition = new Vector3(posX, rubyNumPos.y, rubyNumPos.z);
		}
		public void OnClickLevelUp() {
			long curPlayerEconomy = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby);
			if (curPlayerEconomy > this.GetRuby()) {
				// The page stays open until the server answers; it is closed only in UpCallBack.
				ChongXueManager.Instance.LevelUpUseRuby(this.m_ChongXue.HeroId, this.m_ChongXue.Id, new LogicDelegate(this.UpCallBack), null);
				return;
			}
			AttentionManager.AttentionNotEnough(EconomyEnum.Ruby);
		}
		private void UpCallBack(int errorCode, object extraObj, object customObj) {
			// On a non-zero error code the page stays open and nothing is refreshed.
			if (errorCode != 0) {
				return;
			}
			GameAudioMgr.Inst.Play("acupointLvUp");
			AcuPointUpPage acuPointUpPage = UIPageManager.Instance.GetPage("Skill/AcuPointUpPage") as AcuPointUpPage;
			if (acuPointUpPage != null) {
				acuPointUpPage.Init(this.m_ChongXue.HeroId, this.m_ChongXue.Id);
				// Fetches the ChongXue again from the manager, so the upgrade page receives the
				// post-level-up state rather than the instance held since Init.
				ChongXue xue = ChongXueManager.Instance.GetXue(this.m_ChongXue.HeroId, this.m_ChongXue.Id);
				acuPointUpPage.ChongXueUpSuccessCallBack(xue);
				acuPointUpPage.RefreshChongxueInfo(this.m_ChongXue.Id);
			}
			this.Close();
		}
	}
}
