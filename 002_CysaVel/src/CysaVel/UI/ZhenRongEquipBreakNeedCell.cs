/*
 * One row in the breakthrough material picker. It shows a goods icon, the goods name and the
 * experience that goods supplies, and it reports toggle changes to the page through a callback.
 * The saved toggle value filters out notifications that do not change the state.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class ZhenRongEquipBreakNeedCell : MonoBehaviour 
    {
        public delegate void ClickCallBack(int goodsId, bool toggleValue, ZhenRongEquipBreakNeedCell item);

        /// <summary>
        /// toggle
        /// </summary>
        public UIToggle m_Toggle;
        /// <summary>
        /// 道具模型
        /// </summary>
        public UIWidget m_Good;
        /// <summary>
        /// 名字
        /// </summary>
        public UILabel m_GoodName;
        /// <summary>
        /// 道具介绍
        /// </summary>
        public UILabel m_GoodDecs;
        /// <summary>
        /// 背景图片  为了使其进度条等拖动
        /// </summary>
        public UISprite m_Bg;

        private ClickCallBack m_callback;

        private bool m_saveToggleValue;

        private int m_GoodsID;

        /// <summary>
        /// 初始化
        /// </summary>
        public void InitData(int goodsId, ClickCallBack callBack)
        {
            m_GoodsID = goodsId;
            m_GoodName.text = Goods.GetGoodsModel(goodsId).goodsName;

            GoodsIcon needGoodIcon = IconFact.CreateGoodsIcon(goodsId);
            UITools.AddChildAutoDepth(needGoodIcon.gameObject, m_Good);
            needGoodIcon.SetIconScale(0.8f, 0.8f, 0.8f);

            // The description is the localized exp title followed by the experience this goods id
            // supplies.
            m_GoodDecs.text = "[ffeabf]" + LanguageManager.Instance.GetText("zhenRong", "exptitle") + "：[-]" + Equip.GetExpGoodsSupplyExps(goodsId);
            //勾选按钮组设置未0 这里实际使用checkbox  0没有定义
            m_Toggle.group = 0;
            //取消初始的OnToggle回调
            m_Toggle.startsActive = false;

            m_callback = callBack;
        }

        /// <summary>
        /// 设置toggle显示状态
        /// </summary>
        /// <param name="isShow"></param>
        public void SetToggleShow(bool isShow)
        {
            // The null check lets this run on a cell whose toggle is not assigned.
            if (m_Toggle != null)
            {
                m_Toggle.gameObject.SetActive(isShow);
            }
        }

        /// <summary>
        /// The setter stores the value in m_saveToggleValue before changing the toggle. If that
        /// change raises OnToggle, it finds no difference and skips the callback, so a value set
        /// here never reaches the callback.
        /// </summary>
        public bool ToggleValue
        {
            get
            {
                return m_Toggle.value;
            }
            set
            {
                m_saveToggleValue = value;
                m_Toggle.value = value;
            }
        }

        /// <summary>
        /// toggle回调
        /// </summary>
        /// <param name="toggleValue"></param>
        public void OnToggle(bool toggleValue)
        {
            // Only real changes pass; a repeat of the saved value returns without calling back.
            if (m_saveToggleValue == toggleValue)
            {
                //之前的值就是选择的值
                return;
            }

            m_saveToggleValue = toggleValue;
            if (m_callback != null)
            {
                m_callback(m_GoodsID, toggleValue, this);
            }
        }
    }
}
