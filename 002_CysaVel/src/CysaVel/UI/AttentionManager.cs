/*
 * Static helpers that tell the player a requirement is not met and offer a way to meet it. Most
 * paths build a two-button titled tip from localized common-table strings through BoxManager. Only
 * when the confirm result (done) is true do they jump onward: to the gold-finger box, the payment
 * page, a PlayMethodCell entry, the shop, the power purchase box or the lottery. GuildMoney and
 * TiantiCoin only show a pop-up message. IsEnoughAttention combines a balance check with these
 * prompts.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class AttentionManager
    {
        public static void AttentionNotEnough(EconomyEnum economy)
        {
            // The prompt is chosen by currency; a currency with no case here shows nothing at all.
            switch (economy)
            {
                case EconomyEnum.Gold:
                    {
                        string sure = LanguageManager.Instance.GetText("common", "Go");
                        string cancel = LanguageManager.Instance.GetText("common", "cancel");
                        string title = LanguageManager.Instance.GetText("common", "noGold");
                        // UICommon supplies the currency's display name, which fills the
                        // placeholder in the localized template. The confirm button reads Go in
                        // this case, and OK in the other two-button currency cases.
                        string tip = string.Format(LanguageManager.Instance.GetText("common", "noGlodGoGet"), UICommon.GetEconomyName(economy));

                        BoxManager.intance.CreateTextTipWithTitle(sure, cancel, title, tip, done =>
                        {
                            // A false done means the player declined, and nothing further happens.
                            if (done)
                            {
                                UseGoldFingerBox.OpenUseGoldFingerBox();
                            }
                        }, false);
                    }
                    break;
                case EconomyEnum.Ruby:
                    {
                        string sure = LanguageManager.Instance.GetText("common", "OK");
                        string cancel = LanguageManager.Instance.GetText("common", "cancel");
                        // Same pattern as Gold, but the title is the generic notice text and
                        // confirming leads to the payment page.
                        string tip = string.Format(LanguageManager.Instance.GetText("common", "noRubyToPay"), UICommon.GetEconomyName(economy));
                        string title = LanguageManager.Instance.GetText("common", "notice");
                        BoxManager.intance.CreateTextTipWithTitle(sure, cancel, title, tip, done =>
                        {
                            if (done)
                            {
                                UIPaymentPage.CreatePage();
                            }
                        }, false);
                    }
                    break;
                case EconomyEnum.PVPPoint:
                    {
                        string sure = LanguageManager.Instance.GetText("common", "OK");
                        string cancel = LanguageManager.Instance.GetText("common", "cancel");
                        // Confirming opens a play entry through PlayMethodCell instead of a shop.
                        string tip = string.Format(LanguageManager.Instance.GetText("common", "noPVPPointToGet"), UICommon.GetEconomyName(economy));
                        string title = LanguageManager.Instance.GetText("common", "notice");
                        BoxManager.intance.CreateTextTipWithTitle(sure, cancel, title, tip, done =>
                        {
                            if (done)
                            {
                                PlayMethodCell.OpenArenaPlayerMethod();
                            }
                        }, false);
                    }
                    break;
                case EconomyEnum.BreakThroughMoney:
                    {
                        string sure = LanguageManager.Instance.GetText("common", "OK");
                        string cancel = LanguageManager.Instance.GetText("common", "cancel");
                        string tip = string.Format(LanguageManager.Instance.GetText("common", "noBreakThroughMoneyToGet"), UICommon.GetEconomyName(economy));
                        string title = LanguageManager.Instance.GetText("common", "notice");
                        BoxManager.intance.CreateTextTipWithTitle(sure, cancel, title, tip, done =>
                        {
                            if (done)
                            {
                                PlayMethodCell.OpenSiDiFaDongMethod();
                            }
                        }, false);
                    }
                    break;
                case EconomyEnum.EquipShopFragment:
                    {
                        string sure = LanguageManager.Instance.GetText("common", "OK");
                        string cancel = LanguageManager.Instance.GetText("common", "cancel");
                        // The template key differs from the other cases, but the currency name
                        // from UICommon still fills its placeholder.
                        string tip = string.Format(LanguageManager.Instance.GetText("common", "noLingYuSuiPianToGet"), UICommon.GetEconomyName(economy));
                        string title = LanguageManager.Instance.GetText("common", "notice");
                        BoxManager.intance.CreateTextTipWithTitle(sure, cancel, title, tip, done =>
                        {
                            if (done)
                            {
                                // The as casts leave a variable null when GetPage returns nothing
                                // or a page of another type.
                                UIShopPage shopPage = UIPageManager.Instance.GetPage("Shop/UIShopPage") as UIShopPage;
                                EquipFragmentShopPage equipShopPage = UIPageManager.Instance.GetPage("Shop/EquipShop/EquipFragmentShopPage") as EquipFragmentShopPage;
                                BuyShopItemBox buyShopItemBox = UIPageManager.Instance.GetPage("Shop/BuyShopItemBox") as BuyShopItemBox;
                                // Confirming acts only if the shop page is known to UIPageManager.
                                // If it is not, the prompt closes and nothing opens.
                                if (shopPage != null)
                                {
                                    // Closing the equipment-fragment shop and the buy box first
                                    // leaves the main shop as the page the player returns to.
                                    if (equipShopPage != null)
                                    {
                                        UIPageManager.Instance.ClosePage(equipShopPage);
                                    }

                                    if (buyShopItemBox != null)
                                    {
                                        UIPageManager.Instance.ClosePage(buyShopItemBox);
                                    }

                                    // Reopening only when the shop is closed prevents a second
                                    // OpenPage call on an already open shop. type=0 is passed as
                                    // the page's argument string.
                                    if (!shopPage.IsOpen())
                                    {
                                        UIPageManager.Instance.OpenPage("Shop/UIShopPage", "type=0");
                                    }
                                }
                            }
                        }, false);
                    }
                    break;

                case EconomyEnum.GuildMoney:
                    // Shortfalls in guild money and TiantiCoin only show a pop-up message, with no
                    // button leading elsewhere.
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "notEnoughGuildMoney"));
                    break;
                case EconomyEnum.TiantiCoin:
                        {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("common", "notEnoughtiantibi"));
                        }
                    break;
            }
        }

        /// <summary>
        /// Returns true when the player's balance of the currency is at least needValue. Otherwise
        /// it shows the matching prompt and returns false. Example: needValue 100 with a Gold
        /// balance of 80 shows the Gold prompt and returns false, while needValue 80 returns true.
        /// Callers can branch on the result without showing a prompt themselves.
        /// </summary>
        public static bool IsEnoughAttention(EconomyEnum economy,int needValue)
        {
             
            if (needValue > UserManager.Instance.GetCurPlayerEconomy(economy))
            {
                AttentionNotEnough(economy);
                return false;
            }
            return true;
        }

        public static void AttentionPowerNotEnough()
        {
            string sure = LanguageManager.Instance.GetText("common", "OK");
            string cancel = LanguageManager.Instance.GetText("common", "cancel");
            // The template is passed to string.Format without arguments, so no placeholder is
            // filled.
            string tip = string.Format(LanguageManager.Instance.GetText("common", "noTiliToGet"));
            string title = LanguageManager.Instance.GetText("common", "notice");
            BoxManager.intance.CreateTextTipWithTitle(sure, cancel, title, tip, done =>
            {
                if (done)
                {
                    // Confirming opens the power purchase box by its page path.
                    UIPageManager.Instance.OpenPage("Shop/BuyPowerBox");
                }
            }, false);
        }

        public static void AttentionNotThisHero(int heroId)
        {
            string sure = LanguageManager.Instance.GetText("common", "Go");
            string cancel = LanguageManager.Instance.GetText("common", "cancel");
            string title = LanguageManager.Instance.GetText("common", "notice");
            string tip = LanguageManager.Instance.GetText("common", "NotHaveThisHero");
            // Confirming requests lottery data through UILotteryPage with argument 0.
            BoxManager.intance.CreateTextTipWithTitle(sure, cancel, title, tip, done =>
            {
                if (done)
                {
                    UILotteryPage.SendSerGetData(0);
                }
            }, false);
        }

        public static void AttentionVipLvIsNotEnough()
        {
            string sure = LanguageManager.Instance.GetText("common", "Go");
            string cancel = LanguageManager.Instance.GetText("common", "cancel");
            string title = LanguageManager.Instance.GetText("common", "notice");
            string tip = LanguageManager.Instance.GetText("common", "vipLvNotEnoughAttention");
            // A VIP level shortfall leads to the payment page, the same as the Ruby case.
            BoxManager.intance.CreateTextTipWithTitle(sure, cancel, title, tip, done =>
            {
                if (done)
                {
                    UIPaymentPage.CreatePage();
                }
            }, false);
        }
    }
}
