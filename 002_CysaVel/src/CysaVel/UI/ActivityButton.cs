/*
 * Drives one main-screen activity button. Init fixes its type, icon and red tip and hides it;
 * UpdateButtonShow dispatches to a per-type refresh that sets visibility and countdown text; a
 * click opens the matching page. Refreshes with isRight true share
 * ActivityButtonMgr.Instance.RightActivitys, where each shown right-side activity registers a key.
 * Once four keys exist, an unregistered activity's right-side refresh returns without changing
 * anything. A refresh with isRight false hides the button whenever its key is already registered,
 * so the same activity is not shown on both sides.
 */
using UnityEngine;
using Battle.Engine;

namespace CysaVel.UI
{
    public class ActivityButton : MonoBehaviour
    {
        /// <summary>
        /// The icon, countdown label and red tip are used without null checks, so each must be
        /// assigned before Init or any refresh runs.
        /// </summary>
        public UISprite m_iconSp;
        public UILabel m_timeLb;
        public UIRedTip m_redTip;
        /// <summary>
        /// Set only by Init; until then it holds the enum's default value, and both OnBtnClick and
        /// UpdateButtonShow switch on it.
        /// </summary>
        private ActivityButtonType m_type;

        /// <summary>
        /// Must be called before UpdateButtonShow. It registers the click handler, hides the object
        /// until a refresh shows it, and picks the red tip kind and icon sprite for the type.
        /// </summary>
        public void Init(ActivityButtonType type)
        {
            UIEventListener.Get(gameObject).onClick = OnBtnClick;
            gameObject.SetActive(false);
            m_type = type;
            // Types given a red tip kind pass it to m_redTip.Init; the others call HideTip. A type
            // with no case here keeps whatever sprite and red tip state the object already had.
            switch (type)
            {
                case ActivityButtonType.LimitHero:
                    m_redTip.Init(TipRedShowType.XianshiHero);
                    m_iconSp.spriteName = "zhujiemian_icon_xinshiyingxiong";
                    break;
                case ActivityButtonType.LuckDraw:
                    m_redTip.Init(TipRedShowType.LuckDraw);
                    m_iconSp.spriteName = "zhujiemian_icon_dazhuanpan";
                    break;
                case ActivityButtonType.MysteryShop:
                    m_redTip.HideTip();
                    m_iconSp.spriteName = "zhujiemian_icon_shenmishangdian";
                    break;
                case ActivityButtonType.WorldBoss:
                    m_redTip.Init(TipRedShowType.WorldBoss);
                    m_iconSp.spriteName = "zhujiemian_icon_wboss";
                    break;
                case ActivityButtonType.HuangEn:
                    m_redTip.HideTip();
                    m_iconSp.spriteName = "zhujiemian_icon_huangen";
                    break;
                case ActivityButtonType.GuoYun:
                    m_redTip.HideTip();
                    m_iconSp.spriteName = "zhujiemian_icon_guoyun";
                    break;
                case ActivityButtonType.QuanMinDrop:
                    m_redTip.HideTip();
                    m_iconSp.spriteName = "zhujiemian_icon_quanmindiaobao";
                    break;
                case ActivityButtonType.FightPowerUp:
                    m_redTip.HideTip();
                    m_iconSp.spriteName = "zhujiemian_icon_songguiwang";
                    break;
                case ActivityButtonType.YiYuanGou:
                    m_redTip.HideTip();
                    m_iconSp.spriteName = "zhujiemian_img_yiyuangou";
                    break;
                case ActivityButtonType.CountryBattle:
                    m_redTip.Init(TipRedShowType.CountryBattle);
                    m_iconSp.spriteName = "zhujiemian_icon_guozhan";
                    break;
                case ActivityButtonType.ZhenBa:
                    m_redTip.HideTip();
                    m_iconSp.spriteName = "zhujiemian_icon_wulinzhengba";
                    break;
                case ActivityButtonType.DragonTreasure:
                    m_redTip.HideTip();
                    m_iconSp.spriteName = "zhujiemian_icon_longquanbaozang";
                    break;
                case ActivityButtonType.KuafuRegion:
                    m_redTip.HideTip();
                    m_iconSp.spriteName = "zhujiemian_icon_wangzhezhizhan";
                    break;
                case ActivityButtonType.KuafuGlobal:
                    m_redTip.HideTip();
                    m_iconSp.spriteName = "zhujiemian_icon_dianfengzhizhan";
                    break;
            }
        }

        /// <summary>
        /// Several cases first ask ModuleManager.IsUnlockAttention about a module and open nothing
        /// when it returns false; the rest open their page straight away.
        /// </summary>
        void OnBtnClick(GameObject obj)
        {
            switch (m_type)
            {
                case ActivityButtonType.LimitHero:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.LOTTERY))
                    {
                        UIActivityMainPage.CreatePage(DictActivityTypeEnum.FAMOUS_HERO);
                    }
                    break;
                case ActivityButtonType.LuckDraw:
                    UIActivityMainPage.CreatePage(DictActivityTypeEnum.WEALTH_BOX);
                    break;
                case ActivityButtonType.MysteryShop:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.SHOP_LEVEL1))
                    {
                        // Opens the shop page with an argument string built by appending the
                        // number 7 to "type=", and passes true as the third argument.
                        UIPageManager.Instance.OpenPage("Shop/UIShopPage", "type=" + 7, true);
                    }
                    break;
                case ActivityButtonType.WorldBoss:
                    PlayMethodCell.OpenWorldBossMethod();
                    break;
                case ActivityButtonType.HuangEn:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.COUNTRY))
                        UICountryBattleMain.OpenCountryMainPage();
                    break;
                case ActivityButtonType.GuoYun:
                    if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.PLAY_METHOD))
                        PlayMethodPage.CreaatPlayMethodPage();
                    break;
                case ActivityButtonType.QuanMinDrop:
                    UIAllPeopleDropPage.OpenAllDropPage();
                    break;
                case ActivityButtonType.FightPowerUp:
                    UIFightPowerUpPage.OpenFightPowerUpPage();
                    break;
                case ActivityButtonType.YiYuanGou:
                    UIActivityMainPage.CreatePage(DictActivityTypeEnum.CROWDFUNDING_ACTIVITY);
                    break;
                case ActivityButtonType.CountryBattle:
                    UII_RightUpPart.OpenGuozhanPageFromOutside();
                    break;
                case ActivityButtonType.ZhenBa:
                    PlayMethodCell.OpenWuLingZhengBaPage();
                    break;
                case ActivityButtonType.DragonTreasure:
                    UIDragonTreasurePage.OpenDragonTreasurePage();
                    break;
                // Both cross-server types fall through to the same page call with NeedUpType.NONE.
                case ActivityButtonType.KuafuRegion:
                case ActivityButtonType.KuafuGlobal:
                    UIKuafuMainPage.OpenKuafuMainPage(NeedUpType.NONE);
                    break;
            }
        }

        /// <summary>
        /// The other refresh methods repeat this shape with their own key: a cap check, a left-side
        /// yield, then show and register or hide and unregister. Each key literal must match
        /// exactly in all four places.
        /// </summary>
        public void RefreshXianshiHeroTime(bool isRight)
        {
            // Right-side cap: with four or more keys registered and this one absent, the method
            // returns and leaves visibility and label as they were. Example: keys MysteryShop,
            // WorldBoss, HuangEn and GuoYun give Count 4, so a right-side LimitHero refresh does
            // nothing and the button stays hidden as Init left it.
            if (isRight && ActivityButtonMgr.Instance.RightActivitys.Count >= 4 && !ActivityButtonMgr.Instance.RightActivitys.ContainsKey("XianshiHero"))
            {
                return;
            }else if (!isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("XianshiHero"))
            {
                // The left copy yields to the right one: while this key is registered it is
                // hidden, and the method returns without reading the activity's state.
                if (gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                }
                return;
            }
            // The open state comes from LimitHeroManager. When it is open, the button and its
            // label are shown with the end-time text, and on the right the key is registered.
            bool isOpen = LimitHeroManager.Instance.IsActiveOpen;
            if (isOpen)
            {
                gameObject.SetActive(true);
                // This method and RefreshDragonTreasure are the only refreshes that activate the
                // label's own object; the others set its text only.
                m_timeLb.gameObject.SetActive(true);
                m_timeLb.text = LimitHeroManager.Instance.EndTimeDecs;
                if (isRight)
                {
                    // Writes through the indexer, so a repeat refresh overwrites the entry instead
                    // of throwing as Add would on a duplicate key.
                    ActivityButtonMgr.Instance.RightActivitys["XianshiHero"] = 1;
                }
            }
            else
            {
                gameObject.SetActive(false);
                // Closing hides the button and, on the right only, unregisters the key, so another
                // activity can take the freed slot under the four-key cap.
                if (isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("XianshiHero"))
                {
                    ActivityButtonMgr.Instance.RightActivitys.Remove("XianshiHero");
                }
            }
        }

        /// <summary>
        /// Same shape as RefreshXianshiHeroTime, under the key "DaZhuanPan".
        /// </summary>
        public void RefreshDazhuanpanTime(bool isRight)
        {
            if (isRight && ActivityButtonMgr.Instance.RightActivitys.Count >= 4 && !ActivityButtonMgr.Instance.RightActivitys.ContainsKey("DaZhuanPan"))
            {
                return;
            }
            else if (!isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("DaZhuanPan"))
            {
                if (gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                }
                return;
            }
            bool isOpen = false;
            // LuckDrawTime returning string.Empty counts as closed; any other string marks the
            // activity open and also becomes the label text.
            string time = ActivityManager.Instance.LuckDrawTime();
            if (time == string.Empty)
            {
                isOpen = false;
            }
            else
            {
                isOpen = true;
            }
            // Being open is not enough: the EQUIP_SHOP module must also be unlocked, otherwise the
            // button is hidden and the key dropped.
            if (isOpen && ModuleManager.Instance.IsUnlock(DictModuleEnum.EQUIP_SHOP))
            {
                gameObject.SetActive(true);
                m_timeLb.text = time;
                if (isRight)
                {
                    ActivityButtonMgr.Instance.RightActivitys["DaZhuanPan"] = 1;
                }
            }
            else
            {
                gameObject.SetActive(false);
                if (isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("DaZhuanPan"))
                {
                    ActivityButtonMgr.Instance.RightActivitys.Remove("DaZhuanPan");
                }
            }
        }

        /// <summary>
        /// Same shape, under the key "YiYuanGou".
        /// </summary>
        public void RefreshYiYuanGouTime(bool isRight)
        {
            if (isRight && ActivityButtonMgr.Instance.RightActivitys.Count >= 4 && !ActivityButtonMgr.Instance.RightActivitys.ContainsKey("YiYuanGou"))
            {
                return;
            }
            else if (!isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("YiYuanGou"))
            {
                if (gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                }
                return;
            }
            // Any nonzero OneRmbBuyEndTime counts as open; the label shows
            // ActivityManager.CrowdFundingTime rather than that end time.
            bool isOpen = UserManager.Instance.OneRmbBuyEndTime != 0;
            if (isOpen)
            {
                gameObject.SetActive(true);
                m_timeLb.text = ActivityManager.Instance.CrowdFundingTime();
                if (isRight)
                {
                    ActivityButtonMgr.Instance.RightActivitys["YiYuanGou"] = 1;
                }
            }
            else
            {
                gameObject.SetActive(false);
                if (isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("YiYuanGou"))
                {
                    ActivityButtonMgr.Instance.RightActivitys.Remove("YiYuanGou");
                }
            }
        }

        /// <summary>
        /// Same shape, under the key "FightPowerUp"; both the open state and the label text come
        /// from FpuActivityManager.
        /// </summary>
        public void RefreshFightPowerUpTime(bool isRight)
        {
            if (isRight && ActivityButtonMgr.Instance.RightActivitys.Count >= 4 && !ActivityButtonMgr.Instance.RightActivitys.ContainsKey("FightPowerUp"))
            {
                return;
            }
            else if (!isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("FightPowerUp"))
            {
                if (gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                }
                return;
            }
            bool isOpen = FpuActivityManager.Instance.IsOpen;
            if (isOpen)
            {
                string timeStr = FpuActivityManager.Instance.TimeStr;
                gameObject.SetActive(true);
                m_timeLb.text = timeStr;
                if (isRight)
                {
                    ActivityButtonMgr.Instance.RightActivitys["FightPowerUp"] = 1;
                }
            }
            else
            {
                gameObject.SetActive(false);
                if (isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("FightPowerUp"))
                {
                    ActivityButtonMgr.Instance.RightActivitys.Remove("FightPowerUp");
                }
            }
        }

        /// <summary>
        /// Same shape, under the key "HuangEn", with the time window read from the country skill
        /// info.
        /// </summary>
        public void RefreshHuangEnTime(bool isRight)
        {
            if (isRight && ActivityButtonMgr.Instance.RightActivitys.Count >= 4 && !ActivityButtonMgr.Instance.RightActivitys.ContainsKey("HuangEn"))
            {
                return;
            }
            else if (!isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("HuangEn"))
            {
                if (gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                }
                return;
            }
            long serverTime = ServerTimerTool.ServerUtcNow;
            // CurCountryInfo and MyCountrySkill are dereferenced without null checks, so country
            // info must be loaded before this refresh runs.
            long endtime = CountryManager.Instance.CurCountryInfo.MyCountrySkill.HuangEnEndTime;
            long startTime = CountryManager.Instance.CurCountryInfo.MyCountrySkill.HuangEnBeginTime;
            // The bounds are strict and startTime must be positive, so a zero begin time keeps the
            // button hidden. Example: start 1000 and end 5000 show it at server time 3000, but not
            // at 1000 or 5000.
            if ((serverTime < endtime) && (serverTime > startTime) && (startTime > 0))
            {
                m_timeLb.text = CountryManager.Instance.CurCountryInfo.MyCountrySkill.HuangEnEndTimeDec;
                gameObject.SetActive(true);
                if (isRight)
                {
                    ActivityButtonMgr.Instance.RightActivitys["HuangEn"] = 1;
                }
            }
            else
            {
                gameObject.SetActive(false);
                if (isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("HuangEn"))
                {
                    ActivityButtonMgr.Instance.RightActivitys.Remove("HuangEn");
                }
            }
        }

        /// <summary>
        /// Mirrors RefreshHuangEnTime using the TunLiang begin and end times, but registers under
        /// the key "GuoYun", the same key its cap and yield checks use.
        /// </summary>
        public void RefreshTunLiangTime(bool isRight)
        {
            if (isRight && ActivityButtonMgr.Instance.RightActivitys.Count >= 4 && !ActivityButtonMgr.Instance.RightActivitys.ContainsKey("GuoYun"))
            {
                return;
            }
            else if (!isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("GuoYun"))
            {
                if (gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                }
                return;
            }
            long serverTime = ServerTimerTool.ServerUtcNow;
            long endtime = CountryManager.Instance.CurCountryInfo.MyCountrySkill.TunLiangEndTime;
            long startTime = CountryManager.Instance.CurCountryInfo.MyCountrySkill.TunLiangBeginTime;
            if ((serverTime < endtime) && (serverTime > startTime) && (startTime > 0))
            {
                m_timeLb.text = CountryManager.Instance.CurCountryInfo.MyCountrySkill.TunLiangEndTimeDec;
                gameObject.SetActive(true);
                if (isRight)
                {
                    ActivityButtonMgr.Instance.RightActivitys["GuoYun"] = 1;
                }
            }
            else
            {
                gameObject.SetActive(false);
                if (isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("GuoYun"))
                {
                    ActivityButtonMgr.Instance.RightActivitys.Remove("GuoYun");
                }
            }
        }

        /// <summary>
        /// Same cap and yield steps, under the key "GuoZhan".
        /// </summary>
        public void RefreshGuoZhanTime(bool isRight)
        {
            if (isRight && ActivityButtonMgr.Instance.RightActivitys.Count >= 4 && !ActivityButtonMgr.Instance.RightActivitys.ContainsKey("GuoZhan"))
            {
                return;
            }
            else if (!isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("GuoZhan"))
            {
                if (gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                }
                return;
            }
            // Hidden and unregistered whenever IsTempAuditHide is true or no war data is loaded;
            // the null check also guards the m_warData reads below.
            if(PlatformSDK.Instance.IsTempAuditHide() || GuoZhanMgr.Inst.m_warData == null)
            {
                if (isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("GuoZhan"))
                {
                    ActivityButtonMgr.Instance.RightActivitys.Remove("GuoZhan");
                }
                gameObject.SetActive(false);
                return;
            }
            // Remaining time to the end, in ServerUtcNow units. A negative value hides and
            // unregisters the button; zero still passes and is shown.
            long endTime = GuoZhanMgr.Inst.m_warData.endTime - ServerTimerTool.ServerUtcNow;
            if (endTime < 0)
            {
                if (isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("GuoZhan"))
                {
                    ActivityButtonMgr.Instance.RightActivitys.Remove("GuoZhan");
                }
                gameObject.SetActive(false);
                return;
            }
            long startTime = GuoZhanMgr.Inst.m_warData.startTime - ServerTimerTool.ServerUtcNow;
            // A positive value means the war has not started, so the label counts down to the
            // start; otherwise it counts down to the end with a prefix prepended. Example: start
            // in 600 and end in 4200 show TimeToStr(600), while start 50 ago and end in 3550 show
            // the prefixed TimeToStr(3550).
            if (startTime > 0)
            {
                m_timeLb.text = CommonUtil.TimeToStr(startTime);
            }
            else
            {
                m_timeLb.text = "[D33131]" + CommonUtil.TimeToStr(endTime);
            }
            gameObject.SetActive(true);
            if (isRight)
            {
                ActivityButtonMgr.Instance.RightActivitys["GuoZhan"] = 1;
            }
        }

        /// <summary>
        /// Same shape, under the key "MysteryShop"; the open state and label text come from
        /// ShopManager.
        /// </summary>
        public void RefreshMysteryShopState(bool isRight)
        {
            if (isRight && ActivityButtonMgr.Instance.RightActivitys.Count >= 4 && !ActivityButtonMgr.Instance.RightActivitys.ContainsKey("MysteryShop"))
            {
                return;
            }
            else if (!isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("MysteryShop"))
            {
                if (gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                }
                return;
            }
            if (ShopManager.Instance.IsMysteryShopOpen)
            {
                gameObject.SetActive(true);
                m_timeLb.text = ShopManager.Instance.MysteryShopEndTimeDesc;
                if (isRight)
                {
                    ActivityButtonMgr.Instance.RightActivitys["MysteryShop"] = 1;
                }
            }
            else
            {
                gameObject.SetActive(false);
                if (isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("MysteryShop"))
                {
                    ActivityButtonMgr.Instance.RightActivitys.Remove("MysteryShop");
                }
            }
        }

        /// <summary>
        /// Same cap and yield steps, under the key "WorldBoss".
        /// </summary>
        public void RefreshWorldBossStage(bool isRight)
        {
            if (isRight && ActivityButtonMgr.Instance.RightActivitys.Count >= 4 && !ActivityButtonMgr.Instance.RightActivitys.ContainsKey("WorldBoss"))
            {
                return;
            }
            else if (!isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("WorldBoss"))
            {
                if (gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                }
                return;
            }
            gameObject.SetActive(false);//马甲包屏蔽世界boss
            // Because the button is hidden first, any later path that does not show it again
            // leaves it hidden. When IsTempAuditHide is true the method returns here, before the
            // key removal below runs.
            if (PlatformSDK.Instance.IsTempAuditHide()) return; 
            // The key is dropped up front and added back only if the boss is shown below, so a
            // right-side button that stops qualifying for any reason frees its slot.
            if (isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("WorldBoss"))
            {
                ActivityButtonMgr.Instance.RightActivitys.Remove("WorldBoss");
            }
            // Requires a country type other than Liang and ZhongLi plus the World_BOSS unlock.
            // CurPlayer and MyCountryInfo are read without null checks. If this fails, the button
            // stays hidden with the key already removed.
            if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType != DictCountryEnum.Liang
                && UserManager.Instance.CurPlayer.MyCountryInfo.CountryType != DictCountryEnum.ZhongLi && ModuleManager.Instance.IsUnlock(DictModuleEnum.World_BOSS) )
            {
                // Shown while the boss is not killed and the stage is neither 0 nor 4; the label
                // shows WorldBossManager.DonwTimeDecs.
                if (!WorldBossManager.Instance.IsKilled && WorldBossManager.Instance.WorldBossStage != 0 && WorldBossManager.Instance.WorldBossStage != 4)
                {
                    if (isRight)
                    {
                        ActivityButtonMgr.Instance.RightActivitys["WorldBoss"] = 1;
                    }
                    gameObject.SetActive(true);
                    m_timeLb.text = WorldBossManager.Instance.DonwTimeDecs;
                    // In stage 1 this opens a popup with the localized worldboss/activeprepare
                    // text. Since it runs on every refresh, the popup opens again each time
                    // IsNeedOpenNoticePage returns true.
                    if (WorldBossManager.Instance.WorldBossStage == 1 && WorldBossManager.Instance.IsNeedOpenNoticePage())
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("worldboss", "activeprepare"));
                    }
                }
                else
                {
                    if (isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("WorldBoss"))
                    {
                        ActivityButtonMgr.Instance.RightActivitys.Remove("WorldBoss");
                    }
                }

            }
        }

        /// <summary>
        /// Serves the QuanMinDrop type but registers under the key "OnHook". It is open only when
        /// OnHookActivityOpen equals exactly 1, and it clears the label text instead of showing a
        /// time.
        /// </summary>
        private void RefreshOnHookShow(bool isRight)
        {
            if (isRight && ActivityButtonMgr.Instance.RightActivitys.Count >= 4 && !ActivityButtonMgr.Instance.RightActivitys.ContainsKey("OnHook"))
            {
                return;
            }
            else if (!isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("OnHook"))
            {
                if (gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                }
                return;
            }
            bool isOpen = UserManager.Instance.OnHookActivityOpen == 1;
            if (isOpen)
            {
                gameObject.SetActive(true);
                m_timeLb.text = string.Empty;
                if (isRight)
                {
                    ActivityButtonMgr.Instance.RightActivitys["OnHook"] = 1;
                }
            }
            else
            {
                gameObject.SetActive(false);
                if (isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("OnHook"))
                {
                    ActivityButtonMgr.Instance.RightActivitys.Remove("OnHook");
                }
            }
        }

        private void RefreshZhenStage(bool isRight)
        {
            // The WuLinZhengBa on/off switch is checked before the cap, so when it is off the
            // button is hidden on either side and the registry is left untouched.
            if (!ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.WuLinZhengBa))
            {
                gameObject.SetActive(false);
                return;
            };
            if (isRight && ActivityButtonMgr.Instance.RightActivitys.Count >= 4 && !ActivityButtonMgr.Instance.RightActivitys.ContainsKey("ZhenBa"))
            {
                return;
            }
            else if (!isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("ZhenBa"))
            {
                if (gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                }
                return;
            }
            // Shown with ChampionTimeDecs while ChampionIsBegin holds and WULIN_ZHENBA is
            // unlocked; otherwise hidden and, on the right, unregistered under "ZhenBa".
            if (ChampionsManager.Instance.ChampionIsBegin && ModuleManager.Instance.IsUnlock(DictModuleEnum.WULIN_ZHENBA))
            {
                gameObject.SetActive(true);
                m_timeLb.text = ChampionsManager.Instance.ChampionTimeDecs;
                if (isRight)
                {
                    ActivityButtonMgr.Instance.RightActivitys["ZhenBa"] = 1;
                }
            }
            else
            {
                gameObject.SetActive(false);
                if (isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("ZhenBa"))
                {
                    ActivityButtonMgr.Instance.RightActivitys.Remove("ZhenBa");
                }
            }
        }

        private void RefreshDragonTreasure(bool isRight)
        {
            // Uses the same switch-first order as RefreshZhenStage, with DictOnoffEnum.Treasure
            // and the key "DragonTreasure".
            if (!ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.Treasure))
            {
                gameObject.SetActive(false);
                return;
            };
            if (isRight && ActivityButtonMgr.Instance.RightActivitys.Count >= 4 && !ActivityButtonMgr.Instance.RightActivitys.ContainsKey("DragonTreasure"))
            {
                return;
            }
            else if (!isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("DragonTreasure"))
            {
                if (gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                }
                return;
            }
            if (ModuleManager.Instance.IsUnlock(DictModuleEnum.DRAGON_TREASURE))
            {
                long serverTime = ServerTimerTool.ServerUtcNow;
                int time = 0;
                // Three strict windows are tried in order: signing (SignStartTime to SignEndTime),
                // war (WarStartTime to WarEndTime), and the gap from SignEndTime to WarStartTime.
                // Each one shows the button and counts down to that window's end.
                if (serverTime < DragonTreasureManager.Instance.SignEndTime && serverTime > DragonTreasureManager.Instance.SignStartTime)
                {
                    gameObject.SetActive(true);
                    // The difference is divided by 1000 and truncated to int before formatting.
                    // Example: SignEndTime 95500 ahead of serverTime gives time 95.
                    time = (int)((DragonTreasureManager.Instance.SignEndTime - serverTime) / 1000);
                }
                else if (serverTime < DragonTreasureManager.Instance.WarEndTime && serverTime > DragonTreasureManager.Instance.WarStartTime)
                {
                    gameObject.SetActive(true);
                    time = (int)((DragonTreasureManager.Instance.WarEndTime - serverTime) / 1000);
                }
                else if (serverTime < DragonTreasureManager.Instance.WarStartTime && serverTime > DragonTreasureManager.Instance.SignEndTime)
                {
                    gameObject.SetActive(true);
                    time = (int)((DragonTreasureManager.Instance.WarStartTime - serverTime) / 1000);
                }
                else
                {
                    gameObject.SetActive(false);
                }
                // Only a positive time shows the label. A difference under 1000 truncates to 0 and
                // clears the text, as does matching no window.
                if (time > 0)
                {
                    m_timeLb.gameObject.SetActive(true);
                    m_timeLb.text = UICommon.DivisionTimeDescFormat(time, ":");
                }
                else
                {
                    m_timeLb.text = string.Empty;
                }
                // With the module unlocked, a right-side refresh registers the key whether or not
                // a window matched, and no path in this method removes it.
                if (isRight)
                {
                    ActivityButtonMgr.Instance.RightActivitys["DragonTreasure"] = 1;
                }
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        private void RefreshKuafuRegion(bool isRight)
        {
            // Uses the switch-first order with KuafuOnOff and the key "KuafuRegion".
            if (!ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.KuafuOnOff))
            {
                gameObject.SetActive(false);
                return;
            };
            if (isRight && ActivityButtonMgr.Instance.RightActivitys.Count >= 4 && !ActivityButtonMgr.Instance.RightActivitys.ContainsKey("KuafuRegion"))
            {
                return;
            }
            else if (!isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("KuafuRegion"))
            {
                if (gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                }
                return;
            }
            if (ModuleManager.Instance.IsUnlock(DictModuleEnum.KUAFU_REGION))
            {
                long serverTime = ServerTimerTool.ServerUtcNow;
                // Visible only strictly between RegionStartTime and RegionEndTime. No label text
                // is set, and no path in this method removes the key.
                if (serverTime < KuaFuManager.Instance.RegionEndTime && serverTime > KuaFuManager.Instance.RegionStartTime)
                {
                    gameObject.SetActive(true);
                    if (isRight)
                    {
                        ActivityButtonMgr.Instance.RightActivitys["KuafuRegion"] = 1;
                    }
                }
                else
                {
                    gameObject.SetActive(false);
                }
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        private void RefreshKuafuGlobal(bool isRight)
        {
            // Mirrors RefreshKuafuRegion, using KUAFU_GLOBAL, the Global start and end times, and
            // the key "KuafuGlobal".
            if (!ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.KuafuOnOff))
            {
                gameObject.SetActive(false);
                return;
            };
            if (isRight && ActivityButtonMgr.Instance.RightActivitys.Count >= 4 && !ActivityButtonMgr.Instance.RightActivitys.ContainsKey("KuafuGlobal"))
            {
                return;
            }
            else if (!isRight && ActivityButtonMgr.Instance.RightActivitys.ContainsKey("KuafuGlobal"))
            {
                if (gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                }
                return;
            }
            if (ModuleManager.Instance.IsUnlock(DictModuleEnum.KUAFU_GLOBAL))
            {
                long serverTime = ServerTimerTool.ServerUtcNow;
                if (serverTime < KuaFuManager.Instance.GlobalEndTime && serverTime > KuaFuManager.Instance.GlobalStartTime)
                {
                    gameObject.SetActive(true);
                    if (isRight)
                    {
                        ActivityButtonMgr.Instance.RightActivitys["KuafuGlobal"] = 1;
                    }
                }
                else
                {
                    gameObject.SetActive(false);
                }
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The public refresh entry point, which dispatches on the type set in Init. For a
        /// left-side copy to see which keys are registered, the right-side buttons must be
        /// refreshed first. Types with no case do nothing.
        /// </summary>
        public void UpdateButtonShow(bool isRight)
        {
            switch (m_type)
            {
                case ActivityButtonType.LimitHero:
                    RefreshXianshiHeroTime(isRight);
                    break;
                case ActivityButtonType.LuckDraw:
                    RefreshDazhuanpanTime(isRight);
                    break;
                case ActivityButtonType.MysteryShop:
                    RefreshMysteryShopState(isRight);
                    break;
                case ActivityButtonType.WorldBoss:
                    RefreshWorldBossStage(isRight);
                    break;
                case ActivityButtonType.HuangEn:
                    RefreshHuangEnTime(isRight);
                    break;
                case ActivityButtonType.GuoYun:
                    RefreshTunLiangTime(isRight);
                    break;
                case ActivityButtonType.QuanMinDrop:
                    RefreshOnHookShow(isRight);
                    break;
                case ActivityButtonType.FightPowerUp:
                    RefreshFightPowerUpTime(isRight);
                    break;
                case ActivityButtonType.YiYuanGou:
                    RefreshYiYuanGouTime(isRight);
                    break;
                case ActivityButtonType.CountryBattle:
                    RefreshGuoZhanTime(isRight);
                    break;
                case ActivityButtonType.ZhenBa:
                    RefreshZhenStage(isRight);
                    break;
                case ActivityButtonType.DragonTreasure:
                    RefreshDragonTreasure(isRight);
                    break;
                case ActivityButtonType.KuafuRegion:
                    RefreshKuafuRegion(isRight);
                    break;
                case ActivityButtonType.KuafuGlobal:
                    RefreshKuafuGlobal(isRight);
                    break;
                default:
                    break;
            }
        }
    }
}
