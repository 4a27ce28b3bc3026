/*
 * Runs one cell of the talisman decompose-and-sale grid. It wraps a BackpackIcon, remembers which
 * talisman id the cell shows, and toggles a tip object to mark the cell as picked. Init builds the
 * icon on first use and afterwards only re-feeds it. A click on the icon flips the pick state and
 * reports the id and the new state through the stored callback. An id of 0 marks an empty cell,
 * which can never be picked.
 */
using System;
using UnityEngine;

namespace CysaVel.UI
{
    /// <summary>
    /// 道具 icon 包括显示，点击事件等
    /// </summary>
    public class UITalismanDecomposeAndSaleIcon : MonoBehaviour
    {
        /// <summary>
        /// Created by the first Init call and reused after that. AddDragScrollView and
        /// SetSelectEffect expect Init to have run.
        /// </summary>
        BackpackIcon m_icon;

        private bool m_isSelected = false;
        public bool IsSelected
        {
            get { return m_isSelected; }
            // The tip mirrors the stored flag. Setting true on an empty cell (id 0) still leaves
            // the tip hidden.
            set
            {
                if (m_currentId == 0)
                {
                    m_isSelected = false;
                }
                else
                {
                    m_isSelected = value;
                }

                if (m_isSelected)
                {
                    m_tip.SetActive(true);
                }
                else
                {
                    m_tip.SetActive(false);
                }
            }
        }

        [SerializeField] private GameObject m_tip;
        /// <summary>
        /// Only replaced when Init gets a non-null callback. Re-initialising a cell as empty
        /// therefore keeps the handler it had.
        /// </summary>
        private Action<long, bool> m_callback;
        /// <summary>
        /// The talisman id now shown, with 0 meaning empty. Init compares against it to skip
        /// rebuilding the icon for the same talisman.
        /// </summary>
        private long m_currentId;

        public BackpackIcon Init(TalismanData data, Action<long, bool> callback = null)
        {
            gameObject.SetActive(true);
            if (callback != null)
            {
                m_callback = callback;
            }
            if (m_icon)
            {
                if (data != null)
                {
                    // Re-feeding the same id does nothing, so refreshing an unchanged row keeps
                    // the existing icon as it is.
                    if (m_currentId != data.talismanId)
                    {
                        m_icon.InitTalisman(data, OnIconClick);
                        m_currentId = data.talismanId;
                        m_icon.SetSize(95, 95);
                    }
                }
                else
                {
                    m_icon.ClearIcon();
                    m_currentId = 0;
                }
            }
            else
            {
                if (data != null)
                {
                    m_icon = IconFact.CreateBagTalismanIcon(data, OnIconClick);
                    m_currentId = data.talismanId;
                }
                else
                {
                    m_icon = IconFact.CreateEmptyBackpackIcon();
                    m_currentId = 0;
                }

                // A new icon is parented under this cell and reset to its origin and unit scale,
                // so it sits where the row placed the cell. Both factory branches end at 95 by 95.
                m_icon.transform.parent = transform;
                m_icon.transform.localPosition = Vector3.zero;
                m_icon.transform.localScale = Vector3.one;
                m_icon.SetSize(95, 95);
            }

            return m_icon;
        }

        public void AddDragScrollView(UIScrollView scrollView)
        {
            m_icon.AddDragScrollView(scrollView);
        }

        private void OnIconClick(int goodsId, BackpackIcon icon)
        {
            // Clicks on an empty cell are ignored: no toggle and no callback.
            if (m_currentId == 0) return;
            IsSelected = !IsSelected;
            // The highlight is turned on for the clicked cell whether it was picked or unpicked.
            // The row's UpdateCells later sets it again from the page's current selection.
            SetSelectEffect(true);

            if (m_callback != null)
            {
                // Reports the value read back from IsSelected after the toggle, so the receiver
                // gets the state the tip now shows.
                m_callback(m_currentId, IsSelected);
            }
        }

        public void SetSelectEffect(bool setSelect)
        {
            m_icon.IsSelected = setSelect;
        }

    }
}
