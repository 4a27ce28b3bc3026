/*
 * Popup that shows a required currency amount with its icon, a description, an optional title and
 * two buttons. Init fills the labels, picks the sprite for the ShowEconomyEnum type, wires
 * YesClick and NoClick to the buttons by method name, and keeps the callback. Each click closes
 * the page and then reports true or false to that callback.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel.UI
{
    //带经济图标的弹出框
    public class UINeedEcomTwoBtnBox : UIPage
    {

        
        //need txt
        public UILabel m_NeedTitle;

        //need count
        public UILabel m_NeedCount;
        
        //need 图标
        public UISprite m_NeedSp;

        //说明
        public UILabel m_Decs;

        //遮罩
        public GameObject m_Mask;

        //yes
        public UILabel m_LeftLb;

        //no
        public UILabel m_RightLb;

        //Yes
        public UIButton m_LeftBtn;

        //No
        public UIButton m_RightBtn;

        //标题条
        public GameObject m_Title;

        //标题
        public UILabel m_TitleLb;

        //整体
        public GameObject m_All;

        //回调
        private BoxManager.BoxDel m_del;

        protected override void DoOpen()
        {
            base.DoOpen();
        }

        public void Init(string needTitle, ShowEconomyEnum needType, string needCount, string decs,  BoxManager.BoxDel call, string title = "", string yes = "", string no = "", bool change = false)
        {
            // Only an exact empty string selects the localized OK or cancel text; null is not
            // replaced and is passed on as the label text.
            if (yes == string.Empty)
            {
                yes = LanguageManager.Instance.GetText("common", "OK");
            }
            if (no == string.Empty)
            {
                no = LanguageManager.Instance.GetText("common", "cancel");
            }
            m_NeedTitle.text = needTitle;
            m_NeedCount.text = needCount;
            m_NeedSp.spriteName = UICommon.GetPlayerEconomyPathByShowType(needType);
            // Resizes the sprite to its native pixel size after its name changes.
            m_NeedSp.MakePixelPerfect();
            m_Decs.text = decs;
            // An empty title hides the whole title bar rather than showing a blank one.
            if (title == string.Empty)
            {
                m_Title.gameObject.SetActive(false);
            }
            else
            {
                m_Title.gameObject.SetActive(true);
                m_TitleLb.text = title;
            }

            // change swaps sides, putting yes on the right button and no on the left. The
            // EventDelegates bind by method name, so renaming YesClick or NoClick breaks the
            // buttons without a compile error.
            if (change)
            {
                m_RightLb.text = yes;
                m_LeftLb.text = no;
                EventDelegate yesClik = new EventDelegate(base.gameObject.GetComponent<UINeedEcomTwoBtnBox>(), "YesClick");
                m_RightBtn.onClick.Add(yesClik);
                EventDelegate noClik = new EventDelegate(base.gameObject.GetComponent<UINeedEcomTwoBtnBox>(), "NoClick");
                m_LeftBtn.onClick.Add(noClik);
            }
            else
            {
                m_LeftLb.text = yes;
                m_RightLb.text = no;
                EventDelegate yesClik = new EventDelegate(base.gameObject.GetComponent<UINeedEcomTwoBtnBox>(), "YesClick");
                m_LeftBtn.onClick.Add(yesClik);
                EventDelegate noClik = new EventDelegate(base.gameObject.GetComponent<UINeedEcomTwoBtnBox>(), "NoClick");
                m_RightBtn.onClick.Add(noClik);   
            }

            m_del = call;
        }

        

        public void YesClick()
        {
            // Close runs before the callback; with a null callback the click only closes the box.
            Close();
            if (m_del != null)
            {
                m_del(true);
            }
        }

        public void NoClick()
        {
            Close();
            if (m_del != null)
            {
                m_del(false);
            }
        }
    }

}
