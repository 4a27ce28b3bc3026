/*
 * A page listing the possible equipment-lottery rewards, split across two tabs by goods type.
 * DoOpen switches both toggles off and then selects the soul tab. Each tab click sets m_itemType,
 * returns early if its toggle is already on, flips both toggles and rebuilds the list.
 * ShowItemList filters ShopManager's reward list by type, sorts it by quality, and hands it to a
 * coroutine that creates m_onceLoadNum entries per frame. The coroutine handle is stopped on
 * completion, on the next rebuild and on close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class EquipShopCanResultPage : UIPage
    {
        public EquipBtnOnOff m_propBtn;

        public EquipBtnOnOff m_soulBtn;

        public GameObject m_shopItemPref;

        public UIGrid m_itemGrid;

        public UIScrollView m_shopItemScl;

        /// <summary>
        /// Chooses which filter ShowItemList applies; starts on SOUL.
        /// </summary>
        private ItemType m_itemType = ItemType.SOUL;

        private int m_curIndex;

        private Coroutine m_cot;

        /// <summary>
        /// Number of reward entries created per frame.
        /// </summary>
        private int m_onceLoadNum = 6;

        public EquipShopCanResultPage()
        {
        }

        protected override void DoOpen()
        {
            base.DoOpen();
            // Both toggles go off first, so the isOn guard in OnClickSoulBtn cannot skip the
            // rebuild when the page is reopened.
            this.m_propBtn.SwithBtnState(false);
            this.m_soulBtn.SwithBtnState(false);
            this.OnClickSoulBtn();
        }

        public void OnClickPropBtn()
        {
            // The type is set before the guard, so a repeated click still leaves m_itemType
            // matching the active tab.
            this.m_itemType = ItemType.PROP;
            if (this.m_propBtn.isOn)
            {
                return;
            }
            this.m_propBtn.SwithBtnState(true);
            this.m_soulBtn.SwithBtnState(false);
            this.ShowItemList();
        }

        public void OnClickSoulBtn()
        {
            this.m_itemType = ItemType.SOUL;
            if (this.m_soulBtn.isOn)
            {
                return;
            }
            this.m_soulBtn.SwithBtnState(true);
            this.m_propBtn.SwithBtnState(false);
            this.ShowItemList();
        }

        private void ShowItemList()
        {
            List<Reward> rewards = new List<Reward>();
            using (List<Reward>.Enumerator enumerator = ShopManager.Instance.equipLotteryData.m_innerPossibleRewardList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Reward reward = enumerator.Current;
                    DictGoods.Model model = DictDataManager.Instance.dictGoods.GetModel(reward.ObjId);
                    switch (this.m_itemType)
                    {
                        case ItemType.PROP:
                            // Goods type id 8 goes to the SOUL tab; every other type id goes to
                            // the PROP tab.
                            if (model.goodsTypeId != 8)
                            {
                                rewards.Add(reward);
                            }
                            break;
                        case ItemType.SOUL:
                            if (model.goodsTypeId == 8)
                            {
                                rewards.Add(reward);
                            }
                            break;
                    }
                }
            }
            UITools.CleanParentChlid(this.m_itemGrid.gameObject);
            // Sorts ascending by quality; List.Sort is not stable, so rewards of equal quality may
            // appear in any order.
            rewards.Sort(delegate (Reward r1, Reward r2)
            {
                int order;
                if (r1.GetQuality() > r2.GetQuality())
                {
                    order = 1;
                }
                else if (r1.GetQuality() < r2.GetQuality())
                {
                    order = -1;
                }
                else
                {
                    order = 0;
                }
                return order;
            });
            this.m_curIndex = 0;
            // Stops the previous tab's loader so its batches don't mix into the new list.
            this.ClearRunCoroutine();
            this.m_cot = RunCoroutine.Run(this.RcSetEquipShopItemGrid(rewards));
        }

        private IEnumerator RcSetEquipShopItemGrid(List<Reward> rewardList)
        {
            for (;;)
            {
                int tempIndex = this.m_curIndex;
                // With 14 rewards and batch size 6, the batches hold 6, 6 and 2 entries, and the
                // handle is cleared after the third.
                int endIndex = (tempIndex + this.m_onceLoadNum <= rewardList.Count) ? (tempIndex + this.m_onceLoadNum) : rewardList.Count;
                for (int upIndex = endIndex, i = tempIndex; i < upIndex; i++)
                {
                    this.m_curIndex++;
                    this.CreateShopItemPrf(rewardList[i]);
                }
                this.m_itemGrid.Reposition();
                this.m_shopItemScl.ResetPosition();
                if (rewardList.Count <= this.m_curIndex)
                {
                    this.ClearRunCoroutine();
                }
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

        private void CreateShopItemPrf(Reward reward)
        {
            GameObject itemObj = UnityEngine.Object.Instantiate<GameObject>(this.m_shopItemPref);
            itemObj.transform.parent = this.m_itemGrid.transform;
            itemObj.SetActive(true);
            itemObj.transform.localScale = Vector3.one;
            itemObj.transform.localPosition = Vector3.zero;
            itemObj.transform.localEulerAngles = Vector3.zero;
            // The prefab must carry a LotteryPossibleItemPrf component, which receives the reward.
            LotteryPossibleItemPrf lotteryPossibleItemPrf = itemObj.GetComponent<LotteryPossibleItemPrf>();
            lotteryPossibleItemPrf.Init(reward);
        }

        public override void DoClose()
        {
            base.DoClose();
            this.ClearRunCoroutine();
        }
    }
}
