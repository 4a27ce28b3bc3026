/*
 * Renders one goods entry as an icon. It can add a count, a required count, a name, a shortage
 * tag, an add button and press tips on top of the IconTemplate base drawing. InitData or
 * InitDataByType stores the goods id, sets the artwork and resets the count, add button and click
 * state, so the later setters should follow one of them. The count setters store a display mode
 * plus the current and needed counts, then UpdateNumShow redraws the label, gray tint and add
 * button from those fields. The _Sync variants register OnSyncGoodsNum with UserManager so the
 * count follows inventory changes, and the plain setters and OnDestroy unregister it again.
 */
using System;
using UnityEngine;

namespace CysaVel.UI
{
    public class GoodsIcon : IconTemplate
    {
        public UISprite m_addIcon;//跳转获得按钮
        public UILabel m_numLabel;//道具个数
        public UISprite m_lingIcon;//品阶图片

        public UILabel m_name;//道具名称
        /// <summary>
        /// Shortage tag next to the name. SetName toggles it, and it stays hidden unless
        /// ShowGoodsName turned shortage marking on.
        /// </summary>
        public UILabel m_noenough;

        /// <summary>
        /// Caller's click handler. OnClickFrame runs it only while get-info mode is off.
        /// </summary>
        private ClickCallBack m_callBack;
        //道具id
        private int m_data_goodsId;
        //道具类型
        private Type m_data_type;
        //道具当前数量
        private int m_data_curNum;
        //道具需求数量
        private int m_data_needNum;
        //是否同步刷新更新道具数量
        private bool m_data_sync;
        //是否自动置灰
        private bool m_data_autoGray = true;

        /// <summary>
        /// When true, OnClickFrame opens the get-info page instead of running the click callback.
        /// Both init methods clear it.
        /// </summary>
        private bool m_isShowGetInf = false;
        /// <summary>
        /// Count passed to the get-info page; SetShowGetInfo sets it.
        /// </summary>
        private int m_needCount;

        /// <summary>
        /// Tip created on press and released on press end, on a new press or in OnDestroy, so at
        /// most one is held at a time.
        /// </summary>
        private UITipsDecs m_Tip;

        public delegate void ClickCallBack(int goodsId, GoodsIcon icon);

        /// <summary>
        /// Display mode read by UpdateNumShow. Normal is the default and draws no count, Num draws
        /// only the current count, and NumAndNeedNum draws current/needed.
        /// </summary>
        private enum Type
        {
            Normal = 0,
            Num = 1,
            NumAndNeedNum = 2,
        }

        //初始化道具数据（非获取物品）
        public void InitData(int goodsId, ClickCallBack callBack = null)
        {
            // The id is stored before the lookup, so even without a goods table entry the later
            // count and name calls use this id. The artwork and visibility resets below are
            // skipped in that case.
            m_data_goodsId = goodsId;
            m_isShowGetInf = false;
            DictGoods.Model goodsModel = Goods.GetGoodsModel(goodsId);

            if (goodsModel == null)
            {
                return;
            }
            //设置品质背景框、装饰
            string quaFrame = UICommon.GetQualityFrame(goodsModel.goodsQualityId);
            string quaBg = UICommon.GetQualityBg(goodsModel.goodsQualityId);
            string quaSpecial = UICommon.GetGoodsIconName(goodsModel.resourceName);

            Init(quaFrame, quaBg, quaSpecial, UIIconTexture.IconType.GOODS);

            //默认隐藏数量
            SetNumShow(false);
            //默认隐藏增加按钮
            SetAddIcon(false);

            // The quality marker is hidden for plain goods; InitDataByType shows it instead.
            m_lingIcon.gameObject.SetActive(false);

            //是否设定点击回调
            SetClickCallBack(callBack);
        }

        //初始化道具数据（非获取物品）
        public void InitDataByType(int goodsId, UIIconTexture.IconType type, ClickCallBack callBack = null)
        {
            // Draws the goods as a hero portrait. It needs both a goods entry and a hero entry
            // under the same id, and it returns before touching the artwork when either is
            // missing.
            m_data_goodsId = goodsId;
            m_isShowGetInf = false;
            DictGoods.Model goodsModel = Goods.GetGoodsModel(goodsId);

            if (goodsModel == null)
            {
                return;
            }

            DictHero.Model heroModel = Hero.GetModel(goodsId);

            if (heroModel == null)
            {
                return;
            }

            //设置品质背景框、装饰
            string quaFrame = UICommon.GetQualityFrame(goodsModel.goodsQualityId);
            string quaBg = UICommon.GetQualityBg(goodsModel.goodsQualityId);
            string quaSpecial = string.Empty;

            // The resource name is used only when Convert.IsNumber accepts it. It is passed
            // through Convert.ToInt and back to text before it gets the "hero_icon_" prefix. Any
            // other name leaves the icon uninitialized.
            if (Convert.IsNumber(goodsModel.resourceName))
            {
                quaSpecial = Convert.ToInt(goodsModel.resourceName).ToString();
            }


            if (quaSpecial == string.Empty)
                return;

            string quaSpecial2 = "hero_icon_" + quaSpecial;

            Init(quaFrame, quaBg, quaSpecial2, type);
            // Portrait icons are forced to 90 by 90, whatever the prefab size.
            SetWidget(90, 90);
            //默认隐藏数量
            SetNumShow(false);
            //默认隐藏增加按钮
            SetAddIcon(false);
            m_lingIcon.gameObject.SetActive(true);
            //是否设定点击回调
            SetClickCallBack(callBack);
        }


        //设置显示数量并显示
        public void SetNum(int num, bool autoGray = true)
        {
            // Fixed-count mode. A live sync subscription is dropped first, so a later inventory
            // change cannot overwrite the number given here.
            m_data_type = Type.Num;
            m_data_curNum = num;
            m_data_autoGray = autoGray;
            if (m_data_sync)
            {
                UserManager.Instance.UnRegisterGoodsUpdate(OnSyncGoodsNum);
            }
            m_data_sync = false;
            SetNumShow(true);
            UpdateNumShow();
        }

        /// <summary>
        /// Turns get-info mode on or off together with the collider. Call it after InitData,
        /// because InitData clears the flag and sets the collider from the callback.
        /// </summary>
        public void SetShowGetInfo(bool isShow, int needCount = 0)
        {
            m_isShowGetInf = isShow;

            EnableCollider = isShow;

            m_needCount = needCount;
        }

        /// <summary>
        /// Makes the frame pressable and hooks OpenGoodsTip to its press event.
        /// </summary>
        public void SetShowGoodsTip()
        {
            EnableCollider = true;

            UIEventListener.Get(m_frame.gameObject).onPress += OpenGoodsTip;
        }

        /// <summary>
        /// On press down, any open tip is replaced with a new goods tip that carries the needed
        /// count. On release, the tip is closed.
        /// </summary>
        void OpenGoodsTip(GameObject g, bool iscan)
        {
            if (iscan)
            {
                if (m_Tip != null)
                {
                    m_Tip.Release();
                    m_Tip = null;
                }

                m_Tip = MonoInstance<TipsMananger>.Instance.CreatGoodsTips(this.gameObject, 2, m_data_goodsId, m_data_needNum);
            }
            else
            {
                if (m_Tip != null)
                {
                    m_Tip.Release();
                    m_Tip = null;
                }
            }


        }
        //设置显示数量并及时刷新并显示
        public void SetNum_Sync(bool autoGray = true)
        {
            m_data_type = Type.Num;
            // The starting count is read from GoodsManager at once; after that, OnSyncGoodsNum
            // keeps it current.
            m_data_curNum = GoodsManager.Instance.GetGoodsNum(m_data_goodsId);
            m_data_autoGray = autoGray;
            m_data_sync = true;

            UserManager.Instance.RegisterGoodsUpdate(OnSyncGoodsNum);

            SetNumShow(true);
            UpdateNumShow();
        }

        //设置带规定数量的数量显示
        public void SetNumAndNeedNum(int curNum, int needNum, bool autoGray = true)
        {
            m_data_type = Type.NumAndNeedNum;
            m_data_curNum = curNum;
            m_data_needNum = needNum;
            m_data_autoGray = autoGray;
            if (m_data_sync)
            {
                UserManager.Instance.UnRegisterGoodsUpdate(OnSyncGoodsNum);
            }
            m_data_sync = false;
            SetNumShow(true);
            UpdateNumShow();
        }

        //设置带规定数量的数量显示并及时刷新并显示
        public void SetNumAndNeedNum_Sync(int needNum, bool autoGray = true)
        {
            m_data_type = Type.NumAndNeedNum;
            m_data_curNum = GoodsManager.Instance.GetGoodsNum(m_data_goodsId);
            m_data_needNum = needNum;
            m_data_autoGray = autoGray;
            m_data_sync = true;

            UserManager.Instance.RegisterGoodsUpdate(OnSyncGoodsNum);

            SetNumShow(true);
            UpdateNumShow();
        }

        //更新当前数量并根据设置刷新显示例如带有数量和需求数量的设置下
        public void UpdateCurNum(int curNum)
        {
            // Redraws only when the count actually changes. OnSyncGoodsNum feeds it the fresh
            // inventory count.
            if (m_data_curNum != curNum)
            {
                m_data_curNum = curNum;
                UpdateNumShow();
            }
        }

        //设置按钮显示
        public void SetAddIcon(bool show)
        {
            if (m_addIcon != null)
            {
                m_addIcon.gameObject.SetActive(show);
            }
        }

        //设置数量显示
        public void SetNumShow(bool show)
        {
            if (m_numLabel != null)
            {
                m_numLabel.gameObject.SetActive(show);
            }
        }

        //设定点击回调
        private void SetClickCallBack(ClickCallBack callBack)
        {
            // Clickability follows the callback: passing null disables the frame collider, so the
            // icon stops taking clicks.
            EnableCollider = (callBack != null);
            m_callBack = callBack;
        }

        /// <summary>
        /// Reads and writes the BoxCollider on m_frame. The getter reports false when the frame or
        /// the collider is missing, and in that case the setter does nothing.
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

        public void OnClickFrame()
        {
            // Get-info mode takes priority over the click callback. With neither set, a click does
            // nothing.
            if (m_isShowGetInf)
            {
                OpenGetGoodsInfo();
            }
            else if (m_callBack != null)
            {
                m_callBack(m_data_goodsId, this);
            }
        }

        //打开物品信息获取界面
        private void OpenGetGoodsInfo()
        {
            UICommon.OpenGoodsGetInfoPage(m_data_goodsId, m_needCount);
        }
        //刷新道具信息回调
        public void OnSyncGoodsNum()
        {
            UpdateCurNum(GoodsManager.Instance.GetGoodsNum(m_data_goodsId));
        }

        //更新显示内容
        protected void UpdateNumShow()
        {
            // Normal mode matches no case and leaves the label as it was. In Num mode with
            // autoGray on, a count of 0 clears the label, grays the icon and shows the add button.
            // A positive count shows the formatted count, resets the color and hides the button.
            switch (m_data_type)
            {
                case Type.Num:
                    {
                        if (m_data_curNum > 0)
                        {
                            UpdateNumLabel(UITools.GetGoodsIconShowNum(m_data_curNum, 9999));
                            if (m_data_autoGray)
                            {
                                ResetColor();
                                SetAddIcon(false);
                            }
                        }
                        else
                        {
                            UpdateNumLabel(string.Empty);
                            if (m_data_autoGray)
                            {
                                SetGray();
                                SetAddIcon(true);
                            }
                        }
                        break;
                    }
                case Type.NumAndNeedNum:
                    {
                        // SetName runs on every refresh here so that the shortage tag follows the
                        // count.
                        SetName();
                        // Example: current 3 and needed 5 give "3/5" with the 3 inside the
                        // shortage color tag, then gray and the add button. A current count of 5
                        // or more uses the other color tag and resets the color. Only the current
                        // count sits inside the tag, because "[-]" closes it before the slash.
                        if (m_data_curNum < m_data_needNum)
                        {
                            UpdateNumLabel("[DE5454]" + m_data_curNum.ToString() + "[-]" + "/" + m_data_needNum.ToString());
                        }
                        else
                        {
                            UpdateNumLabel("[64E591]" + m_data_curNum.ToString() + "[-]" + "/" + m_data_needNum.ToString());
                        }

                        if (m_data_curNum < m_data_needNum)
                        {
                            if (m_data_autoGray)
                            {
                                SetGray();
                                SetAddIcon(true);
                            }
                        }
                        else
                        {
                            if (m_data_autoGray)
                            {
                                ResetColor();
                                SetAddIcon(false);
                            }
                        }
                        break;
                    }
            }
        }

        //更新显示显示文字
        protected void UpdateNumLabel(string str)
        {
            if (m_numLabel != null)
            {
                m_numLabel.text = str;
            }
        }

        /// <summary>
        /// 显示物品名字 
        /// </summary>
        /// <param name="isShow">是否显示</param>
        /// <param name="isShowEnough">显示足够 不足的标记</param>
        public void ShowGoodsName(bool isShow, bool isShowEnough = false)
        {
            // m_name must be assigned on the prefab, since it is used without a null check.
            m_name.gameObject.SetActive(isShow);
            // Stored so that later refreshes through SetName keep honoring the shortage flag.
            m_isShowNeedEnough = isShowEnough;
            if (isShow)
            {
                // In NumAndNeedNum mode, SetName also updates the shortage tag; the other modes
                // only write the colored name.
                if (m_data_type == Type.NumAndNeedNum)
                {
                    SetName();
                }
                else
                {
                    string color = string.Empty;
                    string name = string.Empty;
                    DictGoods.Model goodsModel = Goods.GetGoodsModel(m_data_goodsId);
                    if (goodsModel != null)
                    {
                        color = UICommon.GetGoodsQuaColor(goodsModel.goodsQualityId);
                        name = Goods.GetGoodsModel(m_data_goodsId).goodsName;
                    }
                    // With no goods entry, both color and name stay empty, which gives an empty
                    // colored tag.
                    m_name.text = "[" + color + "]" + name + "[-]";
                }
            }
        }
        /// <summary>
        /// Set by ShowGoodsName. It is false by default, which keeps the shortage tag hidden.
        /// </summary>
        private bool m_isShowNeedEnough;
        void SetName()
        {
            if (m_isShowNeedEnough)
            {
                // The shortage tag is shown while goods are short and hidden once enough are held.
                if (m_data_curNum < m_data_needNum)
                {
                    m_noenough.gameObject.SetActive(true);
                    m_noenough.text = "[de5454]（" + LanguageManager.Instance.GetText("common", "noenough") + "）[-]";
                }
                else
                {
                    m_noenough.gameObject.SetActive(false);
                }

            }
            else
            {
                m_noenough.gameObject.SetActive(false);
            }

            string color = string.Empty;
            string name = string.Empty;
            DictGoods.Model goodsModel = Goods.GetGoodsModel(m_data_goodsId);
            if (goodsModel != null)
            {
                color = UICommon.GetGoodsQuaColor(goodsModel.goodsQualityId);
                name = goodsModel.goodsName;
            }
            m_name.text = "[" + color + "]" + name + "[-]";
        }

        /// <summary>
        /// Drops the inventory subscription and any open tip so that neither outlives the icon.
        /// </summary>
        public  void OnDestroy()
        {
            if (m_data_sync)
            {
                UserManager.Instance.UnRegisterGoodsUpdate(OnSyncGoodsNum);
            }

            if (m_Tip != null)
            {
                m_Tip.Release();
                m_Tip = null;
            }
        }
    }
}
