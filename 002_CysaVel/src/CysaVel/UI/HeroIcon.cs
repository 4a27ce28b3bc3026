/*
 * Shows one hero portrait with a level label, an inner star row, a boss marker and win/fail badges
 * on top of the IconTemplate base. InitData and UpdateData write the hero fields through the Level
 * and Star setters, which redraw at once. They then set the portrait and click callback from the
 * hero table. The Show properties keep a flag and toggle the matching child, and InitData
 * reapplies those flags after each data load. Monster press tips are created and released through
 * m_Tip, which OnDestroy also clears.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class HeroIcon : IconTemplate
    {
        /// <summary>
        /// Negative gap added to the star sprite width, so neighbouring inner stars overlap by 12
        /// units.
        /// </summary>
        private const int INEER_STAR_DIS = -12;

        /// <summary>
        /// 1.点击事件 对每个子类事件处理，父类容器注册事件。最直观有点是逻辑分明方便查找
        /// 比如：使用脚本组件对容器赋值，容器绑定，注册， 比较麻烦
        /// 
        /// 2.绑定事件到控件上。优势简单明了方便实现
        /// 
        /// 3.绑定事件到menu下，menu管理所有点击对象。由menu派发源对象给父类游乐回自己处理。缺点是事件派发不明显但比较省事。
        /// </summary>
        //点击回调
        public delegate void ClickCallBack(int heroId, HeroIcon icon);

        //当前等级
        public UILabel m_level;
        //当前内星
        public GameObject m_innerStarList;
        //点击回调
        private ClickCallBack m_callBack;

        //boss标志图片
        public UISprite m_boss;
        //英雄Id
        private int m_data_heroId;
        //等级
        private int m_data_level;
        //品质
        private int m_data_quality;
        //星数
        private int m_data_star;

        /**连胜标志图*/
        public UISprite m_rightWin;
        public UISprite m_leftWin;

        //状态数据
        //是否显示Level
        private bool m_state_level = false;
        //是否显示内星数量
        private bool m_state_innerStarList = false;
        //是否显示boss
        private bool m_state_boss = false;


        /// <summary>
        /// Monster id used by OpenMonsterTip; SetShowMonsterTip sets it.
        /// </summary>
        private int m_MonsterId;

		/// <summary>
		/// Holds at most one open tip. It is replaced on each press and released on press end or
		/// destroy.
		/// </summary>
		private UITipsDecs m_Tip;
        //////////////////////////////
        //数据初始化
        ////////////////////////////
        public void InitData(int heroId, int level, int quality, int star, ClickCallBack callBack = null)
        {
            // The flags default to false, so a fresh icon hides the level, inner stars and boss
            // marker until a caller sets ShowLevel, ShowInnerStar or ShowBoss. The flags carry
            // over to later InitData calls.
            UpdateData(heroId, level, quality, star, callBack);
            //状态更新
            ShowLevel = m_state_level;
            ShowInnerStar = m_state_innerStarList;
            ShowBoss = m_state_boss;

        }

        public void InitData(Hero hero, ClickCallBack callBack = null)
        {
            // Copies the id, level, quality and star from the Hero, so hero must not be null.
            InitData(hero.Id, hero.Level, hero.Quality, hero.Star, callBack);
        }

        /////////////////////
        //状态数据存取
        ////////////////////

        //是否显示等级
        public bool ShowLevel
        {
            get { return m_state_level; }

            set
            {
                m_state_level = value;

                if (m_level != null)
                {
                    m_level.gameObject.SetActive(m_state_level);
                }
            }
        }

        // 是否显示内星数量
        public bool ShowInnerStar
        {
            get
            {
                return m_state_innerStarList;
            }

            set
            {
                m_state_innerStarList = value;

                if (m_innerStarList != null)
                {
                    m_innerStarList.SetActive(m_state_innerStarList);
                }
            }
        }

        //是否显示boss
        //设置是否显示boss标志
        public bool ShowBoss
        {
            get { return m_state_boss; }
            set
            {
                m_state_boss = value;

                if (m_boss != null)
                {
                    m_boss.gameObject.SetActive(m_state_boss);
                }
            }
        }

        /// <summary>
        /// 英雄等级
        /// </summary>
        public int Level
        {
            get { return m_data_level; }
            set
            {
                // The label text updates even while ShowLevel keeps the label hidden.
                m_data_level = value;

                if (m_level != null)
                {
                    m_level.text = m_data_level.ToString();
                }
            }
        }

        public int Star
        {
            get { return m_data_star; }

            // Rebuilds the inner star row from scratch on every set: the old starBar is removed,
            // and the hidden "star" child is cloned once per star into a new centered starBar. The
            // hero frame is then chosen from the star value, even when there is no star list.
            set
            {
                m_data_star = value;

                if (m_innerStarList != null)
                {

                    // The old row is destroyed immediately rather than deferred, so a second set
                    // in the same frame cannot find the old starBar.
                    Transform starBar = m_innerStarList.transform.FindChild("starBar");
                    if (starBar != null)
                        GameObject.DestroyImmediate(starBar.gameObject);

                    GameObject baegObj = new GameObject("starBar");
                    baegObj.transform.parent = m_innerStarList.transform;
                    baegObj.transform.localScale = Vector3.one;

                    // The "star" child is a template. It is cloned and then deactivated, and later
                    // rebuilds can still find it because Transform lookup also returns inactive
                    // children.
                    Transform innerStar_ = m_innerStarList.transform.FindChild("star");
                    if (innerStar_)
                    {
                        GameObject star_ = innerStar_.gameObject;

                        float width = 0;
                        float height = 0;
                        UISprite tempSprite = star_.GetComponent<UISprite>();
                        width = tempSprite.localSize.x;
                        height = tempSprite.localSize.y;
                        //设置颜色
                        tempSprite.spriteName = UICommon.GetHeroStarSpritName(m_data_star);

                        // curStar comes from UICommon and decides how many clones are made; 0 or
                        // less makes none.
                        int curStar = UICommon.GetHeroCurStar(m_data_star);
                        //显示内星道具
                        for (int i = 1; i <= curStar; ++i)
                        {
                            GameObject innerStar = (GameObject)GameObject.Instantiate(star_, star_.transform.position, star_.transform.rotation);


                            innerStar.transform.parent = baegObj.transform;
                            // Example: a sprite width of 30 gives a spacing of 30 + (-12) = 18, so
                            // three stars sit at x 0, 18 and 36.
                            innerStar.transform.localPosition = new Vector3((i - 1) * (width + INEER_STAR_DIS), 0, 0);
                            innerStar.transform.localScale = Vector3.one;
                            innerStar.SetActive(true);
                        }

                        // Shifts the row back by half its span to center it. For three stars at
                        // spacing 18 the bar moves to -18, which places the stars at -18, 0 and
                        // 18.
                        baegObj.transform.localPosition = new Vector3(-0.5f * (curStar - 1) * (INEER_STAR_DIS + width), 0, 0);

                        star_.SetActive(false);
                    }
                }
                //设置英雄星级框
                FrameName = UICommon.GetHeroFrame(m_data_star);
            }
        }

        //是否标记显示胜利或失败
        public void ShowWinOrFail(int direction, bool isWin)
        {
            //战斗方向，0是攻方(左边)，其他是防守方（右边）
            if (direction == 0)
            {
                // Only the badge on the given side is set and shown; the other badge is left as it
                // was.
                if (isWin)
                {
                    m_leftWin.spriteName = "zhengba_img_24";
                }
                else
                {
                    m_leftWin.spriteName = "zhengba_img_25";
                }

                m_leftWin.gameObject.SetActive(true);
            }
            else
            {
                if (isWin)
                {
                    m_rightWin.spriteName = "zhengba_img_24";
                }
                else
                {
                    m_rightWin.spriteName = "zhengba_img_25";
                }

                m_rightWin.gameObject.SetActive(true);
            }
        }

        public void UpdateData(Hero hero, ClickCallBack callBack = null)
        {
            UpdateData(hero.Id, hero.Level, hero.Quality, hero.Star, callBack);
        }

        /// <summary>
        /// Level and Star are applied before the hero lookup, so their display updates even for an
        /// unknown id. The portrait, square shape and click callback are set only when the hero
        /// table has an entry.
        /// </summary>
        public void UpdateData(int heroId, int level, int quality, int star, ClickCallBack callBack = null)
        {
            m_data_heroId = heroId;
            Level = level;
            m_data_quality = quality;
            Star = star;

            DictHero.Model heroModel = Hero.GetModel(heroId);
            if (heroModel == null)
            {
                return;
            }

            string icon = UICommon.GetHeroIcon(heroId);
            UpdateIcon(icon, UIIconTexture.IconType.HERO);
            SetIconShape(IconTemplate.ShapeType.SQUARE);

            SetClickCallBack(callBack);

        }

        /// <summary>
        /// Makes the frame pressable and hooks OpenMonsterTip to its press event.
        /// </summary>
        public void SetShowMonsterTip(int monsterID)
        {
            m_MonsterId = monsterID;

            EnableCollider = true;

            UIEventListener.Get(m_frame.gameObject).onPress += OpenMonsterTip;
        }

        /// <summary>
        /// On press down, any open tip is replaced with a monster tip for m_MonsterId. On release,
        /// the tip is closed.
        /// </summary>
        void OpenMonsterTip(GameObject g, bool iscan)
        {
            if (iscan)
            {
                if (m_Tip != null)
                {
                    m_Tip.Release();
                    m_Tip = null;
                }

                m_Tip = MonoInstance<TipsMananger>.Instance.CreatMonsterTips(this.gameObject, m_MonsterId);
            }
            else
            {
				if(m_Tip !=null)
				{
					m_Tip.Release();
					m_Tip = null;
				}

            }


        }

        public void OnDestroy()
        {
			if(m_Tip !=null)
			{
				m_Tip.Release();
				m_Tip = null;
			}
        }
        //设定点击回调
        private void SetClickCallBack(ClickCallBack callBack)
        {
            // A null callback disables the frame collider, so the icon stops taking clicks.
            EnableCollider = (callBack != null);
            m_callBack = callBack;
        }

        /// <summary>
        /// Reads and writes the BoxCollider on m_frame. It reports false, and ignores writes, when
        /// the frame or the collider is missing.
        /// </summary>
        public bool EnableCollider
        {
            get
            {
                if (m_frame == null)
                    return false;

                BoxCollider Bcollider = m_frame.GetComponent<BoxCollider>();
                if (Bcollider == null)
                    return false;

                return Bcollider.enabled;
            }
            set
            {
                if (m_frame == null)
                    return;

                BoxCollider Bcollider = m_frame.GetComponent<BoxCollider>();
                if (Bcollider != null)
                {
                    Bcollider.enabled = value;
                }
            }
        }

        /// <summary>
        /// Passes the stored hero id and this icon to the callback. With no callback, a click does
        /// nothing.
        /// </summary>
        public void OnClickFrame()
        {
            if (m_callBack != null)
            {
                m_callBack.Invoke(m_data_heroId, this);
            }
        }
    }
}
