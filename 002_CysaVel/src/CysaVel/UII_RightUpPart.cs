/*
 * Runs the upper-right block of the home screen: a column of activity buttons refreshed on a
 * timer, a recharge button whose icon follows payment state, and a second button set that a
 * triangle button folds in and out. OnOpen builds the activity buttons, starts the timer, binds
 * red tips and registers three callbacks. OnClose removes those registrations and stops the timer,
 * so the two calls belong in pairs. UpdateIcon chooses the offer the recharge button shows and
 * stores it in m_funCallEnum, which OnFirstRechargeBtnClick reads to pick a page. OnTriangBtnClick
 * flips a page option and raises an event; Move animates the block and clears the busy flag when
 * the rotation finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
	public class UII_RightUpPart : MonoBehaviour
	{
		public UI.RightUpPartCtrl m_rightUpPartCtrl;

		public GameObject m_main;
		public GameObject m_btns2;
		public GameObject m_ResDownload;
       
        public GameObject m_triangBtn;
		public UIRedTip m_teamTip;
		public UIRedTip m_lotteryTip;
		public UIRedTip m_triangleTip;
		public UIRedTip m_resDownloadTip;
		public UIRedTip m_loginRewardTip;
		public UIRedTip m_monthSignTip;
		public UIRedTip m_chengHaoTip;

		public UIGrid m_GridUp;
		public UIGrid m_GridDown;
		public UIGrid m_GridIn;

		public bool m_isUp;
		TweenPosition tPos;
		TweenRotation tRot;
		/// <summary>
		/// Local position of m_main and rotation of m_triangBtn, captured in OnOpen. Move tweens
		/// relative to them, so OnOpen must run before Move.
		/// </summary>
		Vector3 m_origPos;
		Vector3 m_origRot;
		/// <summary>
		/// Sprite names applied to the recharge button by UpdateIcon; the two Yangmiao cases share
		/// m_yangmiaoStr.
		/// </summary>
		const string m_shouchong = "zhujiemian_icon_shouchong";
		const string m_fuliStr = "zhujiemian_icon_putongyueka";
		const string m_zhizunStr = "zhujiemian_icon_zhizengyueka";
		const string m_xiakeStr = "zhujiemian_icon_xiakeshengxing";
		const string m_chengzhangStr = "zhujiemian_icon_chengzhangjihua";
		const string m_zhaomuStr = "zhujiemian_icon_zhaomuyangmiao";
		const string m_yangmiaoStr = "zhujiemian_icon_yangmiaoshengxing";

        public GameObject m_resDownload;
		public GameObject m_DailySign;
		public GameObject m_FirstRecharge;
		public GameObject m_chenghaoBtn;
		public GameObject m_GetBackBtn;
		
		/// <summary>
		/// The fourteen buttons created in OnOpen; UpdateDesc refreshes them on each timer tick.
		/// </summary>
		List<UI.ActivityButton> m_activityBtns;
		/// <summary>
		/// -1 means no timer is running. OnClose and OnDestroy only remove ids above zero and reset
		/// the field afterwards, so a second call does nothing.
		/// </summary>
		int m_updateTimerId = -1;

		/// <summary>
		/// Set by OnTriangBtnClick to ignore repeated clicks. It is cleared only by the finish
		/// callback that Move attaches to the rotation tween.
		/// </summary>
		bool m_isMoving = false;
		/// <summary>
		/// The offer the recharge button currently stands for. UpdateIcon writes it and leaves it
		/// unchanged when it reports None.
		/// </summary>
		PaymentManager.IconEnum m_funCallEnum;

		public void OnOpen()
		{
			m_origPos = m_main.transform.localPosition;
			m_origRot = m_triangBtn.transform.localEulerAngles;

			// Removes buttons left from an earlier OnOpen before creating a fresh set, so
			// reopening does not duplicate them.
			UITools.CleanParentChlid(m_GridDown.gameObject);

			if(m_activityBtns == null)
			{
				m_activityBtns = new List<UI.ActivityButton>();
			}
			m_activityBtns.Clear();

			// Each index 0..13 is cast to ActivityButtonType, so button i gets the enum value i.
			int maxNum = 14;
			for (int i = 0; i < maxNum; i++)
			{
				GameObject obj = UITools.CreatObj("UI/UIcom/ActivityBtn");
				UITools.AddChild(obj, m_GridDown.gameObject);
				UI.ActivityButton btnCtrl = obj.GetComponent<UI.ActivityButton>();
				btnCtrl.Init((UI.ActivityButtonType)i);
				m_activityBtns.Add(btnCtrl);
			}

			// Starts a repeating timer with interval 1000. UpdateDesc also runs once right away,
			// so the buttons are correct before the first tick.
			m_updateTimerId = TimerFactory.GetInstance().CreateAndStart(1000, UpdateDesc, true, false, true);
			UpdateDesc(string.Empty);
			m_btns2.SetActive(false);
			m_GetBackBtn.SetActive(false);
			m_lotteryTip.Init(TipRedShowType.Lottery);
			m_triangleTip.Init(TipRedShowType.Triangle);
			m_resDownloadTip.Init(TipRedShowType.ResDownload);
			m_loginRewardTip.Init(TipRedShowType.LoginReward);
			m_monthSignTip.Init(TipRedShowType.MonthSign);
			m_teamTip.Init(TipRedShowType.Team);
			m_chengHaoTip.Init(TipRedShowType.ChengHaoGet);
			// Paired with the UnRegister call in OnClose, which uses the same handler.
			SceneEventManager.Register(SceneEvent.Type.SEvt_UI_HomePageDailySign, OnDailySignCallBack);

			// A flag of 0 hides the daily sign button, and m_GridUp is repositioned to close the
			// gap it leaves.
			if (UserManager.Instance.DailySignFlag == 0)
			{
				m_DailySign.SetActive(false);

				m_GridUp.Reposition();
				m_GridUp.repositionNow = true;
			}


			// The effect is parented under m_FirstRecharge, so it hides and shows with that button
			// when UpdateIcon toggles it.
			GameObject effectObj = UITools.CreatObj("Effect/UI/ui_shouchong");
			UITools.AddChildSafe(effectObj, m_FirstRecharge);
			
			UITools.UpdateDepeth(m_FirstRecharge);

			// UpdateIcon runs on payment icon changes and VIP gift purchases, and once here to set
			// the first icon.
			PaymentManager.Instance.RegisterIconUpdate(UpdateIcon);
			VipManager.Instance.RegisterBuyVipGift(UpdateIcon);
			UpdateIcon();
			
			SetResDownloadShow();

			if (!ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.TitleSystem))
			{
				m_chenghaoBtn.gameObject.SetActive(false);
			}
		}
		
		/// <summary>
		/// When the inspector field is empty, this finds the button by the child path
		/// BtnList2/ResDownload. The button stays visible until the asset expansion download
		/// reports done.
		/// </summary>
		void SetResDownloadShow()
		{
			if( null == m_ResDownload )
			{
				m_ResDownload = transform.Find("BtnList2/ResDownload").gameObject;
			}

			if(null != m_ResDownload)
				m_ResDownload.SetActive( !AssetExpandUpdateManager.Instance.isDownLoadOK );
		}

		/// <summary>
		/// Handler for the daily sign event. It clears the flag so later OnOpen calls also hide the
		/// button, then hides the button now and repositions the grid.
		/// </summary>
		public void OnDailySignCallBack(SceneEvent evt)
		{
			UserManager.Instance.DailySignFlag = 0;
			m_DailySign.SetActive(false);
			m_GridUp.Reposition();
			m_GridUp.repositionNow = true;
		}

		public void OnClose()
		{
			SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_HomePageDailySign, OnDailySignCallBack);
			PaymentManager.Instance.UnRegisterIconUpdate(UpdateIcon);
			VipManager.Instance.UnRegisterBuyVipGift(UpdateIcon);

			if(m_updateTimerId > 0)
			{
				TimerFactory.GetInstance().Remove(m_updateTimerId);
				m_updateTimerId = -1;
			}

			SetResDownloadShow();
		}

		void OnDestroy()
		{
			if (m_updateTimerId > 0)
			{
				TimerFactory.GetInstance().Remove(m_updateTimerId);
				m_updateTimerId = -1;
			}
		}

		/// <summary>
		/// Routes by m_funCallEnum, which UpdateIcon sets together with the sprite, so the click
		/// matches the icon shown. Both month card kinds open the CHARGE_WELFARE activity page. The
		/// two Yangmiao kinds show the same popup image, with arguments 7 and 10.
		/// </summary>
		public void OnFirstRechargeBtnClick()
		{
			if (m_funCallEnum == PaymentManager.IconEnum.FirstRecharge)
			{
				UIPageManager.Instance.OpenPage("FirstCharge/UIFirstChargePage", string.Empty);
			}
			else if (m_funCallEnum == PaymentManager.IconEnum.MonthCard1)
			{
				OnFuliBtnClick();
			}
			else if (m_funCallEnum == PaymentManager.IconEnum.MonthCard2)
			{
				OnZhizunBtnClick();
			}
			else if (m_funCallEnum == PaymentManager.IconEnum.HeroStarVip)
			{
				OnXiakeBtnClick();
			}
			else if (m_funCallEnum == PaymentManager.IconEnum.ZhaoMuHero)
			{
				OnZhaomuHeroBtnClick();
			}
			else if (m_funCallEnum == PaymentManager.IconEnum.Yangmiao_1)
			{
				OnYangmiao1BtnClick();
			}
			else if (m_funCallEnum == PaymentManager.IconEnum.Yangmiao_2)
			{
				OnYangmiao2BtnClick();
			}
			else if (m_funCallEnum == PaymentManager.IconEnum.GrowthPlan)
			{
				OnChengzhangBtnClick();
			}
		}

		void OnFuliBtnClick()
		{
			UI.UIActivityMainPage.CreatePage(DictActivityTypeEnum.CHARGE_WELFARE);
		}

		void OnZhizunBtnClick()
		{
			UI.UIActivityMainPage.CreatePage(DictActivityTypeEnum.CHARGE_WELFARE);
		}

		void OnXiakeBtnClick()
		{
			UI.UIVipPage.CreatePage(4);
		}

		void OnZhaomuHeroBtnClick()
		{
			UI.UIPopWindowPage.DirectShow("ad_img_denglu_07");
		}

		void OnYangmiao1BtnClick()
		{
			UI.UIPopWindowPage.DirectShow("ad_img_denglu_08", 7);
		}

		void OnYangmiao2BtnClick()
		{
			UI.UIPopWindowPage.DirectShow("ad_img_denglu_08", 10);
		}

		void OnChengzhangBtnClick()
		{
			UI.UIActivityMainPage.CreatePage(DictActivityTypeEnum.GROW_PLAN);
		}

		public void OnLoginGiftBtnClick()
		{
			ActivityManager.Instance.DailySignPage(OpenDailySignPage);
		}

		public void OnFightPowerUpClick()
		{
			UIFightPowerUpPage.OpenFightPowerUpPage();
		}

		/// <summary>
		/// Callback for DailySignPage. On errorCode 0 it opens the sign page and passes it the
		/// reward list and the login day count; otherwise nothing opens.
		/// </summary>
		public void OpenDailySignPage(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
				ActivityManager.DailySignInfo info = extraObj as ActivityManager.DailySignInfo;
				var page = UIPageManager.Instance.OpenPage("DailySign/DailySign", string.Empty) as DailySignPage;
				page.doList(info.m_listInfo, info.loginDays);
			}
		}

		/// <summary>
		/// Each listed offer sets m_funCallEnum along with both the sprite and the button's normal
		/// sprite, so the button keeps the new image when it returns to its normal state. Turning
		/// the object off and on again runs its components' OnDisable and OnEnable. None hides the
		/// button and repositions m_GridUp, and values not listed change nothing.
		/// </summary>
		void UpdateIcon()
		{
			PaymentManager.IconEnum iconEnum = PaymentManager.Instance.GetShowIconEnum();
			switch (iconEnum)
			{
				case PaymentManager.IconEnum.FirstRecharge:
					m_funCallEnum = PaymentManager.IconEnum.FirstRecharge;
					m_FirstRecharge.GetComponent<UISprite>().spriteName = m_shouchong;
					m_FirstRecharge.GetComponent<UIButton>().normalSprite = m_shouchong;
					m_FirstRecharge.SetActive(false);
					m_FirstRecharge.SetActive(true);
					break;
				case PaymentManager.IconEnum.MonthCard1:
					m_funCallEnum = PaymentManager.IconEnum.MonthCard1;
					m_FirstRecharge.GetComponent<UISprite>().spriteName = m_fuliStr;
					m_FirstRecharge.GetComponent<UIButton>().normalSprite = m_fuliStr;
					m_FirstRecharge.SetActive(false);
					m_FirstRecharge.SetActive(true);
					break;
				case PaymentManager.IconEnum.MonthCard2:
					m_funCallEnum = PaymentManager.IconEnum.MonthCard2;
					m_FirstRecharge.GetComponent<UISprite>().spriteName = m_zhizunStr;
					m_FirstRecharge.GetComponent<UIButton>().normalSprite = m_zhizunStr;
					m_FirstRecharge.SetActive(false);
					m_FirstRecharge.SetActive(true);
					break;
				case PaymentManager.IconEnum.HeroStarVip:
					m_funCallEnum = PaymentManager.IconEnum.HeroStarVip;
					m_FirstRecharge.GetComponent<UISprite>().spriteName = m_xiakeStr;
					m_FirstRecharge.GetComponent<UIButton>().normalSprite = m_xiakeStr;
					m_FirstRecharge.SetActive(false);
					m_FirstRecharge.SetActive(true);
					break;
				case PaymentManager.IconEnum.ZhaoMuHero:
					m_funCallEnum = PaymentManager.IconEnum.ZhaoMuHero;
					m_FirstRecharge.GetComponent<UISprite>().spriteName = m_zhaomuStr;
					m_FirstRecharge.GetComponent<UIButton>().normalSprite = m_zhaomuStr;
					m_FirstRecharge.SetActive(false);
					m_FirstRecharge.SetActive(true);
					break;
				case PaymentManager.IconEnum.Yangmiao_1:
					m_funCallEnum = PaymentManager.IconEnum.Yangmiao_1;
					m_FirstRecharge.GetComponent<UISprite>().spriteName = m_yangmiaoStr;
					m_FirstRecharge.GetComponent<UIButton>().normalSprite = m_yangmiaoStr;
					m_FirstRecharge.SetActive(false);
					m_FirstRecharge.SetActive(true);
					break;
				case PaymentManager.IconEnum.Yangmiao_2:
					m_funCallEnum = PaymentManager.IconEnum.Yangmiao_2;
					m_FirstRecharge.GetComponent<UISprite>().spriteName = m_yangmiaoStr;
					m_FirstRecharge.GetComponent<UIButton>().normalSprite = m_yangmiaoStr;
					m_FirstRecharge.SetActive(false);
					m_FirstRecharge.SetActive(true);
					break;
				case PaymentManager.IconEnum.GrowthPlan:
					m_funCallEnum = PaymentManager.IconEnum.GrowthPlan;
					m_FirstRecharge.GetComponent<UISprite>().spriteName = m_chengzhangStr;
					m_FirstRecharge.GetComponent<UIButton>().normalSprite = m_chengzhangStr;
					m_FirstRecharge.SetActive(false);
					m_FirstRecharge.SetActive(true);
					break;
				case PaymentManager.IconEnum.None:
					m_FirstRecharge.SetActive(false);
					m_GridUp.Reposition();
					m_GridUp.repositionNow = true;
					break;
			}
		}

		/// <summary>
		/// Timer callback whose string argument is ignored. It refreshes every activity button,
		/// then repositions their grid.
		/// </summary>
		void UpdateDesc(string a)
		{
			foreach (UI.ActivityButton btnCtrl in m_activityBtns)
			{
				btnCtrl.UpdateButtonShow(true);
			}

			m_GridDown.Reposition();
		}

		public void OnClickShopBtn()
		{
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.SHOP_LEVEL1))
			{
				UIPageManager.Instance.OpenPage("Shop/UIShopPage", string.Empty);
			}
		}

		public void OnClickZhaomu()
		{
			UILotteryPage.SendSerGetData(0);
		}

		public void OnOpenMap()
		{
			UIPageManager.Instance.OpenPage("WorldMap/UICurMapPageNew", string.Empty);
		}

		public void WellfareBtn()
		{
		}

		public static void OpenGuozhanPageFromOutside()
		{
			OpenGuozhanPage();
		}

		/// <summary>
		/// Only players in country Jin or Qi may enter; others get a message. startTime - now &lt;=
		/// 0 means the war has started, and the page opens only while now has not passed endTime.
		/// Before the start and after the end, the same UII_RightUpPart2 text is shown.
		/// </summary>
		static void OpenGuozhanPage()
		{
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.COUNTRY_WAR))
			{
				if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType != DictCountryEnum.Jin && UserManager.Instance.CurPlayer.MyCountryInfo.CountryType != DictCountryEnum.Qi)
				{
					BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue", "UII_RightUpPart1"));
					return;
				}
				else
				{
					if (GuoZhanMgr.Inst.m_warData.startTime - ServerTimerTool.ServerUtcNow <= 0)
					{
						if(GuoZhanMgr.Inst.m_warData.endTime < ServerTimerTool.ServerUtcNow)
						{
							BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue", "UII_RightUpPart2"));
							return;
						}
						UIPageManager.Instance.OpenPage("GuoZhan/UIGuoZhanInfoPage", string.Empty);
					}
					else
					{
						BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue", "UII_RightUpPart2"));
						return;
					}

				}
			}
		}

		/// <summary>
		/// Flips the bBtns2 option on the owning page and raises SEvt_UI_ToggleTopTriangleBtn.
		/// m_isMoving blocks further clicks until Move's rotation finishes.
		/// </summary>
		public void OnTriangBtnClick()
		{
			if (m_isMoving)
			{
				return;
			}

			m_isMoving = true;
			bool isOn = m_rightUpPartCtrl.ownerPage.GetBoolOptionValue("bBtns2", false);
			m_rightUpPartCtrl.ownerPage.SetBoolOptionValue("bBtns2", !isOn);
			SEvt_UI_ToggleTopTriangleBtn evt = new SEvt_UI_ToggleTopTriangleBtn();
			SceneEventManager.SendEvent(evt);
		}

		public void OnClickGetBackBtn()
		{
			GetBackManager.Instance().OpenGetBackPage(OpenPageCallBack);
		}

		/// <summary>
		/// Callback for OpenGetBackPage. On errorCode 0 it hands the fetched list to the
		/// GetBackPage component on the opened page.
		/// </summary>
		public void OpenPageCallBack(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
				GetBackManager.GetBackListInfo info = extraObj as GetBackManager.GetBackListInfo;
				UIPage page = UIPageManager.Instance.OpenPage("GetBack/GetBackPage", string.Empty);
				page.GetComponent<GetBackPage>().SetListInfo(info.m_listInfo);
			}
		}

		public void OnClickChengHao()
		{
			UITitleManager.Instance.GetTitleList(false, OpenTitlePage, true);
		}

		/// <summary>
		/// Callback for GetTitleList. It updates the player's title data before opening the page,
		/// then initialises the page with the same list. The empty list created first is replaced
		/// by the cast result.
		/// </summary>
		public void OpenTitlePage(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
				List<PB.TitleInfo> infoList = new List<PB.TitleInfo>();
				infoList = extraObj as List<PB.TitleInfo>;
				UserManager.Instance.CurPlayer.UpdateChengHao(infoList);
				UITitlePage page = UIPageManager.Instance.OpenPage("UITitle/UITitlePage", string.Empty) as UITitlePage;
				page.GetComponent<UITitlePage>().Init(infoList);
			}
		}

        public void OnClickResDownload()
        {
            UIPageManager.Instance.OpenPage("ResDownLoad/ResDownLoad", string.Empty);
        }

		public void OnClickMonthSign()
		{
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.sign_in))
			{
				UIActivityMainPage.CreatePage(DictActivityTypeEnum.MONTH_SIGN);
			}
		}

		public void OnTeam()
		{
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.TEAM))
			{
				UIPageManager.Instance.OpenPage("Team/UITeamPage", string.Empty);
			}
		}

		/// <summary>
		/// The position tween moves m_main from m_origPos to m_origPos + (0, 290, 0), and the
		/// rotation tween turns m_triangBtn 180 degrees around z. Play(true) runs from→to and
		/// Play(false) runs back. immediate sets both durations to 0 so the change lands at once.
		/// </summary>
		public void Move(bool isUp, bool immediate = false)
		{
			tPos = m_main.GetComponent<TweenPosition>();
			if (null == tPos)
			{
				tPos = m_main.AddComponent<TweenPosition>();
			}
			tPos.from = Vector3.zero + m_origPos;
			tPos.to = new Vector3(0, 290, 0) + m_origPos;
			tPos.duration = 0.2f;
			if (immediate)
			{
				tPos.duration = 0f;
			}

			tRot = m_triangBtn.GetComponent<TweenRotation>();
			if (null == tRot)
			{
				tRot = m_triangBtn.AddComponent<TweenRotation>();
			}
			tRot.from = Vector3.zero + m_origRot;
			tRot.to = new Vector3(0, 0, 180) + m_origRot;
			tRot.duration = 0.2f;
			if (immediate)
			{
				tRot.duration = 0f;
			}
			// Runs when the rotation ends. It shows m_btns2 only when moving up, shows the
			// get-back button when either get-back flag equals 1, and releases m_isMoving.
			tRot.AddOnFinished(()=> {
				
				m_btns2.SetActive(isUp);

				if (UserManager.Instance.GetBackFlag == 1)
				{
					m_GetBackBtn.SetActive(true);
				}
				else if (UserManager.Instance.RightGetBackFlag == 1)
				{
					m_GetBackBtn.SetActive(true);
				}
				else
				{
					m_GetBackBtn.SetActive(false);
				}

				m_isMoving = false;
			});

			// The inner grid is repositioned at once, before either tween plays.
			m_GridIn.Reposition();
			m_GridIn.repositionNow = true;

			tPos.Play(isUp);
			tRot.Play(isUp);
		}
	}
}
