/*
 * Shows a purchase page that offers a set of reward options for one payment, lets the player pick
 * one, and starts the payment for that pick. `UIGrowPayPage.Init` builds one `UIGrowPayCell` per
 * reward and registers each cell's tab with `m_tab`, so a tab change updates
 * `m_curSelectedPayReward`. It then fills the price labels from the `PaymentItem` that matches
 * `m_curInfo.paymentId`. It hides the content and reveals it 0.3 seconds later. `OnClickCharge`
 * sends the payment id and the selected reward id to `PushPayManager`. The static helpers find the
 * open page by the object name "UIGrowPayPage" so other code can close it or toggle its lock
 * overlay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CysaVel.UI;

namespace CysaVel.UI
{
    public class UIGrowPayCell : MonoBehaviour
    {
        public UILabel m_value;
        public UIWidget m_goodsWg;
        public UILabel m_nowValue;
        public UITabCell m_tabCell;
        public GameObject m_rubyIcon;

        private PushPayReward m_item;

        /// <summary>
        /// `tabCellIndex` is the cell's position in the reward list, so `m_tab` reports that same
        /// index to `OnTabValueChange`. The ruby icon is hidden only when the current language type
        /// is `_HG`.
        /// </summary>
        public void Init(PushPayReward item, int tabCellIndex)
        {
            m_tabCell.index = tabCellIndex;
            m_item = item;
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
            {
                m_rubyIcon.SetActive(false);
            }
            InitText();
            InitGoods();
        }

        /// <summary>
        /// When `m_item` is null, nothing is written. The second label always shows the local
        /// `vip`, which is 0 here. The price is wrapped in an NGUI colour tag.
        /// </summary>
        void InitText()
        {
            if (m_item != null)
            {
                int vip = 0;
                m_value.text = LanguageManager.Instance.GetText("payment", "value") + "[ffd03f]" + m_item.price.ToString() + "[-]";
                m_nowValue.text = LanguageManager.Instance.GetText("payment", "nowValue") + "[ffd03f]" + vip.ToString() + "[-]";
            }

            
        }

        /// <summary>
        /// Creates the reward icon, parents it under `m_goodsWg` with depth set from that widget,
        /// enables its goods tip and sizes it to 80 by 80.
        /// </summary>
        void InitGoods()
        {
            ItemIcon icon = IconFact.CreateRewardItemIcon(m_item.reward, false,null);

            UITools.AddChildAutoDepth(icon.gameObject, m_goodsWg);
            icon.SetShowGoodsTip();
            icon.SetSize(80, 80);
        }
    }

    public class UIGrowPayPage : UIAttentionPage
    {
        public UISprite m_bg;
        public UILabel m_getWay;
        public UILabel m_chargeBtn;
        public UILabel m_getNum;
        public UILabel m_giveNum;
        public UIGrid m_payItemGrid;
        public GameObject m_doubleInfo;
        public UIWidget m_effect;
        public UITab m_tab;
        public GameObject m_lock;
        public GameObject m_content;

        private PushPayInfo m_curInfo;
        private List<PushPayReward> m_pushPayList;
        private PushPayReward m_curSelectedPayReward;

        /// <summary>
        /// The order of calls matters. `InitPayList` sets the default selection. `ShowEffect` hides
        /// the effect and content. The coroutine, started by its method name, shows them again
        /// after the delay.
        /// </summary>
        public void Init(PushPayInfo infos)
        {
            m_curInfo = infos;
            InitPayList(infos);
            UpdateText();
            ShowEffect();
            StartCoroutine("ShowUIContent");
        }

        public void InitPayList(PushPayInfo infos)
        {
            // With an empty list nothing is selected, so m_curSelectedPayReward stays null and
            // OnClickCharge does nothing.
            if (infos.rewardList.Count <= 0)
            {
                return;
            }

            // The first reward is selected by default, matching tab index 0 passed to `m_tab.Init`
            // below.
            m_curSelectedPayReward = infos.rewardList[0];
            m_pushPayList = infos.rewardList;
            for (int i = 0; i < infos.rewardList.Count; i++)
            {
                GameObject cell = UITools.CreatObj("UI/Pages/Payment/UIGrowPayCell");
                if (cell != null)
                {
                    UIGrowPayCell comp = cell.GetComponent<UIGrowPayCell>();
                    if (comp != null)
                    {
                        comp.Init(infos.rewardList[i], i);
                    }
                    m_tab.m_tabs.Add(comp.m_tabCell);
                    UITools.AddChild(cell, m_payItemGrid.gameObject);
                    // Gives each cell the background sprite's depth so it draws in the page's
                    // layer.
                    UITools.SetDepth(cell, m_bg.depth);
                }
            }
            m_payItemGrid.Reposition();
            SetGridPosition();

            if (m_payItemGrid.transform.childCount > 0)
            {
                // Only initialises the tab group when at least one cell was added to the grid.
                m_tab.Init(0, new UITab.TabChange(OnTabValueChange));
            }
        }

        public void UpdateText()
        {
            // Looks up price and ruby amounts by `paymentId`. If no item is found, every label
            // keeps its prefab text.
            PaymentItem paymentItem = PaymentManager.Instance.CurPaymenInfo.GetItem(m_curInfo.paymentId);
            if (paymentItem != null)
            {
                m_getNum.text = LanguageManager.Instance.GetText("dropItem", "huode") + paymentItem.ChargeRuby.ToString();
                m_doubleInfo.SetActive(paymentItem.FreeRuby > 0);
                m_giveNum.text = paymentItem.FreeRuby.ToString();
                string disCountMoneyStr = paymentItem.MoneyStr;
                // Shows the discounted price string instead of the normal one when the item is
                // flagged for discount display.
                if (paymentItem.IsShowDisCount)
                {
                    disCountMoneyStr = paymentItem.DisCountMoneyStr;
                }
                m_chargeBtn.text = LanguageManager.Instance.GetText("payment", "charge") + disCountMoneyStr;
                m_getWay.text = LanguageManager.Instance.GetText("payment", "getChargeGiftByMail");
            }
        }

        /// <summary>
        /// Centres the row of cells over the background. The row spans (`childCount` - 1) grid
        /// steps plus one 218-wide cell, and the grid is moved left by half that width, plus half a
        /// cell. Example: with 3 cells and a grid step of 220, `gridSize` = 2*220+218 = 658, and
        /// `posX` = -329 + 109 = -220, using integer division.
        /// </summary>
        void SetGridPosition()
        {
            int cellWidth = 218;
            int bgWidth = m_bg.width;
            int gridSize = (int)((m_payItemGrid.transform.childCount - 1) * m_payItemGrid.cellWidth + cellWidth);

            float posX = -gridSize / 2 + cellWidth / 2;
            m_payItemGrid.transform.localPosition = new Vector3(posX, m_payItemGrid.transform.localPosition.y, m_payItemGrid.transform.localPosition.z);
        }

        public void UpdateCurPayItem(PushPayReward item)
        {
            m_curSelectedPayReward = item;
        }

        /// <summary>
        /// Indexes outside `m_pushPayList` keep the current selection. The method always returns
        /// true.
        /// </summary>
        public bool OnTabValueChange(int index)
        {
            if (index < m_pushPayList.Count && index >= 0)
            {
                UpdateCurPayItem(m_pushPayList[index]);
            }
            return true;
        }

        private void ShowEffect()
        {
            //这是防止第一帧直接刷新导致的坐标计算错误
            GameObject effect = UITools.CreatEffect("ui_chengzhangzhuli");
            if (effect)
            {
                UITools.AddChildSafeAutoDepth(effect, m_effect);
            }
            m_effect.gameObject.SetActive(false);
            m_content.SetActive(false);
        }

        /// <summary>
        /// Started by name from `Init`, so renaming this method would stop the content from ever
        /// appearing.
        /// </summary>
        private IEnumerator ShowUIContent()
        {
            yield return new WaitForSeconds(0.3f);
            m_effect.gameObject.SetActive(true);
            m_content.SetActive(true);
        }

        /// <summary>
        /// With nothing selected, no payment is sent.
        /// </summary>
        public void OnClickCharge()
        {
            if (m_curSelectedPayReward == null)
            {
                return;
            }
            PushPayManager.Instance.Pay(m_curInfo.paymentId,
                   m_curSelectedPayReward.id);
            //过滤平台SDK支付
            if (PlatformSDK.Instance.IsDefaultPlatform)
            {
                Close();
            }
            else
            {
                // On other platforms the page stays open behind the lock overlay until
                // `ShowPushPage(true)` removes it.
                LockPage(true);
            }
        }
        
        /// <summary>
        /// The page is opened through `UIAttentionPageManager` before `info` is checked. With null
        /// `info` it returns null and `Init` is never called.
        /// </summary>
        public static UIGrowPayPage OpenGrowPayPage(PushPayInfo info)
        {
            GameObject menu = UITools.CreatObj("UI/Pages/Payment/UIGrowPayPage");
            if (menu != null)
            {
                // The static lookups in `ClosePushPayPage` and `ShowPushPage` use this same name.
                menu.name = "UIGrowPayPage";
                UIGrowPayPage comp = menu.GetComponent<UIGrowPayPage>();
                if (comp != null)
                {
                    UIAttentionPageManager.Instance.OpenPage(comp, true);
                    if (info == null)
                    {
                        return null;
                    }
                    comp.Init(info);
                    return comp;
                }
            }
            return null;
        }

        /// <summary>
        /// Notifies `PushPayManager` of the cancelled payment with the page's current info before
        /// closing.
        /// </summary>
        public void OnClosePage()
        {
            PushPayManager.Instance.CancelPay(m_curInfo);
            Close();
        }

        public void LockPage(bool islock)
        {
            if (islock)
            {
                m_lock.gameObject.SetActive(true);
            }
            else
            {
                m_lock.gameObject.SetActive(false);
            }
        }

        public static void ClosePushPayPage()
        {
            UIAttentionPage childPage = UIAttentionPageManager.Instance.GetAttentionPage("UIGrowPayPage");
            if (childPage != null)
            {
                childPage.Close();
            }
        }

        /// <summary>
        /// `isshow` true removes the lock overlay, and false shows it.
        /// </summary>
        public static void ShowPushPage(bool isshow)
        {
            UIAttentionPage childPage = UIAttentionPageManager.Instance.GetAttentionPage("UIGrowPayPage");
            if (childPage != null)
            {
                UIGrowPayPage growPayPage = childPage as UIGrowPayPage;
                growPayPage.LockPage(!isshow);
            }
        }
    }
}
