/*
 * An equipment shop page that fetches its item list from the server and builds the entries over
 * several frames. DoOpen sets the static text, sends the shop request and shows the fragment
 * balance. The reply clears the grid and, on success, starts a coroutine that instantiates
 * m_onceLoadNum entries per frame, repositioning the grid after each batch. The coroutine handle
 * m_cot is shared: it is stopped when loading finishes, when a new load starts, and when the page
 * closes.
 */
using System;
using System.Collections;
using UnityEngine;

namespace CysaVel.UI
{
    public class EquipFragmentShopPage : UIPage
    {
        public UILabel m_downTitleLab;

        public UILabel m_numLab;

        public UILabel m_stateLab;

        public GameObject m_shopItemPref;

        public UIGrid m_shopItemGrid;

        public UIScrollView m_shopItemScl;

        /// <summary>
        /// Index of the next item to build; reset to 0 before each load and advanced once per
        /// created entry.
        /// </summary>
        private int m_curIndex;

        private Coroutine m_cot;

        /// <summary>
        /// Number of entries created per frame.
        /// </summary>
        private int m_onceLoadNum = 8;

        public EquipFragmentShopPage()
        {
        }

        protected override void DoOpen()
        {
            base.DoOpen();
            this.SetEquipShopInfo();
            this.RequestEquipShopInfo();
            this.RefreshEconomyInfo();
        }

        private void SetEquipShopInfo()
        {
            this.m_downTitleLab.text = LanguageManager.Instance.GetText("equipShop", "lihunshi");
            this.m_stateLab.text = LanguageManager.Instance.GetText("equipShop", "shuoming");
        }

        private void RequestEquipShopInfo()
        {
            ShopManager.Instance.GetShopInfo(DictShopTypeEnum.EquipShop, new LogicDelegate(this.GetEquipShopItemCallBack), null);
        }

        private void GetEquipShopItemCallBack(int errorCode, object extraObj, object customObj)
        {
            // The grid is emptied even on a failed reply, so no stale entries remain.
            UITools.CleanParentChlid(this.m_shopItemGrid.gameObject);
            if (errorCode == 0)
            {
                ShopData shopData = new ShopData();
                shopData = (extraObj as ShopData);
                this.SetShopItemGrid(shopData.shopItemDataList);
            }
        }

        private void SetShopItemGrid(System.Collections.Generic.List<ShopItemData> shopItemDataList)
        {
            UITools.CleanParentChlid(this.m_shopItemGrid.gameObject);
            this.m_shopItemGrid.sorting = UIGrid.Sorting.Custom;
            // Entry names are their list indices, so this sort compares them as numbers; "10"
            // sorts after "9", where plain string order would put it before "2".
            this.m_shopItemGrid.onCustomSort = delegate (Transform t1, Transform t2)
            {
                int index1 = int.Parse(t1.name);
                int index2 = int.Parse(t2.name);
                int result;
                if (index1 > index2)
                {
                    result = 1;
                }
                else if (index1 < index2)
                {
                    result = -1;
                }
                else
                {
                    result = 0;
                }
                return result;
            };
            this.m_curIndex = 0;
            // Any earlier loader is stopped first, so two coroutines never fill the same grid.
            this.ClearRunCoroutine();
            this.m_cot = RunCoroutine.Run(this.RcSetEquipFragmentGrid(shopItemDataList));
        }

        private IEnumerator RcSetEquipFragmentGrid(System.Collections.Generic.List<ShopItemData> shopItemDataList)
        {
            for (;;)
            {
                int tempIndex = this.m_curIndex;
                // Batches end at the list end. With 19 items and batch size 8, the batches are
                // 0–7, 8–15 and 16–18, after which m_curIndex is 19 and the handle is cleared. An
                // empty list creates nothing and clears the handle on the first pass.
                int endIndex = (tempIndex + this.m_onceLoadNum <= shopItemDataList.Count) ? (tempIndex + this.m_onceLoadNum) : shopItemDataList.Count;
                for (int upIndex = endIndex, i = tempIndex; i < upIndex; i++)
                {
                    this.m_curIndex++;
                    this.CreateShopItemObj(i.ToString(), shopItemDataList[i]);
                }
                this.m_shopItemGrid.Reposition();
                this.m_shopItemScl.ResetPosition();
                if (shopItemDataList.Count <= this.m_curIndex)
                {
                    // The loop has no other exit; stopping the stored coroutine is what ends it.
                    this.ClearRunCoroutine();
                }
                // Waits for the end of the frame, so one batch is built per frame.
                yield return new WaitForEndOfFrame();
            }
        }

        private void ClearRunCoroutine()
        {
            if (this.m_cot != null)
            {
                RunCoroutine.Stop(this.m_cot);
                this.m_cot = null;
            }
        }

        private void CreateShopItemObj(string parameter, ShopItemData shopItem)
        {
            GameObject itemObj = UnityEngine.Object.Instantiate<GameObject>(this.m_shopItemPref);
            itemObj.transform.parent = this.m_shopItemGrid.transform;
            itemObj.SetActive(true);
            itemObj.transform.localScale = Vector3.one;
            itemObj.transform.localPosition = Vector3.zero;
            itemObj.transform.localEulerAngles = Vector3.zero;
            // The index name is what the custom grid sort parses.
            itemObj.name = parameter;
            // The prefab must carry a FragmerShopItemPref component, which receives the item data.
            FragmerShopItemPref fragmerShopItemPref = itemObj.GetComponent<FragmerShopItemPref>();
            fragmerShopItemPref.Init(shopItem);
        }

        public void RefreshEconomyInfo()
        {
            long curPlayerEconomy = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.EquipShopFragment);
            this.m_numLab.text = curPlayerEconomy.ToString();
        }

        public override void DoClose()
        {
            base.DoClose();
            // Stops any loading still in progress, so no entries are created after close.
            this.ClearRunCoroutine();
        }
    }
}
