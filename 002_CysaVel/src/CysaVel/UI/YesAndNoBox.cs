/*
 * Two-button confirmation page. Either Init shows both buttons, hides the corner close button,
 * binds YesClick and NoClick by method name and stores the callback; the title overload also sets
 * the title and shows m_TextTipObj. Each click closes the page before reporting true or false. The
 * box also closes itself when shown while m_isOutOpen is false, and whenever another page opens
 * over it.
 */
using UnityEngine;
using UnityEngine.UI;
using CysaVel.UI;

namespace CysaVel.UI
{
    //两个按钮的弹出框
    public class YesAndNoBox : UIPage
    {

        //yes
        public UILabel m_LeftLb;

        //no
        public UILabel m_RightLb;

        //Yes
        public UIButton m_LeftBtn;

        //No
        public UIButton m_RightBtn;
        
        //遮罩
        public GameObject m_Mask;

        //右上角关闭
        public GameObject m_close;

        //内容
        public UILabel m_ContentLb;

        //标题
        public UILabel m_TitleLb;

        //文本对象
        public GameObject m_TextTipObj;
        
        //回调
        private BoxManager.BoxDel m_del;

        /// <summary>
        /// 整体
        /// </summary>
        public GameObject m_all;
       
        protected override void DoOpen()
        {
            base.DoOpen();
        }

        protected override void DoShow()
        {
            base.DoShow();
            // When m_isOutOpen is false, the page closes as soon as it is shown, with
            // IsNeedCloseAni cleared first.
            if (!m_isOutOpen)
            { 
                IsNeedCloseAni = false;
                Close();
            }
        }

        public void Init(string yes, string no, string content, BoxManager.BoxDel call, bool change = false)
        {
            BaseInit();
            // change puts yes on the right button and no on the left; the delegates bind by method
            // name, so the YesClick and NoClick names must stay as they are.
            if (change)
            {
                m_RightLb.text = yes;
                m_LeftLb.text = no;
                EventDelegate yesClik = new EventDelegate(base.gameObject.GetComponent<YesAndNoBox>(), "YesClick");
                m_RightBtn.onClick.Add(yesClik);
                EventDelegate noClik = new EventDelegate(base.gameObject.GetComponent<YesAndNoBox>(), "NoClick");
                m_LeftBtn.onClick.Add(noClik);
            }
            else
            {
                m_LeftLb.text = yes;
                m_RightLb.text = no;
                EventDelegate yesClik = new EventDelegate(base.gameObject.GetComponent<YesAndNoBox>(), "YesClick");
                m_LeftBtn.onClick.Add(yesClik);
                EventDelegate noClik = new EventDelegate(base.gameObject.GetComponent<YesAndNoBox>(), "NoClick");
                m_RightBtn.onClick.Add(noClik);   
            }
            m_del = call;
            m_ContentLb.text = content;
        }

        private void BaseInit()
        {
            m_close.gameObject.SetActive(false);
            m_LeftBtn.gameObject.SetActive(true);
            m_RightBtn.gameObject.SetActive(true);
        }

        public void Init(string yes, string no, string title, string content, BoxManager.BoxDel call, bool change = false)
        {
            BaseInit();
            // BaseInit runs twice on this path, once here and once inside the other Init, which
            // also sets the content and the callback.
            Init(yes, no, content, call, change);
            m_TitleLb.text = title;
            // Only this overload shows m_TextTipObj; the content-only Init leaves it as it was.
            m_TextTipObj.SetActive(true);
        }

        public void YesClick()
        {
            Close();
            if (m_del != null)
            {
                m_del(true);
            }
        }

        private void AddMaskAni()
        {
            TweenAlpha ta = UITools.AddTweenAni(m_Mask, UITools.TweenerType.ALPHA) as TweenAlpha;
            // Fades from the mask's current UISprite alpha to 0 over 0.2 s; m_Mask must carry a
            // UISprite, or this line throws.
            ta.from = ta.gameObject.GetComponent<UISprite>().alpha;
            ta.to = 0;
            ta.duration = 0.2f;
            ta.PlayForward();
        }

        public void NoClick()
        {
            Close();
            if (m_del != null)
            {
                m_del(false);
            }
        }

        public override void DoClose()
        {
            base.DoClose();
        }

        public override void OnCoverPageOpen(UIPage coverPage)
        {
            base.OnCoverPageOpen(coverPage);

            // Any page that opens over this box closes it.
            Close();
        }
    }
}
