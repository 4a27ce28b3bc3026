/*
 * Drives the equipment-box draw tab of the shop. Init fills the fixed labels, shows the closed box
 * and calls RefreshInfo, which updates the fragment balance and asks ShopManager for draw data. A
 * successful data reply sets the costs and the guaranteed-count label, and requests the
 * possible-reward list when none is cached; Update then redraws the single-draw cost every frame
 * from that data. A draw click passes a balance check, then a coroutine plays the opened box for a
 * few seconds before sending the draw request. Results go to EquipShopResultPage, whose Close
 * shows this tab's draw buttons again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Battle;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class EquipShopPage : MonoBehaviour
    {
        //title
        public UILabel m_possibleStateLab;
        public UILabel m_oneBtnLab;
        public UILabel m_oneStateLab;
        public UILabel m_GetCountLab;
        public UILabel m_soulFragmentLab;
        public UILabel m_soulFragmentNumLab;
        public UILabel m_tenBtnLab;
        public UILabel m_tenStateLab;
        public UILabel m_freeOnceLotteryLab;
        public EquipShopMoneyInfo m_onceLotteryMoneyObj;
        public EquipShopMoneyInfo m_tenLotteryMoneyObj;

        public GameObject m_openBoxEffectObj;
        public GameObject m_closeBoxEffectObj;
        public GameObject m_onceLotteryObj;
        public GameObject m_tenLotteryObj;

        public UIGrid m_possibleItemGuid;
        public UIScrollView m_possibleSel;
        /// <summary>
        /// Seconds the opened-box effect plays before the draw request is sent.
        /// </summary>
        private float m_boxEffectTime = 3f;
        /// <summary>
        /// Blocks more draw clicks from the box effect until the result page opens or the draw fails.
        /// </summary>
        private bool m_isClickBtn;

        /// <summary>
        /// Set by the last draw click; read by RequestEquipLottery and handed to the result page so
        /// it can repeat the same kind of draw.
        /// </summary>
        private EquipLotteryType m_lotteryType;
        /// <summary>
        /// Written by both reply callbacks, so it holds whichever reply arrived last; it stays null
        /// until the first successful reply, and the draw handlers and Update read it.
        /// </summary>
        private EquipLotteryData equipShopData;

        /// <summary>
        /// Copied from m_leftMustCount on each successful info reply and shown by RefreshCoutLab.
        /// </summary>
        private int Count;

        /// <summary>
        /// Resets the click guard and shows the buttons before filling the localized labels; the
        /// one-state label gets its raw template here and is replaced with the formatted free-hour
        /// text once the info reply arrives.
        /// </summary>
        public void Init()
        {
            m_isClickBtn = false;
            SetLotteryBtnObjShow(true);
            m_possibleStateLab.text = LanguageManager.Instance.GetText("equipShop", "kenengkaichu");
            m_oneBtnLab.text = LanguageManager.Instance.GetText("equipShop", "kaiqiyici");
            m_oneStateLab.text = LanguageManager.Instance.GetText("equipShop", "meirishoukai");
            m_soulFragmentLab.text = LanguageManager.Instance.GetText("common", "lingyusuipian");
            m_tenBtnLab.text = LanguageManager.Instance.GetText("equipShop", "kaiqishici");
            m_tenStateLab.text = LanguageManager.Instance.GetText("equipShop", "bidezhuangbi");

            SwitchBoxEffectState(false);
            RefreshInfo();
        }

        public void SetLotteryBtnObjShow(bool isShow)
        {
            m_onceLotteryObj.SetActive(isShow);
            m_tenLotteryObj.SetActive(isShow);
        }

        /// <summary>
        /// Keeps exactly one of the two box effects active: true shows the opened box, false the
        /// closed one.
        /// </summary>
        private void SwitchBoxEffectState(bool isOpen)
        {
            if (isOpen)
            {
                m_openBoxEffectObj.SetActive(true);
                m_closeBoxEffectObj.SetActive(false);
            }
            else
            {
                m_openBoxEffectObj.SetActive(false);
                m_closeBoxEffectObj.SetActive(true);
            }
        }

        /// <summary>
        /// A count of 1 shows the single getNow text; any other count, zero included, is placed
        /// between the title and content texts, so 5 gives title text + "5" + content text.
        /// </summary>
        private void RefreshCoutLab()
        {
            if (Count == 1)
            {
                m_GetCountLab.text = LanguageManager.Instance.GetText("equipShop", "getNow");
            }
            else
            {
                m_GetCountLab.text = LanguageManager.Instance.GetText("equipShop", "title") + Count + LanguageManager.Instance.GetText("equipShop", "content");
            }
        }

        //协议请求可能出现的道具
        private void RequestPossibleLotteryItemInfo()
        {
            // Asks only when no cached data exists or either cached reward list is empty, so
            // repeated refreshes reuse what ShopManager already holds.
            if (ShopManager.Instance.equipLotteryData == null || ShopManager.Instance.equipLotteryData.m_outerPossibleRewardList.Count < 1 ||
                ShopManager.Instance.equipLotteryData.m_innerPossibleRewardList.Count < 1)
            {
                ShopManager.Instance.RequestPossibleLotteryItem(RequestPossibleLotteryItemCallBack);
            }
        }

        private void RequestPossibleLotteryItemCallBack(int errorCode, object extraObj, object customObj)
        {
            // A failed reply is ignored and the previous list stays on screen.
            if (errorCode == 0)
            {
                equipShopData = new EquipLotteryData();
                equipShopData = extraObj as EquipLotteryData;
                SetPossibleLotteryList(equipShopData);
            }
        }

        private void RequestEquipLotteryInfo()
        {
            ShopManager.Instance.RequestEquipLottery(RequestEquipShopCallBack);
        }

        private void RequestEquipShopCallBack(int errorCode, object extraObj, object customObj)
        {
            //返回一个状态码，0：成功...
            //具体查看CODE枚举
            if(errorCode == 0)
            {
                // Sent before the new data is stored; if its reply comes back later, its callback
                // replaces equipShopData.
                RequestPossibleLotteryItemInfo();

                equipShopData = new EquipLotteryData();
                equipShopData = extraObj as EquipLotteryData;
                Count = equipShopData.m_leftMustCount;
                SetEquipLotteryInfo(equipShopData);
                RefreshCoutLab();

                // The parent shop page is marked done only after a successful reply; a failed
                // request leaves the flag untouched.
                UIShopPage uiShopPage = UIPageManager.Instance.GetPage("Shop/UIShopPage") as UIShopPage;
                if (uiShopPage != null)
                {
                    uiShopPage.PageIsDone = true;
                }
            }
        }

        //onceMoney
        private void SetOnceLotteryInfo()
        {
            // Both cost displays start hidden and the switch turns the matching one back on; the
            // default branch shows the gold cost like GLOD.
            m_onceLotteryMoneyObj.gameObject.SetActive(false);
            m_freeOnceLotteryLab.enabled = false;
            OnceLotteryType onceLotteryType = equipShopData.GetOnceLotteryType();
            switch (onceLotteryType)
            {
                case OnceLotteryType.FREE:
                    m_freeOnceLotteryLab.enabled = true;
                    m_freeOnceLotteryLab.text = LanguageManager.Instance.GetText("equipShop", "free");
                    break;
                case OnceLotteryType.GLOD:
                    m_onceLotteryMoneyObj.gameObject.SetActive(true);
                    m_onceLotteryMoneyObj.SetMoneyInfo(EquipShopMoneyInfo.Type.GOLD, equipShopData.m_noceNeedNum.ToString());
                    break;
                case OnceLotteryType.EQUIP_FRAGMENT:
                    m_onceLotteryMoneyObj.gameObject.SetActive(true);
                    m_onceLotteryMoneyObj.SetMoneyInfo(EquipShopMoneyInfo.Type.EQUIP_FRAGMENT, "1");
                    break;
                default:
                    m_onceLotteryMoneyObj.gameObject.SetActive(true);
                    m_onceLotteryMoneyObj.SetMoneyInfo(EquipShopMoneyInfo.Type.GOLD, equipShopData.m_noceNeedNum.ToString());
                    break;
            }
        }

        //setOnceFreeTime
        void Update()
        {
            // Runs every frame once data exists, so the single-draw display follows whatever
            // GetOnceLotteryType returns as it changes.
            if (equipShopData != null)
            {
                SetOnceLotteryInfo();
            }
        }

        private void SetPossibleLotteryList(EquipLotteryData equipShopData)
        {
            // Removes icons from any earlier fill so the grid holds only the current list.
            UITools.CleanParentChlid(m_possibleItemGuid.gameObject);
            // Only the outer reward list is shown; the inner list is checked for emptiness but not
            // displayed here.
            foreach (Reward reward in equipShopData.m_outerPossibleRewardList)
            {
                Item item = new Item(reward.ClassId, reward.ObjId);
                ItemIcon itemIcon = IconFact.CreateItemIcon(item);
                UITools.SetDepth(itemIcon.gameObject, 20);
                // The icon is attached under this page and then reparented to the grid, with scale
                // 0.6 and zeroed local position and rotation so the grid alone decides placement.
                UITools.AddChild(itemIcon.gameObject, this.gameObject);

                itemIcon.transform.parent = m_possibleItemGuid.transform;
                itemIcon.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                itemIcon.transform.localPosition = Vector3.zero;
                itemIcon.transform.localEulerAngles = Vector3.zero;
                // Lets a drag that starts on an icon scroll the list.
                itemIcon.gameObject.AddComponent<UIDragScrollView>();
                itemIcon.SetShowGoodsTip();
            }

            // Reposition lays out the new children and ResetPosition moves the scroll view back to
            // its start; both follow every refill.
            m_possibleItemGuid.Reposition();
            m_possibleSel.ResetPosition();
        }

        private void SetEquipLotteryInfo(EquipLotteryData equipShopData)
        {
            // Both costs are shown with the GOLD type here; for the single draw, the next Update
            // replaces this with the type GetOnceLotteryType gives.
            m_onceLotteryMoneyObj.SetMoneyInfo(EquipShopMoneyInfo.Type.GOLD, equipShopData.m_noceNeedNum.ToString());
            m_tenLotteryMoneyObj.SetMoneyInfo(EquipShopMoneyInfo.Type.GOLD, equipShopData.m_tenNeedNum.ToString());
            m_oneStateLab.text = string.Format(LanguageManager.Instance.GetText("equipShop", "meirishoukai"), equipShopData.GetFreeHour());
        }

        public void RefreshEconomyInfo()
        {
            // The fragment balance comes from the player economy, while the shop page's money
            // widget shows the count of goods 7001 inside color markup closed by [-].
            m_soulFragmentNumLab.text = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.EquipShopFragment).ToString();

            UIShopPage uiShopPage = UIPageManager.Instance.GetPage<UIShopPage>();
            uiShopPage.m_equipShopMoneyObj.SetMoneyInfo(EquipShopMoneyInfo.Type.EQUIP_FRAGMENT, "[d0bea1]" + GoodsManager.Instance.GetGoodsNum(7001) + "[-]");
        }

        /// <summary>
        /// The balance updates at once; the draw data updates only when the server answers.
        /// </summary>
        public void RefreshInfo()
        {
            RefreshEconomyInfo();
            RequestEquipLotteryInfo();
        }

        public void OnSeeResultBtn()
        {
            UIPageManager.Instance.OpenPage("Shop/EquipShop/EquipShopCanResultPage");
        }

        public void OnExchangeBtn()
        {
            UIPageManager.Instance.OpenPage("Shop/EquipShop/EquipFragmentShopPage");
        }

        /// <summary>
        /// Ignored while a draw is under way; otherwise records the type so the result page can
        /// repeat it.
        /// </summary>
        public void OnOnceLotteryClickBtn()
        {
            if (m_isClickBtn)
            {
                return;
            }
            m_lotteryType = EquipLotteryType.ONCE;
            RequestEquipLottery();
        }

        private void RequestEquipLottery()
        {
            // Any other lottery type does nothing.
            switch (m_lotteryType)
            {
                case EquipLotteryType.ONCE:
                    RequestEquipShopOnceLottery();
                    break;
                case EquipLotteryType.TEN:
                    RequestEquipTenLottery();
                    break;
            }
        }

        //光效延时
        private IEnumerator RequestEquipLotteryBoxEffect(EquipLotteryType lotteryType, CSShopChouKaOneTime.ShopChouKaType shopChouKaType)
        {
            // Set before the wait so clicks during the 3-second box effect are ignored; reset when
            // the result page opens or the draw request fails.
            m_isClickBtn = true;
            SwitchBoxEffectState(true);
            // Nothing is sent until this wait ends, and the box closes as soon as the request is
            // sent rather than when the reply comes.
            yield return new WaitForSeconds(m_boxEffectTime);
            switch (lotteryType)
            {
                case EquipLotteryType.ONCE:
                    ShopManager.Instance.RequestEquipOnceLottery(shopChouKaType, RequestEquipShopOnceLotteryCallBack);
                    break;
                case EquipLotteryType.TEN:
                    ShopManager.Instance.RequestEquipTenLottery(RequestEquipShopTenLotteryCallBack);
                    break;
            }
            SwitchBoxEffectState(false);
        }

        private void RequestEquipShopOnceLottery()
        {
            // Needs equipShopData from a successful info reply. Free and fragment draws start
            // without a balance check; GLOD compares the stored cost with the Ruby balance, and a
            // shortage shows a notice and returns before the coroutine, so the click guard stays
            // clear. A type with no case sends nothing.
            OnceLotteryType onceLotteryType = equipShopData.GetOnceLotteryType();
            switch (onceLotteryType)
            {
                case OnceLotteryType.FREE:
                    StartCoroutine(RequestEquipLotteryBoxEffect(EquipLotteryType.ONCE, CSShopChouKaOneTime.ShopChouKaType.FREE));
                    break;
                case OnceLotteryType.GLOD:
                    if (equipShopData.m_noceNeedNum > UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby))
                    {
                        AttentionManager.AttentionNotEnough(EconomyEnum.Ruby);
                        return;
                    }
                    StartCoroutine(RequestEquipLotteryBoxEffect(EquipLotteryType.ONCE, CSShopChouKaOneTime.ShopChouKaType.RUBY));
                    break;
                case OnceLotteryType.EQUIP_FRAGMENT:
                    StartCoroutine(RequestEquipLotteryBoxEffect(EquipLotteryType.ONCE, CSShopChouKaOneTime.ShopChouKaType.EQUIPFRAGMENT));
                    break;
            }
        }

        private void RequestEquipShopOnceLotteryCallBack(int errorCode, object extraObj, object customObj)
        {
            // Runs before the error check, so draw data and balances reload whether or not the
            // draw succeeded.
            RefreshInfo();
            // On failure m_isClickBtn is cleared so the draw buttons work again.
            if (errorCode == 0)
            {
                // A single draw returns one SingleObject, wrapped in a one-item list because the
                // result page takes a list.
                SingleObject singleObject = new SingleObject();
                singleObject = extraObj as SingleObject;
                List<SingleObject> singleObjectList = new List<SingleObject>();
                singleObjectList.Add(singleObject);
                OpenShopResultPage(singleObjectList);
            }
            else
            {
                m_isClickBtn = false;
            }
        }

        public void OnTenLotteryClickBtn()
        {
            if (m_isClickBtn)
            {
                return;
            }
            m_lotteryType = EquipLotteryType.TEN;
            RequestEquipLottery();
        }

        private void RequestEquipTenLottery()
        {
            // Same Ruby check as a paid single draw, against m_tenNeedNum; on a shortage no effect
            // plays and no request is sent.
            if (equipShopData.m_tenNeedNum > UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby))
            {
                AttentionManager.AttentionNotEnough(EconomyEnum.Ruby);
                return;
            }
            StartCoroutine(RequestEquipLotteryBoxEffect(EquipLotteryType.TEN, CSShopChouKaOneTime.ShopChouKaType.RUBY));
        }

        private void RequestEquipShopTenLotteryCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // Unlike the single-draw callback, data reloads only on success.
                RefreshInfo();
                List<SingleObject> singleObjectList = new List<SingleObject>();
                // The ten-draw reply carries the list itself.
                singleObjectList = extraObj as List<SingleObject>;
                OpenShopResultPage(singleObjectList);
            }
            else
            {
                m_isClickBtn = false;
            }
        }

        //打开结果弹窗
        private void OpenShopResultPage(List<SingleObject> singleObjectList)
        {
            // Clears the guard and hides this tab's draw buttons while the result page is up.
            m_isClickBtn = false;
            SetLotteryBtnObjShow(false);
            UIPageManager.Instance.OpenPage("Shop/EquipShop/EquipShopResultPage");
            // Relies on OpenPage having made the result page current; the draw type and data are
            // passed so its redraw button can repeat the same draw.
            EquipShopResultPage equipShopResultPage = UIPageManager.Instance.CurPage as EquipShopResultPage;
            equipShopResultPage.Init(m_lotteryType, equipShopData, singleObjectList);
        }
    }
}
