/*
 * A queued pop-up window whose lifecycle is driven by UIAttentionPageManager: when it reaches the
 * head of the queue the manager calls Open and then Show. Close hands the page back to the
 * manager, which hides it, drops it from the queue and calls DoClose. Opening can scale the
 * m_scales objects from 0.8 to 1 and fade them in, while fading the masks to 0.6 alpha, all over
 * 0.2 seconds. DoClose either destroys the object at once or reactivates it, plays the reverse
 * tweens, blocks clicks with an obstruct box and destroys it after 0.2 seconds. Subclasses extend
 * DoOpen, DoShow and DoHide.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    /// <summary>
    /// 注意力弹窗的WINDOW
    /// </summary>
    public class UIAttentionPage : MonoBehaviour
    {
        /// <summary>
        /// 界面是否打开的标志
        /// </summary>
        private bool m_isOpen;

        /// <summary>
        /// 是否需要播放打开时的动画
        /// </summary>
        public bool m_isNeedOpenAni;

        /// <summary>
        /// 是否需要播放关闭时的动画
        /// </summary>
        public bool m_isNeedCloseAni;

        /// <summary>
        /// 需要对其进行动画的遮罩
        /// </summary>
        public List<GameObject> m_masks = new List<GameObject>();

        /// <summary>
        /// 需要对其进行动画的缩放对象
        /// </summary>
        public List<GameObject> m_scales = new List<GameObject>();

        /// <summary>
        /// 自身打开动画执行完毕
        /// </summary>
        private bool m_SelfOpenAniIsOver = true;

        /// <summary>
        /// 用于实现打开窗口后 禁止鼠标点击 的BOX
        /// </summary>
        private UIObstructBox m_obj;


        /// <summary>
        /// 界面是否已经打开
        /// </summary>
        public bool IsOpen
        {
            get { return m_isOpen; }
        }


        /// <summary>
        /// 打开
        /// </summary>
        public void Open()
        {
            // Set before the animation and DoOpen run, so the manager's DoOpen sees the head page
            // as open and will not open it a second time.
            m_isOpen = true;
            if (m_isNeedOpenAni)
            {
                ToDoOpenAni();
            }
            DoOpen();
        }

        /// <summary>
        /// 显示
        /// </summary>
        public void Show()
        {
            DoShow();
        }


        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            // Goes through the manager rather than calling DoClose directly, so the page leaves
            // the queue and the next queued page is opened.
            UIAttentionPageManager.Instance.ClosePage(this);           
        }


        public void Hide()
        {
            DoHide();
        }



        /// <summary>
        /// 子类里实现的打开界面的处理
        /// </summary>
        protected virtual void DoOpen() { }


        /// <summary>
        /// 子类里实现的显示界面的处理
        /// </summary>
        protected virtual void DoShow()
        {
            // The manager deactivates every page it queues, so this is the point where the page
            // first becomes visible.
            gameObject.SetActive(true);
        }


        /// <summary>
        /// 关闭界面的处理
        /// </summary>
        public virtual void DoClose()
        {
            m_isOpen = false;
            if (m_isNeedCloseAni)
            {
                gameObject.SetActive(true);
                ToDoClose();
            }
            else
                Destroy(gameObject);
        }

        protected virtual void DoHide()
        {
            gameObject.SetActive(false);
        }


        /// <summary>
        /// 执行打开动画
        /// </summary>
        private void ToDoOpenAni()
        {
            for (int i = 0; i < m_scales.Count; i++)
            {
                // The start scale of 0.8 is written first because the tween below reads its from
                // value back out of localScale.
                m_scales[i].gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                TweenScale scale = UITools.AddTweenAni(m_scales[i].gameObject, UITools.TweenerType.SCALE) as TweenScale;
                scale.from = m_scales[i].transform.localScale;
                scale.to = Vector3.one;
                scale.duration = 0.2f;
                scale.PlayForward();
                scale.AddOnFinished(OpenAniIsOver);
                m_scales[i].gameObject.AddComponent<UISprite>();
                TweenAlpha alpha = UITools.AddTweenAni(m_scales[i].gameObject, UITools.TweenerType.ALPHA) as TweenAlpha;
                alpha.from = 0;
                alpha.to = 1;
                alpha.duration = 0.2f;
                alpha.PlayForward();
            }
            for (int i = 0; i < m_masks.Count; i++)
            {
                TweenAlpha alpha = UITools.AddTweenAni(m_masks[i].gameObject, UITools.TweenerType.ALPHA) as TweenAlpha;
                alpha.from = 0;
                // Masks stop at 0.6 alpha, leaving a semi-transparent backdrop behind the window.
                alpha.to = 0.6f;
                alpha.duration = 0.2f;
                alpha.PlayForward();
            }
        }


        /// <summary>
        /// 执行关闭动画
        /// </summary>
        private void ToDoClose()
        {
            for (int i = 0; i < m_scales.Count; i++)
            {
                TweenScale scale = UITools.AddTweenAni(m_scales[i].gameObject, UITools.TweenerType.SCALE) as TweenScale;
                scale.from = m_scales[i].transform.localScale;
                scale.to =  new Vector3(0.8f,0.8f,0.8f);
                scale.duration = 0.2f;
                scale.PlayForward();

                TweenAlpha alpha = UITools.AddTweenAni(m_scales[i].gameObject, UITools.TweenerType.ALPHA) as TweenAlpha;
                alpha.from = 1;
                alpha.to = 0;
                alpha.duration = 0.2f;
                alpha.PlayForward();
            }
            for (int i = 0; i < m_masks.Count; i++)
            {
                TweenAlpha alpha = UITools.AddTweenAni(m_masks[i].gameObject, UITools.TweenerType.ALPHA) as TweenAlpha;
                // The fade starts from the mask's current sprite alpha, for example 0.6 after a
                // finished open tween, so each mask needs a UISprite component.
                alpha.from = m_masks[i].GetComponent<UISprite>().alpha;
                alpha.to = 0;
                alpha.duration = 0.2f;
                alpha.PlayForward();
            }
            ToDoAniClose();
            m_obj = BoxManager.intance.CreatNorObstructBox(gameObject);
            // The lists are emptied only after both loops above have started their tweens, because
            // those loops read them.
            m_scales.Clear();
            m_masks.Clear();
            m_scales = null;
            m_masks = null;
        }




        /// <summary>
        /// 执行关闭动画
        /// </summary>
        private void ToDoAniClose()
        {
            StartCoroutine("ToDoDestroy");
        }

        /// <summary>
        /// 动画执行结束之后删除界面
        /// </summary>
        IEnumerator ToDoDestroy()
        {
            // The wait matches the 0.2-second tween durations, so the fade-out finishes before the
            // object is removed.
            yield return new WaitForSeconds(0.2f);
            m_obj.SetBoxStage(false);
            DestroyImmediate(gameObject);
        }


        /// <summary>
        /// 打开动画执行完毕
        /// </summary>
        void OpenAniIsOver()
        {
            m_SelfOpenAniIsOver = true;
        }



    }
}
