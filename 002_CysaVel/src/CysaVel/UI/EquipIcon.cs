/*
 * Renders one piece of equipment: icon, quality frame, coloured name, level, inner and outer star
 * rows, lock and yuanfen sprites. The public InitData takes an Equip, derives the name (optionally
 * with the quality level appended) and the lock state, and passes them to the protected InitData.
 * That method assigns every data property and then reapplies the stored show flags. Each data
 * property stores its value and updates its widget at once, while the Show properties only toggle
 * visibility, so either side can be changed later. A click on the frame's collider hands the
 * stored Equip to the callback set at init.
 */
using UnityEngine;

namespace CysaVel.UI
{
    /// <summary>
    /// 装备图标基类
    /// 
    /// 功能：装备的图标显示
    /// 
    /// 规则：1、图标数据为装备模型图标
    ///       2、装备边框根据装备品质对应资源
	///       3、装备等级显示在图标右下角
	///       4、装备品阶显示在图标右下角上方（改为底部显示）
	///       5、装备名称显示在图标底部（直接显示在物品栏，改为居中显示）
	///       6、品质颜色根据装备品质对应模型的名称颜色
	///       7、装备选择边框与装备边框一致，临时需求
	///       8、图标为方形图标
    /// </summary>
    public class EquipIcon : IconTemplate
    {
        /// <summary>
        /// Negative gap added to the star width when laying out inner stars, so neighbouring stars
        /// overlap by 12 units.
        /// </summary>
        private const int INEER_STAR_DIS = -12;
        public delegate void ClickCallBack(Equip equip, EquipIcon icon);

        // 装备选择框
        public UISprite m_selectedFrame;
        // 缘分标志
        public UISprite m_yuanfen;
        // 锁
        public UISprite m_lock;
        // 装备内部星级列表
        public GameObject m_innerStarList;
        // 装备外部星级列表
        public UIWidget m_outterStarList;
        // 装备等级标签
        public UILabel m_levelLabel;
        // 装备名称标签
        public UILabel m_name;

        // 装备的数据
        string m_data_icon;
        string m_data_name;
        int m_data_level;
        int m_data_qualityId;
        int m_data_starId;
        bool m_data_fenyuan = false;
        bool m_data_lock;

        /// <summary>
        /// Show flags for the yuanfen and lock sprites start true; each sprite still needs its
        /// matching data flag to appear.
        /// </summary>
        bool m_state_yuanfen = true;
        bool m_state_lock = true;

        // 装备的显示状态
        bool m_state_selectd = false;
        bool m_state_showInnerStar  = false;
        bool m_state_showOutterStar = false;
        bool m_state_showName  = false;
        bool m_state_showLevel = false;

        // 点击装备图标之后的响应处理
        ClickCallBack m_callBack;

        // 装备数据引用
        Equip m_equip;
         
        /// <summary>
        /// 初始化界面数据
        /// </summary>
        /// <param name="equip"></param>
        /// <param name="nameAddQualityLevel">名字后面附带品质等级</param>
        /// <param name="callBack"></param>
        public void InitData(Equip equip, bool nameAddQualityLevel = false, ClickCallBack callBack = null)
        {
            // m_equip is stored before the null check, so after a null call the widgets keep the
            // old equipment while clicks report null.
            m_equip = equip;
            if (m_equip == null)
            {
                return;
            }

            string name = m_equip.GetName();
            if (nameAddQualityLevel)
            {
                // The name gets "+" and the text UICommon returns for the quality id.
                name += "+" + UICommon.GetEquipQualityLevel(equip.QualityId);
            }

            // The yuanfen flag is always false from here, and the lock shows for equipment that is
            // not unlocked.
            InitData(equip.Model.icon, name, equip.Level, equip.QualityId, equip.StarId, false, !equip.IsUnlock());
            SetClickCallBack(callBack);
        }

        protected void InitData(string icon, string name, int level, int qualityId, int starId, bool isYuanFen, bool isLock)
        {
            // Order matters. QualityData rewrites the name with the old text before NameData sets
            // the new one in the new colour, and LevelData must come before ShowLevel, which
            // checks the level.
            IconData = icon;
            LevelData = level;
            QualityData = qualityId;
            NameData = name;
            StarIdData = starId;
            YuanFenData = isYuanFen;
            LockData = isLock;

            // Reapplying the stored show flags makes newly bound data respect the visibility
            // chosen earlier.
            SelectState = m_state_selectd;
            ShowInnterStar = m_state_showInnerStar;
            ShowOutterStar = m_state_showOutterStar;
            ShowName = m_state_showName;
            ShowLevel = m_state_showLevel;

            ShowYuanFen = m_state_yuanfen;
            ShowLock = m_state_lock;
        }

        /// <summary>
        /// Calls the public InitData, so a null equip also leaves the display unchanged.
        /// </summary>
        public void UpdateData(Equip equip, bool nameAddQualityLevel = false,  ClickCallBack callBack = null)
        {
            InitData(equip, nameAddQualityLevel,callBack);
        }

        //======================================================
        // 界面表象
        //======================================================
        public string IconData
        {
            get
            {
                return m_data_icon;
            }
            set
            {
                // The stored value is the name UICommon maps the input to, not the raw value
                // passed in.
                m_data_icon = UICommon.GetEquipIconName(value);
                UpdateIcon(m_data_icon, UIIconTexture.IconType.EQUIP);
            }
        }

        public int LevelData
        {
            get
            {
                return m_data_level;
            }
            set
            {
                m_data_level = value;
                if (m_levelLabel != null)
                {
                    // The text is the localised level word followed by the number.
                    m_levelLabel.text = LanguageManager.Instance.GetText("common", "level") + m_data_level;
                }
            }
        }

        public int QualityData
        {
            get
            {
                return m_data_qualityId;
            }
            set
            {
                m_data_qualityId = value;
                // Re-sets the name so its colour tag follows the new quality; the frame sprite
                // also comes from the quality.
                NameData = m_data_name;
                FrameName = UICommon.GetEquipFrame(m_data_qualityId);
            }
        }

        public int StarIdData
        {
            get
            {
                return m_data_starId;
            }
            set
            {
                m_data_starId = value;
                if (m_innerStarList != null)
                {
                    // 先移除挂在其下的内部星级
                    Transform starBarTmp = m_innerStarList.transform.FindChild("starBar");
                    if (starBarTmp != null)
                    {
                        // DestroyImmediate removes the old row now rather than at the end of the
                        // frame, so only the new row exists afterwards.
                        DestroyImmediate(starBarTmp.gameObject);
                    }

                    // A fresh container is created even when no star template exists, and in that
                    // case it stays empty.
                    GameObject goTmp = new GameObject("starBar");
                    goTmp.transform.parent = m_innerStarList.transform;
                    goTmp.transform.localScale = Vector3.one;

                    // The child named star is the template; it is cloned once per star level and
                    // then hidden.
                    Transform  starTmp = m_innerStarList.transform.FindChild("star");
                    if (starTmp)
                    {
                        GameObject referTmp = starTmp.gameObject;
                        float width = 0, height = 0;
                        //为其生成新的星星数量
                        UISprite uiSprite=referTmp.GetComponent<UISprite>();
                        width =uiSprite.localSize.x;
                        height =uiSprite.localSize.y;

                        int StarNumMax = m_data_starId;
                        // A star level of 0 or below creates no stars.
                        for (int i = 1; i <= StarNumMax; ++i)
                        {                            
                            GameObject item = (GameObject)Instantiate(referTmp, referTmp.transform.position, referTmp.transform.rotation);
                            item.transform.parent = goTmp.transform;
                            // Stars step by width + INEER_STAR_DIS: width 30 gives a step of 18,
                            // so three stars sit at 0, 18 and 36.
                            item.transform.localPosition = new Vector3((i - 1) * (width + INEER_STAR_DIS), 0, 0);
                            item.transform.localScale = Vector3.one;
                            // Clones are activated explicitly because the template is deactivated
                            // after the first build.
                            item.SetActive(true);
                        }

                        // Shifts the row left by half its span to centre it. Three stars of width
                        // 30 give -0.5*2*18 = -18, placing them at -18, 0 and 18.
                        goTmp.transform.localPosition = new Vector3(-0.5f * (StarNumMax - 1) *(INEER_STAR_DIS+width),0,0);

                        referTmp.SetActive(false);
                    }
                }
                if (m_outterStarList != null)
                {
                    // The outer row is rebuilt by UICommon from the same star level, laid out
                    // horizontally.
                    UICommon.CreatStarShow(StarList.StarType.Equip , m_data_starId, m_outterStarList, StarList.ShowType.HORIZONTAL, 26, 1, 5);
                }
            }
        }

        public string NameData
        {
            get
            {
                return m_data_name;
            }
            set
            {
                m_data_name = value;
                if (m_name != null)
                {
                    //名称颜色
                    string text = "[" + UICommon.GetEquipNameColor(QualityData)+"]" + m_data_name + "[-]";
                    // NGUI colour markup: the colour UICommon gives for QualityData goes in
                    // brackets before the name, and [-] ends it.
                    m_name.text = text;
                }
            }
        }

        public bool YuanFenData
        {
            get
            {
                return m_data_fenyuan;
            }
            set
            {
                m_data_fenyuan = value;
                if (m_yuanfen != null)
                {
                    // Visible only when both YuanFenData and ShowYuanFen are true; ShowYuanFen's
                    // setter applies the same rule.
                    m_yuanfen.gameObject.SetActive( m_data_fenyuan && ShowYuanFen  );
                }
            }
        }

        public bool LockData
        {
            get
            {
                return m_data_lock;
            }
            set
            {
                m_data_lock = value;
                if (m_lock != null)
                {
                    // Uses the same two-sided rule as the yuanfen sprite, here with ShowLock.
                    m_lock.gameObject.SetActive( m_data_lock && ShowLock);
                }
            }
        }

        //======================================================
        // 界面表现状态
        //======================================================
        public bool SelectState
        {
            get
            {
                return m_state_selectd;
            }
            set
            {
                // The state is stored even without a widget and is reapplied on the next InitData.
                m_state_selectd = value;
                if (m_selectedFrame != null)
                {
                    m_selectedFrame.gameObject.SetActive(m_state_selectd);
                }
            }
        }

        public bool ShowInnterStar
        {
            get
            {
                return m_state_showInnerStar;
            }
            set
            {
                m_state_showInnerStar = value;
                if (m_innerStarList != null)
                {
                    m_innerStarList.gameObject.SetActive(m_state_showInnerStar);
                }
            }
        }

        public bool ShowOutterStar
        {
            get
            {
                return m_state_showOutterStar;
            }
            set
            {
                m_state_showOutterStar = value;
                if (m_outterStarList != null)
                {
                    m_outterStarList.gameObject.SetActive(m_state_showOutterStar);
                }
            }
        }

        public bool ShowName
        {
            get
            {
                return m_state_showName;
            }
            set
            {
                m_state_showName = value;
                if (m_name != null)
                {
                    m_name.gameObject.SetActive(m_state_showName);
                }
            }
        }

        public bool ShowLevel
        {
            get
            {
                return m_state_showLevel;
            }
            set
            {
                m_state_showLevel = value;
                if (m_levelLabel != null)
                {
                    // A level of 1 or less hides the label even when ShowLevel is true. Setting
                    // LevelData later does not rerun this check, so assign ShowLevel again after
                    // changing the level.
                    if (m_data_level > 1)
                    {
                        m_levelLabel.gameObject.SetActive(m_state_showLevel);
                    }
                    else
                    {
                        m_levelLabel.gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// 缘分标志。
        /// </summary>
        public bool ShowYuanFen
        {
            get { return m_state_yuanfen; }
            set
            {
                m_state_yuanfen = value;
                if (m_yuanfen != null)
                {
                    m_yuanfen.gameObject.SetActive(YuanFenData && m_state_yuanfen);
                }
            }
        }

        /// <summary>
        /// 锁
        /// </summary>
        public bool ShowLock
        {
            get { return m_state_lock; }
            set
            {
                m_state_lock = value;
                if (m_lock != null)
                {
                    m_lock.gameObject.SetActive(LockData&&m_state_lock);
                }
            }
        }

        /// <summary>
        /// 装备设估值的name置底
        /// </summary>
        public void BottomName()
        {
            if (m_name != null)
            {
                // Fixed local position; the name stays there until something moves it again.
                m_name.transform.localPosition = new Vector3(0, -70, 0);
            }
        }

		private void SetClickCallBack(ClickCallBack callBack)
		{
			// Enables the frame's BoxCollider only when there is a callback, so equipment shown
			// without one ignores clicks.
			EnableCollider = callBack != null;
			m_callBack = callBack;
		}

		/// <summary>
		/// Reads false when m_frame or its BoxCollider is missing, and setting it is then ignored.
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
		/// Passes the Equip from the last InitData, which may be null, together with this icon.
		/// </summary>
		public void OnClickFrame()
		{
			if (m_callBack != null)
			{
				m_callBack(m_equip, this);
			}
		}
	}
}
