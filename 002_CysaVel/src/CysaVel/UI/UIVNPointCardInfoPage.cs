/*
 * Lists third-party payment channels and, for the chosen channel, a page of its price options with
 * a pay button. Each `UIPaymentVNChannelCell` maps its channel's `ThridPayType` of 1, 2 or 3 to a
 * logo sprite and opens `UIVNPointCardInfoPage` with its channel info when clicked. The page sorts
 * the channel's price entries by number, clones a hidden template row for each, and later maps the
 * same type value to a card code passed to `PaymentManager.PayByPointCard`.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.UI;

namespace CysaVel.UI
{
    public class UIPaymentVNChannelCell : MonoBehaviour
    {
        public UISprite m_channelIcon;

        private ThirdPayChannelInfo m_item;

        public void Init(ThirdPayChannelInfo item)
        {
            m_item = item;
            InitIcon();
        }

        /// <summary>
        /// Types other than 1, 2 or 3 keep the sprite set in the prefab. `MakePixelPerfect` then
        /// sizes the sprite to its image.
        /// </summary>
        void InitIcon()
        {
            switch (m_item.ThridPayType)
            {
                case 1:
                    {
                        m_channelIcon.spriteName = "qudao_logo1";
                        break;
                    }
                case 2:
                    {
                        m_channelIcon.spriteName = "qudao_logo2";
                        break;
                    }
                case 3:
                    {
                        m_channelIcon.spriteName = "qudao_logo3";
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            m_channelIcon.MakePixelPerfect();
        }

        public void OnClickBg()
        {
            UIVNPointCardInfoPage.OpenPage(m_item);
        }
    }

    public class UIVNPointCardInfoPage : UIPage
    {
        public UILabel m_payBtnLb;
        public UIScrollView m_scrollView;
        public UIGrid m_grid;
        public GameObject m_templateObj;

        private  int m_thridPayType;

        /// <summary>
        /// Stores the channel type for `OnClickPayBtn`, then builds one label row per price entry.
        /// </summary>
        public void Init(ThirdPayChannelInfo info)
        {
            m_thridPayType = info.ThridPayType;

            List<RalvilorPayPriceInfo> priceList = info.ThridPayInfo;
            // `List.Sort` reorders `info.ThridPayInfo` in place, ascending by `LeftInfo.Number`
            // parsed as an integer. `int.Parse` throws on text that is not an integer.
            priceList.Sort(delegate(RalvilorPayPriceInfo a, RalvilorPayPriceInfo b)
            {
                return int.Parse(a.LeftInfo.Number) - int.Parse(b.LeftInfo.Number);
            });
            for(int i = 0; i < priceList.Count; i++)
            {
                GameObject priceObj = GameObject.Instantiate(m_templateObj) as GameObject;
                if (null == priceObj)
                {
                    // A failed clone or a template without a label stops the loop, so later prices
                    // get no row.
                    break;
                }
                UILabel priceLb = priceObj.GetComponentInChildren<UILabel>();
                if (null == priceLb)
                {
                    break;
                }
                priceLb.text = priceList[i].ExchangeInfo();

                // The template is kept inactive, so each clone is activated before it joins the
                // grid.
                priceObj.SetActive(true);
                
                UITools.AddChild(priceObj, m_grid.gameObject);
            }
            // Enables the grid before `Reposition` so the new rows are laid out.
            m_grid.enabled = true;
            m_grid.Reposition();
            m_payBtnLb.text = LanguageManager.Instance.GetText("payment", "charge");
        }
        
        void Start()
        {
        }

        public void OnClickPayBtn()
        {
            LogFact.Inst().LogMsg("越南版本第三方支付开始" + m_thridPayType.ToString());
            // Uses the same 1 to 3 type values as the channel cell's logos, and each type selects
            // one card code.
            switch (m_thridPayType)
            {
                case 1:
                    {
                        PaymentManager.Instance.PayByPointCard("PAY_BLUE_CARD_VIETTEL");
                        break;
                    }
                case 2:
                    {
                        PaymentManager.Instance.PayByPointCard("PAY_BLUE_CARD_VINAFONE");
                        break;
                    }
                case 3:
                    {
                        PaymentManager.Instance.PayByPointCard("PAY_BLUE_CARD_MOBIFONE");
                        break;
                    }
                default:
                    {
                        LogFact.Inst().LogMsg("不知道的第三方支付方式");
                        break;
                    }
            }
        }

        /// <summary>
        /// Returns the opened page even when it has no `UIVNPointCardInfoPage` component, in which
        /// case `Init` is skipped.
        /// </summary>
        public static UIPage OpenPage(ThirdPayChannelInfo info)
        {
            UIPage page = UIPageManager.Instance.OpenPage("Payment/UIVNPointCardInfoPage", string.Empty, true);
            if (null != page)
            {
                UIVNPointCardInfoPage infoPage = page.GetComponent<UIVNPointCardInfoPage>();
                if (null != infoPage)
                {
                    infoPage.Init(info);
                }
            }
            return page;
        }
    }
}
