/*
 * A two-button confirmation page, built on UIPage, that reports the player's choice as true or
 * false through a BoxManager.BoxDel callback. Init writes the button captions and hooks YesClick
 * and NoClick to the buttons by method name. When change is set, the two sides are swapped. It
 * registers for the hero-reborn scene event on open and unregisters on close. A page opened
 * without m_isOutOpen closes at once, with its close animation turned off.
 */
using UnityEngine;
using CysaVel.UI;
namespace CysaVel.UI
{
    public class RebornNoticeBox : UIPage
    {
        public UILabel m_LeftLb;

        public UILabel m_RightLb;

        public UIButton m_LeftBtn;

        public UIButton m_RightBtn;

        public GameObject m_Mask;

        public UILabel m_ContentLb;

        public UILabel m_TitleLb;

        public GameObject m_TextTipObj;

        public GameObject m_all;

        /// <summary>
        /// The callback given to Init, which can be null. It is called after the box is closed.
        /// </summary>
        BoxManager.BoxDel m_del;

        protected override void DoOpen()
        {
            base.DoOpen();
            // Must stay paired with the UnRegister in DoClose and use the same handler.
            SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_HeroReboen, CloseScene);
        }

        protected override void DoShow()
        {
            base.DoShow();
            if (!m_isOutOpen)
            {//是直接显示，而不走Ani,就直接 
                // Clearing IsNeedCloseAni before Close skips the close animation for this
                // immediate close.
                this.IsNeedCloseAni = false;
                Close();
            }
        }

        public void Init(string yes, string no, string content, BoxManager.BoxDel call, bool change = false)
        {
            // When change is true, yes goes on the right button and no on the left. Each call
            // appends delegates to onClick rather than replacing them, so Init is meant to run
            // once per box.
            if (change)//换一下顺序
            {
                m_RightLb.text = yes;
                m_LeftLb.text = no;

                // NGUI finds the target method by this string, so renaming YesClick or NoClick
                // breaks the wiring.
                EventDelegate addDel = new EventDelegate(gameObject.GetComponent<RebornNoticeBox>(), "YesClick");
                m_RightBtn.onClick.Add(addDel);

                EventDelegate addDel2 = new EventDelegate(gameObject.GetComponent<RebornNoticeBox>(), "NoClick");
                m_LeftBtn.onClick.Add(addDel2);
            }
            else
            {
                m_LeftLb.text = yes;
                m_RightLb.text = no;


                EventDelegate addDel = new EventDelegate(gameObject.GetComponent<RebornNoticeBox>(), "YesClick");
                m_LeftBtn.onClick.Add(addDel);
                EventDelegate addDel2 = new EventDelegate(gameObject.GetComponent<RebornNoticeBox>(), "NoClick");
                m_RightBtn.onClick.Add(addDel2);
            }

            m_del = call;

            m_ContentLb.text = content;

        }

        public void Init(string yes, string no, string title, string content, BoxManager.BoxDel call, bool change = false)
        {
            // Reuses the four-argument setup, then adds the title and makes the tip object
            // visible.
            Init(yes, no, content, call, change);
            m_TitleLb.text = title;
            m_TextTipObj.SetActive(true);
        }

        public void YesClick()
        {
            // The box closes first, and then the callback receives true.
            Close();
            if (m_del != null)
            {
                m_del(true);
            }

        }
        void AddMaskAni()
        {
            // Fades the mask from the sprite's current alpha down to 0 over 0.2 s.
            TweenAlpha ann = UITools.AddTweenAni(m_Mask, UITools.TweenerType.ALPHA) as TweenAlpha;
            ann.from = ann.gameObject.GetComponent <UISprite>().alpha;
            ann.to = 0;
            ann.duration = 0.2f;
            ann.PlayForward();
        }

        public void NoClick()
        {
            Close();
            if (m_del != null)
            {
                m_del(false);
            }
        }

        /// <summary>
        /// The handler is needed so registration and unregistration name the same delegate. Its
        /// body does nothing.
        /// </summary>
        private void CloseScene(SceneEvent evt)
        {
        }

        public override void DoClose()
        {
            base.DoClose();
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_HeroReboen, CloseScene);

        }

    }
}
