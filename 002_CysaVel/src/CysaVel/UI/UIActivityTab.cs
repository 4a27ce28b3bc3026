/*
 * One tab button on the activity page, bound to an activity type. Init picks the selected and
 * unselected label sprites for the type, sizes them, and binds the red-dot tip. UIToggle then
 * calls OnBtnClick, which swaps the state objects and reports a selection through the handler
 * stored by Init. A type with no sprite mapping gets empty sprite names, logs an error and clears
 * IsCorrect, so callers can tell the tab is not usable.
 */
using System;
using UnityEngine;

namespace CysaVel.UI
{
    /// <summary>
    /// 活动页面的Tab
    /// </summary>
    public class UIActivityTab : MonoBehaviour
    {
        /// <summary>
        /// Toggle that drives this tab; OnBtnClick receives the toggle whose value changed.
        /// </summary>
        public UIToggle toggle;
        /// <summary>
        /// Shown while the tab is selected, with m_unactiveObj shown otherwise; Active keeps
        /// exactly one of the two on.
        /// </summary>
        public GameObject m_activeObj;
        public GameObject m_unactiveObj;
        /// <summary>
        /// Label sprites inside the two state objects; their names come from GetLabSprName in Init.
        /// </summary>
        public UISprite m_activeLabSpr;
        public UISprite m_unactiveLabSpr;
        /// <summary>
        /// Red-dot marker bound to this tab's activity type in Init.
        /// </summary>
        public UIRedTip m_redTip;

        private DictActivityTypeEnum m_type;
        /// <summary>
        /// Starts true and is only ever set to false, in the default branch of GetLabSprName;
        /// nothing here sets it back.
        /// </summary>
        private bool m_isCorrect = true;
        
        public DictActivityTypeEnum Type
        {
            get 
            { 
                return m_type; 
            }
            set 
            { 
                m_type = value; 
            }
        }
        public bool IsCorrect 
        { 
            get 
            { 
                return m_isCorrect; 
            } 
        }

        /// <summary>
        /// Invoked with this tab's type each time the tab becomes selected. Init must set it before
        /// the first selected click arrives, because OnBtnClick calls it directly.
        /// </summary>
        public Action<DictActivityTypeEnum> ReqTabSelect;

        /// <summary>
        /// 初始化一个Tab 每次选择点击Tab的时候执行回调函数Action
        /// </summary>
        public void Init(DictActivityTypeEnum type, Action<DictActivityTypeEnum> handler)
        {
            Type = type;
            ReqTabSelect = handler;

            // Both sprite names are set once here. Later selection changes only toggle the parent
            // objects and never touch these names.
            m_activeLabSpr.spriteName = GetLabSprName(Type,true);
            m_unactiveLabSpr.spriteName = GetLabSprName(Type,false);

            // Resizes each sprite to its atlas image, since different types use images of
            // different sizes.
            m_activeLabSpr.MakePixelPerfect();
            m_unactiveLabSpr.MakePixelPerfect();

            // Binds the red-dot tip to this type using the activity-tab display mode.
            m_redTip.InitActivityTab(type, TipRedShowType.ActivityTab);
        }

        /// <summary>
        /// OnBtnClick在UIToggle中被调用改变选中效果
        /// </summary>
        public void OnBtnClick(UIToggle to)
        {
            // Only a toggle turning on selects the tab and notifies the handler; turning off just
            // switches the visuals.
            if (to.value == true)
            {
                Active(true);
                ReqTabSelect(Type);
            }
            else
            {
                // Calls Active on the tab component found on the reported toggle's own game object
                // rather than on this instance; when the toggle belongs to this tab, they are the
                // same object.
                to.gameObject.GetComponent<UIActivityTab>().Active(false);
            }
        }

        /// <summary>
        /// 通过这个活动的类型找到对应的Tab图片
        /// </summary>
        private string GetLabSprName(DictActivityTypeEnum type, bool isActive)
        {
            // Empty remains the result for any type without a case below.
            string strName = String.Empty;
            // Every listed type yields its own pair of sprite names, one when isActive is true and
            // one when it is false. Adding a new activity type means adding a case here, or its
            // tab falls into the default branch.
            switch (type)
            {
                case DictActivityTypeEnum.CHARGE_GIFT_ONCE:
                    if (isActive)
                    {
                        strName = "huodong_txt_chongzhisongli2";
                    }
                    else
                    {
                        strName = "huodong_txt_chongzhisongli1";
                    }
                    break;
                case DictActivityTypeEnum.CHARGE_GIFT_ALL:
                    if (isActive)
                    {
                        strName = "huodong_img_leichonghaoli2";
                    }
                    else
                    {
                        strName = "huodong_img_leichonghaoli1";
                    }
                    break;
                case DictActivityTypeEnum.CONSUME_GIFT:
                    if (isActive)
                    {
                        strName = "huodong_txt_xiaofeisongli2";
                    }
                    else
                    {
                        strName = "huodong_txt_xiaofeisongli1";
                    }
                    break;
                case DictActivityTypeEnum.CHARGE_WELFARE:
                    if (isActive)
                    {
                        strName = "huodong_txt_chongzhifeili2";
                    }
                    else
                    {
                        strName = "huodong_txt_chongzhifeili1";
                    }
                    break;
                case DictActivityTypeEnum.DAY_CHARGE_WELFARE:
                    if (isActive)
                    {
                        strName = "huodong_txt_meirihaoli2";
                    }
                    else
                    {
                        strName = "huodong_txt_meirihaoli1";
                    }
                    break;
                case DictActivityTypeEnum.FAMOUS_HERO:
                    if (isActive)
                    {
                        strName = "huodong_img_03";
                    }
                    else
                    {
                        strName = "huodong_img_05";
                    }
                    break;
                case DictActivityTypeEnum.LEVEL_GIFT:
                    if (isActive)
                    {
                        strName = "huodong_txt_dengjilibao2";
                    }
                    else
                    {
                        strName = "huodong_txt_dengjilibao1";
                    }
                    break;
                case DictActivityTypeEnum.GROW_PLAN:
                    if (isActive)
                    {
                        strName = "huodong_txt_chengzhangjihua2";
                    }
                    else
                    {
                        strName = "huodong_txt_chengzhangjihua1";
                    }
                    break;
                case DictActivityTypeEnum.MONTH_SIGN:
                    if (isActive)
                    {
                        strName = "huodong_txt_meiyueqiandao2";
                    }
                    else
                    {
                        strName = "huodong_txt_meiyueqiandao1";
                    }
                    break;
                case DictActivityTypeEnum.WEALTH_BOX:
                    if (isActive)
                    {
                        strName = "huodong_img_02";
                    }
                    else
                    {
                        strName = "huodong_img_06";
                    }
                    break;
                case DictActivityTypeEnum.MEMBERSHIP_SHOP:
                    if (isActive)
                    {
                        strName = "huodong_img_04";
                    }
                    else
                    {
                        strName = "huodong_img_01";
                    }
                    break;
                case DictActivityTypeEnum.TOTAL_LOGIN:
                    if (isActive)
                    {
                        strName = "huodong_txt_leijidenglu2";
                    }
                    else
                    {
                        strName = "huodong_txt_leijidenglu1";
                    }
                    break;
                case DictActivityTypeEnum.EXCHANGE_ACTIVITY:
                    if (isActive)
                    {
                        strName = "huodong_txt_daojuduihuan2";
                    }
                    else
                    {
                        strName = "huodong_txt_daojuduihuan1";
                    }
                    break;
                case DictActivityTypeEnum.CROWDFUNDING_ACTIVITY:
                    if (isActive)
                    {
                        strName = "huodong_img_yiyuangou2";
                    }
                    else
                    {
                        strName = "huodong_img_yiyuangou1";
                    }
                    break;
                case DictActivityTypeEnum.COUNT_ACTIVITY:
                    if (isActive)
                    {
                        strName = "huodong_img_tongjihuodong2";
                    }
                    else
                    {
                        strName = "huodong_img_tongjihuodong1";
                    }
                    break;
                case DictActivityTypeEnum.COUNT_WELFARE:
                    if (isActive)
                    {
                        strName = "huodong_img_fuli_02";
                    }
                    else
                    {
                        strName = "huodong_img_fuli_01";
                    }
                    break;
                // For an unknown type the tab is flagged through IsCorrect and an error naming the
                // type is logged. Because Init calls this method twice, one unknown type produces
                // two log entries.
                default:
                    m_isCorrect = false;
                    LogFact.Inst().LogError(string.Format("Error!! --Here are not have this option:{0}, {1}", type, LanguageManager.Instance.GetText("activity", "errorTabTip")));
                    break;
            }
            return strName;
        }

        /// <summary>
        /// 初始化Tab时候的直接修改Tab的状态
        /// </summary>
        public void Active(bool isActive)
        {
            // Only switches the two state objects and never raises ReqTabSelect, so it can set an
            // initial state without triggering a selection.
            if (isActive)
            {
                m_activeObj.SetActive(true);
                m_unactiveObj.SetActive(false);
            }
            else
            {
                m_activeObj.SetActive(false);
                m_unactiveObj.SetActive(true);
            }
        }
    }
}
