/*
 * A page for a choose-one gift box. On open it reads the goods id, sets fixed texts and lays out
 * every possible reward as a clickable icon in a grid, centred when there are few. Clicking an
 * icon records that reward's key and moves the single highlight widget onto it. Confirm sends the
 * key and the use count to GoodsManager and, on success, closes and shows the rewards. The use
 * count is adjusted between 1 and the owned count, and also capped by maxUse when that is above 0.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UIBagUseGiftBoxPage : UIPage
    {
        public UILabel m_confirmLb;
        public UILabel m_cancelLb;
        public UILabel m_tipLb;
        public UIGrid m_grids;
        public UIScrollView m_scrollView;
        public UIWidget m_drag;
        public UIWidget m_selectedEffect;
        public UILabel m_maxLb;
        public UILabel m_minLb;
        public UILabel m_useNumLb;
        /// <summary>
        /// Starts at 1. Only assignments through UseNum update the label.
        /// </summary>
        private int m_useNum = 1;

        public int UseNum
        {
            set
            {
                m_useNum = value;
                RefreshShow();
            }
        }

        public void RefreshShow()
        {
            m_useNumLb.text = m_useNum.ToString();
        }

        Dictionary<int, Reward> m_boxGetRewards;
        private int m_goodsId;
        int m_selected_box_id;
        private GameObject m_selectedIcon;

        protected override void DoOpen()
        {
            base.DoOpen();
            if (m_options.ContainsKey("goodId"))
            {
                m_goodsId = Convert.ToInt(m_options["goodId"]);
            }
            Init(m_goodsId);
        }

        public void Init(int goodsId)
        {
            m_goodsId = goodsId;
            InitText();
            InitRewards();
        }


        public void InitRewards()
        {
            // Keys of this dictionary are the reward ids sent on confirm. A null result leaves the
            // grid empty.
            m_boxGetRewards = Goods.GetChoseOneBoxRewards(m_goodsId);
            if (m_boxGetRewards == null)
            {
                return;
            }

            foreach (var tReward in m_boxGetRewards)
            {
                ItemIcon tItem = IconFact.CreateRewardItemIcon(tReward.Value, false, OnClickItem);
                if (tReward.Value.ClassId == (int)DictClassEnum.Goods)
                {
                    string quaColor = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(tReward.Value.ObjId).goodsQualityId);
                    tItem.SetRewardItemNameColorWithQuality(quaColor, UICommon.GetItemName(tReward.Value));
                }
                UIDragScrollView tView = tItem.gameObject.AddComponent<UIDragScrollView>();
                tView.scrollView = m_scrollView;
                tItem.SetSize(95, 95);
                UITools.AddChild(tItem.gameObject, m_grids.gameObject);
            }
            m_grids.enabled = true;
            m_grids.Reposition();
            Vector3 tStart = new Vector3(m_grids.transform.localPosition.x, m_grids.transform.localPosition.y,
                        m_grids.transform.localPosition.z);
            float tX = 0;
            // One reward stays at x 0. From 2 to 4 rewards, the grid is shifted left by half its
            // span, e.g. 3 rewards with cellWidth 120 give -(2)*120/2 = -120. Five or more rewards
            // use a fixed -200.
            if (m_boxGetRewards.Count > 1 && m_boxGetRewards.Count < 5)
            {
                tX = -(m_boxGetRewards.Count - 1) * m_grids.cellWidth / 2;
            }
            else if (m_boxGetRewards.Count >= 5)
            {
                tX = -200;
            }
            m_grids.transform.localPosition = new Vector3(tX, tStart.y, tStart.z);
            var tPanel = m_scrollView.transform.GetComponent<UIPanel>();
            if (tPanel == null)
            {
                // Without a UIPanel, the scroll view keeps its current enabled state.
                return;
            }
            // Scrolling is on only when the row is wider than the panel, e.g. 6*120 = 720 against
            // a 600 view.
            m_scrollView.enabled = ((m_boxGetRewards.Count * m_grids.cellWidth) > tPanel.GetViewSize().x);
        }

        public void InitText()
        {
            m_confirmLb.text = LanguageManager.Instance.GetText("common", "OKSpace");
            m_cancelLb.text = LanguageManager.Instance.GetText("common", "cancelSpace");
            m_tipLb.text = LanguageManager.Instance.GetText("bag", "selectToGet");
            m_maxLb.text = LanguageManager.Instance.GetText("bag", "max");
            m_minLb.text = LanguageManager.Instance.GetText("bag", "min");
        }

        /// <summary>
        /// The key of the last reward matching both classId and ObjId is kept. If none match, the
        /// previous key stays, but the highlight still moves.
        /// </summary>
        public void OnClickItem(int classId, int ObjId, ItemIcon icon)
        {
            foreach (var tBoxReward in m_boxGetRewards)
            {
                if (tBoxReward.Value.ClassId == classId && tBoxReward.Value.ObjId == ObjId)
                {
                    m_selected_box_id = tBoxReward.Key;
                }
            }
            AddEffect(icon.gameObject);
        }

        /// <summary>
        /// One highlight widget is shared: it is reparented under the clicked icon and centred on
        /// it.
        /// </summary>
        public void AddEffect(GameObject obj)
        {
            if (obj == null)
            {
                return;
            }
            m_selectedIcon = obj;
            m_selectedEffect.gameObject.SetActive(false);
            m_selectedEffect.transform.parent = obj.transform;
            m_selectedEffect.transform.localPosition = Vector3.zero;
            m_selectedEffect.gameObject.SetActive(true);
        }

        public void OnClickConfirm()
        {
            // A key of 0 means nothing has been chosen, since 0 is the field's default, so a
            // reward whose key is 0 could not be confirmed.
            if (m_selected_box_id == 0)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue", "usegood"));
            }
            else
            {
                GoodsManager.Instance.GetChoseOneBox(m_selected_box_id, m_useNum, OnGetItemCallBack);
            }
        }

        public void OnClickCancel()
        {
            Close();
        }

        /// <summary>
        /// An error code of 0 means success. The page closes before the reward page opens, and a
        /// result that is not a List&lt;Reward&gt; shows nothing.
        /// </summary>
        public void OnGetItemCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                Close();

                List<Reward> tRewards = extraObj as List<Reward>;
                if (tRewards != null)
                {
                    BoxManager.intance.CreatGetRewardPage(tRewards);
                }
            }
        }

        public void OnClickAdd()
        {
            //has select
            bool hasSel = false;
            if (Goods.GetGoodsModel(m_goodsId).maxUse > 0)
            {
                // Example: with 5 owned and maxUse 3, a count of 3 cannot grow. With maxUse 0,
                // only the owned count limits it.
                hasSel = m_useNum < GoodsManager.Instance.GetGoodsNum(m_goodsId)
                     && m_useNum < Goods.GetGoodsModel(m_goodsId).maxUse;
            }
            else
            {
                hasSel = m_useNum < GoodsManager.Instance.GetGoodsNum(m_goodsId);
            }

            if (hasSel)
            {
                UseNum = ++m_useNum;
            }
        }

        public void OnClickSub()
        {
            if (m_useNum > 1)
            {
                UseNum = --m_useNum;
            }
        }

        public void OnClickMax()
        {
            int tTemp = GoodsManager.Instance.GetGoodsNum(m_goodsId);
            int tUseMax = Goods.GetGoodsModel(m_goodsId).maxUse;
            tUseMax = tUseMax > 0 ? tUseMax : tTemp;
            // The result is the smaller of the owned count and maxUse, or the owned count when
            // maxUse is 0. For example, 7 owned and maxUse 3 give 3, and 0 owned gives 0, below
            // the 1 that OnClickSub keeps.
            UseNum = tTemp < tUseMax ? tTemp : tUseMax;
        }

        public void OnClickMin()
        {
            UseNum = 1;
        }
    }
}
