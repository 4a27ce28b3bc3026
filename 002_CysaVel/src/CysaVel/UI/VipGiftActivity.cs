/*
 * VIP gift page that lists the VIP shop items from ActivityManager, sorted by item id, and counts
 * down to the next automatic refresh. When the countdown ends, Update stops ticking and starts a
 * coroutine that waits and then requests the page again. Success rebuilds the page through
 * InitPage; failure retries after a longer wait. The retry counter is static, so all instances
 * share it, and Clean resets it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    /// <summary>
    /// VIP礼包
    /// </summary>
	public class VipGiftActivity : UIBaseActivity 
	{
        public UILabel m_topDesLabel;
        public UILabel m_topSmallLab;
        public UILabel m_timeLab;
        public UILabel m_timeText;
        public UIScrollView m_scrollView;
        public UIGrid m_grid;
        public Transform scrollBg;
        public GameObject m_content;

        /// <summary>
        /// Rows created by SetScroll; cleared along with the grid children in Clean.
        /// </summary>
        private List<GameObject> m_objList = new List<GameObject>();
        private InstVipShopData data = new InstVipShopData();
        /// <summary>
        /// Gates the countdown in Update. It is set true by InitPage and false once the countdown
        /// reaches zero, so only one refresh starts.
        /// </summary>
        private bool isUpdate = false;
        /// <summary>
        /// Retry count used by RefreshPage; because it is static, every instance shares it.
        /// </summary>
        private static int i = 0;

        /// <summary>
        /// Next refresh time. Clean sets it to 0, which stops the countdown until InitPage sets it
        /// again.
        /// </summary>
        private long m_refreshTime;

        private void Update()
        {
            if (m_refreshTime > 0 && isUpdate)
            {
                // The millisecond gap is truncated to whole seconds: 125400 ms gives 125.
                long time = (m_refreshTime - ServerTimerTool.ServerUtcNow) / 1000;
                if (time > 0)
                {
                    m_timeText.text = UICommon.DivisionTimeDescFormat ((int)time, ":");
                }
                else
                {
                    m_timeText.text = "00:00";
                    isUpdate = false;
                    StartCoroutine(RefreshPage());
                    
                }
            }
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        public override void Init(DictActivityTypeEnum type, Void_Bool netCallBack = null)
        {
            base.Init(type, netCallBack);
            InitPage();
        }

        public override void Release()
        {
            base.Release();
        }

        public void InitPage()
        {
            // Clears the old rows first so a refresh does not stack a second copy of the list.
            Clean();
            data = ActivityManager.Instance.VipShopData;
            m_refreshTime = data.nextAutoRefreshTime;
            isUpdate = true;
            m_topDesLabel.text = LanguageManager.Instance.GetText("activity", "vipDes1");
            m_topSmallLab.text = LanguageManager.Instance.GetText("activity", "vipDes2");
            m_timeLab.text = LanguageManager.Instance.GetText("activity", "vipRefreshTime");

            SetScroll();
        }

        public void SetScroll()
        {
            List<int> vipLevel = new List<int>();
            Dictionary<int, ShopActivityVipItem> itemDic = new Dictionary<int, ShopActivityVipItem>();
            // Items are keyed by shopItemId, so a repeated id makes Dictionary.Add throw
            // ArgumentException and stops the build.
            foreach (ShopActivityVipItem info in data.shopActivityVipItem)
            {
                itemDic.Add(info.shopItemId, info);
                vipLevel.Add(info.shopItemId);
            }
            // Sorts ascending by item id, e.g. ids 3, 1, 2 become 1, 2, 3.
            vipLevel.Sort((a, b) => { return a >= b ? 1 : -1; });
            foreach (int info in vipLevel)
            {
                ShopActivityVipItem item = itemDic[info];
                // m_content is a template, and each item gets its own clone.
                GameObject obj = UnityEngine.Object.Instantiate(m_content) as GameObject;
                UITools.AddChildSafe(obj.gameObject, m_grid.gameObject);
                UIWidget widget = obj.GetComponent<UIWidget>();
                if (null != widget)
                {
                    widget.leftAnchor.target = scrollBg;
                    widget.rightAnchor.target = scrollBg;
                    widget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
                }
                obj.GetComponent<VipGiftCell>().Init(DictShopTypeEnum.VipShop, item.vipMinLevel, item.shopItemId, item.isSelled, item.price, item.singleObjectItem, m_scrollView); ;
                // Lets dragging a row scroll the list.
                obj.AddComponent<UIDragScrollView>().scrollView = m_scrollView;
                m_objList.Add(obj);
            }
            m_scrollView.ResetPosition();
            m_grid.Reposition();
            m_grid.repositionNow = true;
        }

        IEnumerator RefreshPage()
        {
            // Waits 1 + 6·i³ seconds: 1, 7, 49, 163, 385 and 751 for i from 0 to 5. Once i passes
            // 5, the coroutine ends without a request, so retries stop until Clean resets i.
            if (i <= 5)
            {
                yield return new UnityEngine.WaitForSeconds (1 + 6 * i * i * i);
                ActivityManager.Instance.VipShopPage(9, new LogicDelegate(RefreshCallBack));
            }
        }

        public void RefreshCallBack(int errorCode, object extraObj, object customObj)
        {
            // Success rebuilds the page, which also resets the counter. A failure raises the
            // counter and schedules the next retry with the longer delay.
            if (errorCode == 0)
            {
                InitPage();
            }
            else
            {
                i++;
                StartCoroutine(RefreshPage());
            }
        }
        
        public void Clean()
        {
            // Destroys the row objects under the grid before m_objList drops its references to
            // them.
            UITools.CleanParentChlid(m_grid.gameObject);
            m_objList.Clear();
            m_refreshTime = 0;
            i = 0;
        }
	}
}
