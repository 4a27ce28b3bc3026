/*
 * One reward tier in the point-reward list. Init shows the points the tier needs and picks one of
 * three states: already received, claimable because SumPoint reaches NeedPoint, or points not
 * reached. InitGrid then fills the grid with one icon per reward item. Claiming sends the tier's
 * id to BreakThroughManager, and on a zero error code the callback switches the cell to received
 * and opens the reward popup.
 */
namespace CysaVel.UI
{
    public class UIBreakThroughRewardCell : UnityEngine.MonoBehaviour
    {
        #region Data

        public UILabel m_needPoint;
        public UILabel m_canGetLb;
        public UILabel m_noPointLb;

        public UnityEngine.GameObject m_canGetObj;
        public UnityEngine.GameObject m_canNotGetObj;
        public UnityEngine.GameObject m_HasGet;

        public UIGrid m_grid;

        private bool m_IsGetReward = false;
        private BreakThroughPointReward m_reward;

        public UIScrollView m_scrollView;

        #endregion Data

        #region Properties

        /// <summary>
        /// The property can only be set. Setting it to true shows the received marker and hides
        /// both claim states; setting it to false only stores the flag and leaves the visible
        /// objects as they are.
        /// </summary>
        public bool IsGetReward
        {
            set
            {
                m_IsGetReward = value;
                if (m_IsGetReward)
                {
                    m_HasGet.gameObject.SetActive(true);
                    m_canGetObj.gameObject.SetActive(false);
                    m_canNotGetObj.gameObject.SetActive(false);
                }
            }
        }

        #endregion Properties

        #region UI Logic

        public void Init(BreakThroughPointReward pointReward, bool IsReceived, UIScrollView scrollView, bool isCanReward = true)
        {
            m_reward = pointReward;
            // The "[FFEABFFF]...[-]" pair is NGUI color markup, so only the localized word after
            // the number is tinted.
            m_needPoint.text = pointReward.NeedPoint.ToString() + "[FFEABFFF]"
                + LanguageManager.Instance.GetText("breakThrough", "point") + "[-]";

            // Received is checked first, so a received tier never shows the claim button even
            // though SumPoint still reaches its NeedPoint.
            if (IsReceived)
            {
                m_HasGet.SetActive(true);
                m_canGetObj.SetActive(false);
                m_noPointLb.gameObject.SetActive(false);
            }
            else if (BreakThroughManager.Instance.CurInfo.SumPoint >= m_reward.NeedPoint)
            {
                m_canGetObj.gameObject.SetActive(true);
                m_canGetLb.text = LanguageManager.Instance.GetText("breakThrough", "receive");
                m_noPointLb.gameObject.SetActive(false);
                m_HasGet.SetActive(false);
            }
            else
            {
                m_canGetObj.SetActive(false);
                m_noPointLb.gameObject.SetActive(true);
                m_HasGet.SetActive(false);
                m_noPointLb.text = LanguageManager.Instance.GetText("breakThrough", "pointNotReach");
            }

            InitGrid(scrollView);
        }

        public void InitGrid(UIScrollView scrollView)
        {
            // Clearing the grid first keeps a repeated InitGrid from stacking a second set of
            // icons.
            UITools.CleanParentChlid(m_grid.gameObject);

            for (int i = 0; i < m_reward.Rewards.Count; ++i)
            {
                var icon = IconFact.CreateRewardItemIcon(m_reward.Rewards[i]);
                UITools.AddChild(icon.gameObject, m_grid.gameObject);
                UITools.SetDepth(icon.gameObject, 10);
                //滑动
                icon.gameObject.AddComponent<UIDragScrollView>().scrollView = m_scrollView;
                icon.gameObject.AddComponent<UIDragScrollView>().scrollView = scrollView;

                icon.SetSize(85, 85);
                icon.SetShowGoodsTip();
            }
            m_grid.enabled = true;
            m_grid.Reposition();
        }

        public void OnClickGetReward()
        {
            var ids = new System.Collections.Generic.List<int>();
            ids.Add(m_reward.Id);
            BreakThroughManager.Instance.ReceivePointReward(ids, OnGetRewardCallBack);
        }

        /// <summary>
        /// extraObj and customObj are ignored here. Any nonzero errorCode leaves the cell as it
        /// was, so the claim button stays shown.
        /// </summary>
        public void OnGetRewardCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                IsGetReward = true;
                BoxManager.intance.CreatGetRewardPage(m_reward.Rewards);
            }
        }

        #endregion UI Logic
    }
}
