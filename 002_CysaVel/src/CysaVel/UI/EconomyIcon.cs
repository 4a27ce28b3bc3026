/*
 * Shows one currency as an icon with an optional number. InitData picks the sprite names for the
 * currency and wires the click callback. A SetNum variant then chooses between a plain amount and
 * an amount over a requirement, and UpdateNumShow renders it; with autoGray it greys the icon and
 * shows the add sprite when the amount is zero or short. The _Sync variants read the balance from
 * UserManager and subscribe OnSyncEconomyNum to its updates, while the fixed-value setters and
 * OnDestroy unsubscribe, keyed on m_data_sync. Until a SetNum variant runs, the mode is Normal and
 * no number is drawn.
 */
using UnityEngine;
 
namespace CysaVel.UI
{
	/// <summary>
	/// 类Economys的功能描述
    /// 
    /// 功能：显示非道具的“货币”，
    ///       货币分为金币、经验、元宝、帮贡、远征币[捐献货币]、军功[竞技场货币]、升级所需材料、灵石碎片[装备商店]以及体力
    /// 
    /// 规则：1、界面布局显示 “图标” 及 “数值[当前数值与需求数值；当前数值]”
    ///        1）图标为 经济表中 储存的货币图标
    ///        2）当前数值与需求数值 用 x/y 表示[材料]，不满足时[即x小于y]则置灰，可点击弹出材料的获取方式
    ///        3）数值 用 100 表示[金币，经验，元宝，帮贡，远征币[捐献货币]，军功[竞技场货币]，体力]，不满足时[即为0]则置灰，可点击弹出对应获取方式
	/// </summary>
	public class EconomyIcon:IconTemplate
	{
        /// <summary>
        /// Handlers receive the currency this icon was initialised with and the icon itself.
        /// </summary>
        public delegate void ClickCallBack(EconomyEnum economy, EconomyIcon icon);

        /// <summary>
        /// Display mode read by UpdateNumShow; Normal, the default value, makes it change nothing.
        /// </summary>
        enum Type
        {
            Normal = 0,
            Num = 1,
            NumAndNeedNum = 2
        }

        public UISprite m_addIcon;
        public UILabel m_numLabel;

        private ClickCallBack m_callBack;

        private EconomyEnum m_data_economy;

        private Type m_data_type;

        private long m_data_curNum;

        /// <summary>
        /// Requirement in NumAndNeedNum mode, compared against the long m_data_curNum.
        /// </summary>
        private int m_data_needNum;

        /// <summary>
        /// True while OnSyncEconomyNum is registered with UserManager; the setters and OnDestroy
        /// check it to decide whether to unregister.
        /// </summary>
        private bool m_data_sync;

        /// <summary>
        /// When false, UpdateNumShow changes only the label text and leaves the colour and the add
        /// sprite alone.
        /// </summary>
        private bool m_data_autoGray = true;
                
        public void InitData(EconomyEnum economy, ClickCallBack callBack = null)
        {
            m_data_economy = economy;
            // Currencies without a case below keep the default icon name and empty frame and
            // background names.
            string frame = string.Empty;
            string bg = string.Empty;
            string icon = "renwu_img_jingjibi";
            switch (economy)
            {
                case EconomyEnum.Gold:
                    {
                        icon = "renwu_img_tongbi";
                        frame = "pu_img_pz_bai";
                        bg = "pu_img_pz_bai_di";
                    }
                    break;
                case EconomyEnum.Exp:
                    {
                        icon = "renwu_img_jingyan";
                        frame = "pu_img_pz_lv";
                        bg = "pu_img_pz_lv_di";
                    }
                    break;
                case EconomyEnum.Ruby:
                    {
                        icon = "renwu_img_yuanbao";
                        frame = "pu_img_pz_lv";
                        bg = "pu_img_pz_lv_di";
                    }
                    break;
                case EconomyEnum.GuildMoney:
                    {
                        icon = "renwu_img_banghuibi";
                        frame = "pu_img_pz_lv";
                        bg = "pu_img_pz_lv_di";
                    }
                    break;
                case EconomyEnum.JunGong:
                    {
                        icon = "renwu_img_jungong";
                        frame = "pu_img_pz_lv";
                        bg = "pu_img_pz_lv_di";
                    }
                    break;
                case EconomyEnum.BreakThroughMoney:
                    {
                        icon = "renwu_img_sijifadongbi";
                        frame = "pu_img_pz_lv";
                        bg = "pu_img_pz_lv_di";
                    }
                    break;
                case EconomyEnum.EquipShopFragment:
                    {
                        icon = "renwu_img_lingshisuipian";
                        frame = "pu_img_pz_lv";
                        bg = "pu_img_pz_lv_di";
                    }
                    break;
                case EconomyEnum.Power:
                    {
                        icon = "renwu_img_tili";
                        frame = "pu_img_pz_lv";
                        bg = "pu_img_pz_lv_di";
                    }
                    break;
                case EconomyEnum.PVPPoint:
                    {
                        icon = "renwu_img_jingjibi";
                        frame = "pu_img_pz_lv";
                        bg = "pu_img_pz_lv_di";
                    }
                    break;
                case EconomyEnum.ZhenFaPoint:
                    {
                        icon = "renwu_img_zhenfadian";
                        frame = "pu_img_pz_lv";
                        bg = "pu_img_pz_lv_di";
                    }
                    break;
                case EconomyEnum.SkillPoint:
                    {
                        icon = "renwu_img_jinnegdian";
                        frame = "pu_img_pz_lv";
                        bg = "pu_img_pz_lv_di";
                    }
                    break;
                case EconomyEnum.Vote:
                    {
                        icon = "renwu_img_xuanpiao";
                        frame = "pu_img_pz_lv";
                        bg = "pu_img_pz_lv_di";
                    }
                    break;
                case EconomyEnum.TiantiCoin:
                    {
                        icon = "icon_jiaozi01";
                        frame = "pu_img_pz_lv";
                        bg = "pu_img_pz_lv_di";
                    }
                    break;
            }
            // Init comes from IconTemplate. The number and the add sprite start hidden until a
            // SetNum variant runs.
            Init(frame, bg, icon, UIIconTexture.IconType.ECONOMY);
            SetNumShow(false);
            SetAddIcon(false);
            SetClickCallBack(callBack);

            // Background and frame are hidden for currencies; with a callback the frame stays, as
            // the click target through its collider.
            m_bg.gameObject.SetActive(false);
            // With a callback, the frame stays active.
            m_frame.gameObject.SetActive(callBack != null);
        }
        

        /// <summary>
        /// Fixed-amount mode; the label shows num when it is above 0 and is empty otherwise.
        /// </summary>
        public void SetNum(long num, bool autoGray = true)
        {
            m_data_type = Type.Num;
            m_data_curNum = num;
            m_data_autoGray = autoGray;
            // Switches to a fixed value and drops an earlier sync subscription, so balance
            // updates no longer overwrite this number.
            if (m_data_sync)
                UserManager.Instance.UnRegisterEconomyUpdate(OnSyncEconomyNum);
            m_data_sync = false;
            SetNumShow(true);
            UpdateNumShow();
        }

        /// <summary>
        /// Live-amount mode: it reads the balance now and registers for updates, so
        /// OnSyncEconomyNum refreshes the label. m_data_economy must already be set by InitData.
        /// </summary>
        public void SetNum_Sync(bool autoGray = true)
        {
            m_data_type = Type.Num;
            m_data_curNum = UserManager.Instance.GetCurPlayerEconomy(m_data_economy);
            m_data_autoGray = autoGray;
            m_data_sync = true;
            UserManager.Instance.RegisterEconomyUpdate(OnSyncEconomyNum);
            SetNumShow(true);
            UpdateNumShow();
        }

        /// <summary>
        /// Fixed requirement mode; like SetNum, it drops any live subscription.
        /// </summary>
        public void SetNumAndNeedNum(long curNum, int needNum, bool autoGray = true)
        {
            m_data_type = Type.NumAndNeedNum;
            m_data_curNum = curNum;
            m_data_needNum = needNum;
            m_data_autoGray = autoGray;

            if (m_data_sync)
                UserManager.Instance.UnRegisterEconomyUpdate(OnSyncEconomyNum);
            m_data_sync = false;
            SetNumShow(true);
            UpdateNumShow();
        }

        /// <summary>
        /// Live requirement mode: only the current amount follows balance updates, and needNum
        /// stays as given.
        /// </summary>
        public void SetNumAndNeedNum_Sync(int needNum, bool autoGray = true)
        {
            m_data_type = Type.NumAndNeedNum;
            m_data_curNum = UserManager.Instance.GetCurPlayerEconomy(m_data_economy);
            m_data_needNum = needNum;
            m_data_autoGray = autoGray;

            m_data_sync = true;
            UserManager.Instance.RegisterEconomyUpdate(OnSyncEconomyNum);
            SetNumShow(true);
            UpdateNumShow();
        }

        /// <summary>
        /// Redraws only when the amount changed, so repeated sync callbacks with the same balance
        /// do no work.
        /// </summary>
        public void UpdateCurNum(long curNum)
        {
            if(m_data_curNum != curNum)
            {
                m_data_curNum = curNum;
                UpdateNumShow();
            }
        }

        public void SetAddIcon(bool show)
        {
            if (m_addIcon)
                m_addIcon.gameObject.SetActive(show);
        }

        public void SetNumShow(bool show)
        {
            if (m_numLabel != null)
            {
                m_numLabel.gameObject.SetActive(show);
            }
        }

        private void SetClickCallBack(ClickCallBack callBack)
        {
            // The BoxCollider on m_frame is the click target, so icons without a callback take no
            // clicks.
            EnableCollider = callBack != null;
            m_callBack = callBack;
        }

        /// <summary>
        /// Reads false when m_frame or its BoxCollider is missing, and setting it then does
        /// nothing.
        /// </summary>
        public bool EnableCollider
        {
            get
            {
                if (m_frame == null)
                {
                    return false;
                }
                BoxCollider collider = m_frame.GetComponent<BoxCollider>();
                if (collider == null)
                {
                    return false;
                }
                return collider.enabled;
            }
            set
            {
                if (m_frame == null)
                {
                    return;
                }
                BoxCollider collider = m_frame.GetComponent<BoxCollider>();
                if (collider != null)
                {
                    collider.enabled = value;
                }
            }
        }
        
        /// <summary>
        /// Passes the currency and this icon; does nothing without a callback.
        /// </summary>
        public void OnClickFrame()
        {
            if (m_callBack != null)
            {
                m_callBack(m_data_economy, this);
            }
        }

        /// <summary>
        /// Registered only by the _Sync setters; it rereads the balance of m_data_economy and
        /// pushes it through UpdateCurNum.
        /// </summary>
        public void OnSyncEconomyNum()
        {
            UpdateCurNum(UserManager.Instance.GetCurPlayerEconomy(m_data_economy));
        }

        protected void UpdateNumShow()
        {
            switch (m_data_type)
            {
                case Type.Num:
                    {
                        // A positive amount is printed, and 0 or less clears the label. With
                        // autoGray, 0 gold shows no number but a grey icon with the add sprite.
                        if(m_data_curNum > 0)
                        {
                            UpdateNumLabel(m_data_curNum.ToString());
                            if(m_data_autoGray)
                            {
                                ResetColor();
                                SetAddIcon(false);
                            }
                        }
                        else
                        {
                            UpdateNumLabel(string.Empty);
                            if(m_data_autoGray)
                            {
                                SetGray();
                                SetAddIcon(true);
                            }
                        }
                    }
                    break;
                case Type.NumAndNeedNum:
                    {
                        // Always shows current/need, and short means below need: 3 and 5 give
                        // "3/5" in grey, while 5 and 5 give "5/5" in normal colour.
                        UpdateNumLabel(m_data_curNum.ToString() + "/" + m_data_needNum.ToString());
                        if(m_data_curNum < m_data_needNum)
                        {
                            if(m_data_autoGray)
                            {
                                SetGray();
                                SetAddIcon(true);
                            }
                        }
                        else
                        {
                            if(m_data_autoGray)
                            {
                                ResetColor();
                                SetAddIcon(false);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Skips a missing label, so icons without a number widget still work.
        /// </summary>
        protected void UpdateNumLabel(string str)
        {
            if(m_numLabel != null)
            {
                m_numLabel.text = str;
            }
        }

        /// <summary>
        /// Unsubscribes a live icon so UserManager no longer calls back into a destroyed object.
        /// </summary>
        public void OnDestroy()
        {
            if(m_data_sync)
            {
                UserManager.Instance.UnRegisterEconomyUpdate(OnSyncEconomyNum);
            }
        }
	}
}
