/*
 * Shows one currency or stamina value in the top bar. Init picks the label text, icon and click
 * handler for its TopType and registers a refresh callback with UserManager, and OnDestroy uses
 * the stored type to unregister the matching callback. The Refresh methods rebuild the label text
 * when UserManager calls them. The click handlers open shop, payment or guild pages, some only
 * after a manager callback reports error code 0.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class TopBarCell : MonoBehaviour
    {
        public UILabel m_ValueLb;
        public UISprite m_Sprite;
        public UIButton m_Btn;
        
        /// <summary>
        /// Remembered so OnDestroy can unregister the same callback that Init registered.
        /// </summary>
        private TopBar.TopType m_type;

        public void Init(TopBar.TopType type)
        {
            m_type = type;
            switch (m_type)
            {
                case TopBar.TopType.MONEY:
                    // Label text uses NGUI colour tags: [d0bea1] tints the value and [-] restores
                    // the previous colour.
                    m_ValueLb.text = "[d0bea1]" + UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold) + "[-]";
                    m_Sprite.spriteName = "pu_img_tongqian";
                    m_Sprite.MakePixelPerfect();
                    // EventDelegate binds by method name, so the string must match the handler's
                    // name exactly.
                    EventDelegate moneyBtnEvent = new EventDelegate(this.gameObject.GetComponent<TopBarCell>(),"OnclickAddMoney");
                    m_Btn.onClick.Add(moneyBtnEvent);
                    UserManager.Instance.RegisterEconomyUpdate(RefreshMoney);
                    break;
                case TopBar.TopType.RUBY:
                    m_ValueLb.text = "[d0bea1]" + UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby) + "[-]";
                    m_Sprite.spriteName = "pu_img_yuanbao"; 
                    m_Sprite.MakePixelPerfect();
                    EventDelegate rubyBtnEvent = new EventDelegate(this.gameObject.GetComponent<TopBarCell>(),"OnClickAddRuby");
                    m_Btn.onClick.Add(rubyBtnEvent);
                    UserManager.Instance.RegisterEconomyUpdate(RefreshRuby);
                    break;
                case TopBar.TopType.Power:
                    // Stamina shows as current/max, e.g. 35/120, with the current value in green
                    // and the max in white.
                    m_ValueLb.text = "[3fc03f]" + UserManager.Instance.CurPlayer.CurPower + "[-]/[ffffff]" +UserManager.Instance.CurPlayer.CurMaxPower+"[-]";
                    m_Sprite.spriteName = "pu_img_tili";
                    m_Sprite.MakePixelPerfect();
                    EventDelegate addPowerBtnEvent = new EventDelegate(this.gameObject.GetComponent<TopBarCell>(),"OnClickAddPower");
                    m_Btn.onClick.Add(addPowerBtnEvent);
                    UserManager.Instance.RegisterPowerUpdate(RefreshPower);
                    break;

                case TopBar.TopType.UnionCoin:
                    m_ValueLb.text = "[d0bea1]" + UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.GuildMoney) + "[-]";
                    m_Sprite.spriteName = "banghui_img_xinzeng_32";
                    // This icon is sized explicitly to 45 by 45 instead of through
                    // MakePixelPerfect.
                    m_Sprite.width = 45;
                    m_Sprite.height = 45;
                    EventDelegate addGuildMoneyBtnEvent = new EventDelegate(this.gameObject.GetComponent<TopBarCell>(),"OnClickAddGuildMoney");
                    m_Btn.onClick.Add(addGuildMoneyBtnEvent);
                    // OnDestroy removes this callback from the same economy-update list, so keep the
                    // two calls in step.
                    UserManager.Instance.RegisterEconomyUpdate(RefreshGuilidMoney);
                    break;
                // Other types, such as heroOrder, get no text, icon, handler or registration.
                default:
                    break;
            }
        }

        public void RefreshMoney() 
        {
             m_ValueLb.text = "[d0bea1]" + UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold) + "[-]";
                         
        }

        public void RefreshRuby() 
        {
            m_ValueLb.text = "[d0bea1]" + UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby) + "[-]";
        }

        public void RefreshPower()
        {
             m_ValueLb.text = "[3fc03f]" + UserManager.Instance.CurPlayer.CurPower + "[-]/[ffffff]" + UserManager.Instance.CurPlayer.CurMaxPower + "[-]";
        }

        public void RefreshGuilidMoney()
        {
            m_ValueLb.text = "[3fc03f]" + UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.GuildMoney) + "[-]";
        }

        /// <summary>
        /// Calls ShopManager.CurUseGoldFingerTimes and opens the gold-finger box only when the
        /// callback's error code is 0; any other code does nothing.
        /// </summary>
        public void OnclickAddMoney()
        {
            ShopManager.Instance.CurUseGoldFingerTimes((errorCode, extraObj, customObj)=>
                {
                    if (errorCode == 0)
                    {
                        UIPageManager.Instance.OpenPage("Shop/UseGoldFingerBox", string.Empty, true);
                    }
                }, null);
        }

        public void OnClickAddRuby()
        {
            UIPaymentPage.CreatePage();
        }

        /// <summary>
        /// Same pattern for stamina: the buy-power box opens only on error code 0.
        /// </summary>
        public void OnClickAddPower()
        {
            PlayerPowerManager.Instance.CurBuyPowerTimes((errorCode, extraObj, customObj)=>
                {
                    if(errorCode == 0)
                    {
                        UIPageManager.Instance.OpenPage("Shop/BuyPowerBox", string.Empty, true);

                    }
                }, null);             
        }

        public void OnClickAddGuildMoney()
        {
            UnionManager.Instance.OpenCangJingGe(ShowCangJingGe, null);
        }

        /// <summary>
        /// Callback for OpenCangJingGe. On error code 0 it casts extraObj to CangJingGeInfoList and
        /// passes it to the newly opened page's Init.
        /// </summary>
        public void ShowCangJingGe(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                UnionManager.CangJingGeInfoList retInfo = extraObj as UnionManager.CangJingGeInfoList;

                UIUnionCangJingGePage page = UIPageManager.Instance.OpenPage("Union/UICangJingGePage", string.Empty, true) as UIUnionCangJingGePage;
                page.Init(retInfo);
            }
        }

        /// <summary>
        /// Mirrors Init's switch: each case removes the same delegate it added, so the manager
        /// stops calling into a destroyed cell.
        /// </summary>
        void OnDestroy()
        {
            switch (m_type)
            {
                case TopBar.TopType.MONEY:
                    UserManager.Instance.UnRegisterEconomyUpdate(RefreshMoney);
                    break;
                case TopBar.TopType.RUBY:
                    UserManager.Instance.UnRegisterEconomyUpdate(RefreshRuby);
                    break;
                case TopBar.TopType.Power:
                    UserManager.Instance.UnRegisterPowerUpdate(RefreshPower);
                    break;
                case TopBar.TopType.UnionCoin:
                    UserManager.Instance.UnRegisterEconomyUpdate(RefreshGuilidMoney);
                    break;
                default:
                    break;
            }
        }
    }
}
