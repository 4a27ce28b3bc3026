/*
 * Shows the growth-plan activity. InitPage reads ActivityManager's cached GrowPlanInfo and fills
 * the description and value labels, then SetScroll instantiates one UIGrowPlanCell per plan entry
 * into the grid. After a claim each cell reports back through UpdateCurNum, which refreshes the
 * received total and hides the red tip once no unclaimed cells remain. A successful payment
 * triggers SendMsg, which clears the cells and requests the page again. m_objList tracks the
 * instantiated cells so Clean can destroy them before each rebuild.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.PB;
using System;

namespace CysaVel.UI
{
    public class UIGrowPlanActivity : UIBaseActivity
    {
        public UILabel m_topDesLabel = null;
        public UILabel m_topSmallLab = null;
        public UILabel m_backText = null;
        public UILabel m_allBackLabel = null;
        public UILabel m_curgetLab = null;
        public UILabel m_curBackNum = null;
        public GameObject m_buyBtn = null;
        public UIScrollView m_scrollView = null;
        public UIGrid m_grid = null;
        public GameObject m_zongjiazhi = null;
        public Transform scrollBg;
        public GameObject m_content = null;
        
        /// <summary>
        /// Copies of the GrowPlanInfo fields; isBuyGrowthPlan selects between the real total and
        /// the preview total, and it also changes the cell order.
        /// </summary>
        int totalValue;
        int showTotalValue;
        int hasReceiveValue;
        string activityDescribe;
        bool isBuyGrowthPlan;
        int currentLevel;
        /// <summary>
        /// Unclaimed cells left; SetScroll sets it and UpdateCurNum decrements it on each claim.
        /// </summary>
        int notGetNum;

        List<ActivityGrowthPlanInfo> m_planInfo = new List<ActivityGrowthPlanInfo>();
        private List<ActivityGrowthPlanInfo> m_hadGetList = new List<ActivityGrowthPlanInfo>();
        private List<ActivityGrowthPlanInfo> m_notGetList = new List<ActivityGrowthPlanInfo>();

        private List<GameObject> m_objList = new List<GameObject>();

        public override void Init(DictActivityTypeEnum type, Void_Bool netCallBack = null)
        {
            base.Init(type, netCallBack);
            // Released in Release; keeping the pair matched stops SendMsg from running for
            // payments after the panel is gone.
            PaymentManager.Instance.RegisterPaymentSuc(SendMsg);
            InitPage();
        }

        public override void Release()
        {
            base.Release();
            PaymentManager.Instance.UnRegisterPaymentSuc(SendMsg);
        }
        //充值成功后刷新数据
        public void SendMsg()
        {
            m_planInfo.Clear();
            Clean();
            ActivityManager.Instance.GrowPlanPage(4, OpenGrowPlanPage);
        }
        public void OpenGrowPlanPage(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                ActivityManager.GrowPlanInfo info = extraObj as ActivityManager.GrowPlanInfo;
                // InitPage below clears m_planInfo and reloads every field from ActivityManager's
                // GrowPlanData, so these copies are replaced whenever that cache is non-null; if
                // the cache is null, InitPage returns with no cells built.
                m_planInfo.AddRange(info.m_planInfo);
                totalValue = info.totalValue;
                showTotalValue = info.showTotalValue;
                hasReceiveValue = info.hasReceiveValue;
                activityDescribe = info.activityDescribe;
                isBuyGrowthPlan = info.isBuyGrowthPlan;
                currentLevel = info.currentLevel;
                InitPage();
            }

            if (m_netCallBack != null)
            {
                m_netCallBack(errorCode == 0);
            }
        }


        public void InitPage()
        {
            // Clearing first means a null cache leaves an empty page rather than stale cells.
            m_planInfo.Clear();
            Clean();
            ActivityManager.GrowPlanInfo info = ActivityManager.Instance.GrowPlanData;
            if (info != null)
            {
                m_planInfo.AddRange(info.m_planInfo);
                totalValue = info.totalValue;
                showTotalValue = info.showTotalValue;
                hasReceiveValue = info.hasReceiveValue;
                activityDescribe = info.activityDescribe;
                isBuyGrowthPlan = info.isBuyGrowthPlan;
                currentLevel = info.currentLevel;
            }
            else
            {
                return;
            }
            m_zongjiazhi.gameObject.SetActive(true);
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
            {
                m_zongjiazhi.gameObject.SetActive(false);
            }
            // activityDescribe must contain at least three '/'-separated parts: the top
            // description, the small line and the back text, in that order.
            string [] strArr = activityDescribe.Split('/');
            m_topDesLabel.text = strArr[0];
            m_topSmallLab.text = strArr[1];
            m_backText.text = strArr[2];
            if (isBuyGrowthPlan)
            {
                m_allBackLabel.text = totalValue.ToString() + LanguageManager.Instance.GetText("activity", "ruby");
            }
            else
            {
                m_allBackLabel.text = showTotalValue.ToString() + LanguageManager.Instance.GetText("activity", "ruby");
            }

            m_curgetLab.text = LanguageManager.Instance.GetText("activity", "hasReceived");
            m_curBackNum.text = hasReceiveValue.ToString() + LanguageManager.Instance.GetText("activity", "ruby");
            if (isBuyGrowthPlan)
            {
                m_buyBtn.SetActive(false);
            }
            else
            {
                m_buyBtn.SetActive(true);
            }
            SetScroll();
        }

        public void SetScroll()
        {
            // When the plan is not bought, cells follow the server order. When it is bought,
            // entries are split by isReceive so that unclaimed cells come first and claimed ones
            // after, each group in server order.
            if (!isBuyGrowthPlan)
            {
                foreach (ActivityGrowthPlanInfo planInfo in m_planInfo)
                {

                    // Each cell is a copy of the m_content template, parented to the grid and
                    // anchored left and right to scrollBg so it stretches with the background. It
                    // also gets a drag handler bound to m_scrollView and is wired to UpdateCurNum.
                    GameObject content = Instantiate(m_content) as GameObject;
                    UITools.AddChildSafe(content, m_grid.gameObject);
                    UIWidget anchor = content.GetComponent<UIWidget>();
                   
                    if (null != anchor)
                    {
                        anchor.leftAnchor.target = scrollBg;
                        anchor.rightAnchor.target = scrollBg;
                        // OnUpdate makes NGUI re-evaluate the anchors every frame instead of only
                        // once.
                        anchor.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
                    }
                    // The cell receives currentLevel and the bought flag, which decide its
                    // progress label and which extra-reward number it shows.
                    content.GetComponent<UIGrowPlanCell>().Init(planInfo, currentLevel, isBuyGrowthPlan);
                    content.AddComponent<UIDragScrollView>().scrollView = m_scrollView;
                    content.GetComponent<UIGrowPlanCell>().m_CallBack = UpdateCurNum;
                    m_objList.Add(content);
                }
            }
            else
            {
                m_hadGetList.Clear();
                m_notGetList.Clear();
                foreach (ActivityGrowthPlanInfo planInfo in m_planInfo)
                {
                    if (planInfo.isReceive)
                    {
                        m_hadGetList.Add(planInfo);
                    }
                    else
                    {
                        m_notGetList.Add(planInfo);
                    }
                }
                foreach (ActivityGrowthPlanInfo planInfo in m_notGetList)
                {
                    GameObject content = Instantiate(m_content) as GameObject;
                    UITools.AddChildSafe(content, m_grid.gameObject);
                    UIWidget anchor = content.GetComponent<UIWidget>();
                    if (null != anchor)
                    {
                        anchor.leftAnchor.target = scrollBg;
                        anchor.rightAnchor.target = scrollBg;
                        anchor.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
                    }
                    content.GetComponent<UIGrowPlanCell>().Init(planInfo, currentLevel, isBuyGrowthPlan);
                    content.AddComponent<UIDragScrollView>().scrollView = m_scrollView;
                    content.GetComponent<UIGrowPlanCell>().m_CallBack = UpdateCurNum;
                    m_objList.Add(content);
                }
                foreach (ActivityGrowthPlanInfo planInfo in m_hadGetList)
                {
                    GameObject content = Instantiate(m_content) as GameObject;
                    UITools.AddChildSafe(content, m_grid.gameObject);
                    UIWidget anchor = content.GetComponent<UIWidget>();
                    if (null != anchor)
                    {
                        anchor.leftAnchor.target = scrollBg;
                        anchor.rightAnchor.target = scrollBg;
                        anchor.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
                    }
                    content.GetComponent<UIGrowPlanCell>().Init(planInfo, currentLevel, isBuyGrowthPlan);
                    content.AddComponent<UIDragScrollView>().scrollView = m_scrollView;
                    content.GetComponent<UIGrowPlanCell>().m_CallBack = UpdateCurNum;
                    m_objList.Add(content);
                }
            }
            // The scroll view is reset to its start and the grid is laid out now; repositionNow
            // asks NGUI to lay it out again on the grid's next update.
            m_scrollView.ResetPosition();
            m_grid.Reposition();
            m_grid.repositionNow = true;
            // Taken from m_notGetList, which only the bought branch refills; UpdateCurNum counts
            // down from this value.
            notGetNum = m_notGetList.Count;
        }
        public void OnClickBuyBtn()
        {
            UIPaymentPage.CreatePage();
        }

        /// <summary>
        /// num is the total received value from the cell's claim reply, not the amount of one
        /// claim. With notGetNum at 2, two claims bring it to 0 and hide the GROW_PLAN red tip.
        /// </summary>
        public void UpdateCurNum(int num)
        {
            m_curBackNum.text = num.ToString() + LanguageManager.Instance.GetText("activity", "ruby");
            notGetNum--;
            if (notGetNum <= 0)
            {
                UIActivityMainPage.HideRedTip(DictActivityTypeEnum.GROW_PLAN);
            }
        }

        /// <summary>
        /// Destroys each instantiated cell; callers clear m_planInfo separately.
        /// </summary>
        public void Clean()
        {
            foreach (GameObject go in m_objList)
            {
                Destroy(go);
            }
            m_objList.Clear();
        }
    }
}
