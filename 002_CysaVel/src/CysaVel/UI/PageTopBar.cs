/*
 * Drives a page's top bar: Init hands the back and close callbacks to the owning UIPage and sets
 * the title sprite, and the button handlers later invoke those callbacks through the page.
 * PlayTween places the bar at the top of a 640-unit-high layout, and a coroutine anchors it to the
 * parent panel one frame later. SetAnchorByParent instead anchors the bar's parts to a parent
 * UIWidget.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

namespace CysaVel.UI
{
    public class PageTopBar : MonoBehaviour
    {
        /// <summary>
        /// Reference layout height; the bar's top is placed at HEIGHT / 2 = 320 above the parent's
        /// centre.
        /// </summary>
        private const int HEIGHT = 640;

        public UISprite m_titleSp;//中间标题
        public UIWidget m_topbarRoot;//topbar节点上的UIWidget
        public UIWidget m_bgRoot;
        public UIWidget m_titleRoot;
        public UIWidget m_backRoot;
        private UIPage ownerPage;

        /// <summary>
        /// The callbacks are stored on the page, not here, so the button handlers call whatever the
        /// page holds at click time. The atlas is only replaced when one is passed, and
        /// MakePixelPerfect resizes the sprite to the new sprite's native size.
        /// </summary>
        public void Init(string titleName, UIPage page, Void_Void back_callback, Void_Void close_callback,UIAtlas atlas = null)
        {
            ownerPage = page;
            ownerPage.m_backBtnCallback = back_callback;
            ownerPage.m_closeBtnCallback = close_callback;
            if (null != atlas)
            {
                m_titleSp.atlas = atlas;
            }
            m_titleSp.spriteName = titleName;
            m_titleSp.MakePixelPerfect();
        }

        public void PlayTween()
        { 
            UIWidget topBarWidget = GetComponent<UIWidget>();
            UIPanel parent = transform.parent.GetComponent<UIPanel>();

           // Start position before anchoring: y = 320 minus the bar height, e.g. 240 for an
           // 80-high bar.
           transform.localPosition = new Vector3(0, HEIGHT / 2 - topBarWidget.height, 0);
            

            // Stopping earlier coroutines keeps repeated calls from running more than one
            // anchoring pass.
            StopAllCoroutines();
            StartCoroutine(SetAnchor());
        }

        private IEnumerator  SetAnchor()
        {
            // Waits one frame, then anchors with the widget disabled and re-enables it afterwards.
            // The anchors span the parent's full width and put the top 320 above the parent's
            // centre, with the bottom h below that.
            yield return 0;
            UIPanel parent = transform.parent.GetComponent<UIPanel>();
            UIWidget tbWidget = GetComponent<UIWidget>();

            int h = tbWidget.height;
            tbWidget.enabled = false;
            tbWidget.SetAnchor(parent.gameObject);
            tbWidget.leftAnchor.relative = 0.0f;
            tbWidget.rightAnchor.relative = 1f;
            tbWidget.bottomAnchor.relative = 0.5f;
            tbWidget.topAnchor.relative = 0.5f;

            tbWidget.leftAnchor.absolute = 0;
            tbWidget.rightAnchor.absolute = 0;
            tbWidget.bottomAnchor.absolute = HEIGHT / 2 - h;
            tbWidget.topAnchor.absolute = HEIGHT / 2;

            tbWidget.enabled = true;
        }
        
        public void SetAnchorByParent()
        {
            UIWidget parent = transform.parent.GetComponent<UIWidget>();
            if (parent == null)
            {
                LogFact.Inst().LogError("TopBar的父节点为null");
                return;
            }
            UIWidget topBarWidget = m_topbarRoot.GetComponent<UIWidget>();
            topBarWidget.SetAnchor(parent.gameObject);

            UIWidget widget = m_bgRoot.GetComponent<UIWidget>();
            widget.SetAnchor(parent.gameObject);

            widget = m_titleRoot.GetComponent<UIWidget>();
            widget.SetAnchor(parent.gameObject);
            SetAnchorForTitleRoot(parent, widget);

            widget = m_backRoot.GetComponent<UIWidget>();
            widget.SetAnchor(parent.gameObject); 
            SetAnchorFortBackRoot(parent, widget);
        }

        private void SetAnchorForTitleRoot(UIWidget parent, UIWidget widget)
        {
            // The left anchor measures from the parent's left edge, the right from its right edge.
            widget.leftAnchor.relative = 0;
            widget.rightAnchor.relative = 1;

            widget.leftAnchor.absolute =  405 ;
            widget.rightAnchor.absolute = 0;
        }

        private void SetAnchorFortBackRoot(UIWidget parent, UIWidget widget)
        {
            // The left anchor measures from the parent's left edge; the right side sits 1120 to
            // the left of the parent's right edge.
            widget.leftAnchor.relative = 0;
            widget.rightAnchor.relative = 1;

            widget.leftAnchor.absolute = 0;
            widget.rightAnchor.absolute = -1120;
        }



        public void OnBackBtn()
        {
            if (null == ownerPage)
            {
                return;
            }

            if (ownerPage.m_backBtnCallback != null)
            {
                ownerPage.m_backBtnCallback();
            }
        }

        public void OnCloseBtn()
        {
            if (null == ownerPage)
            {
                return;
            }

            if(ownerPage.m_closeBtnCallback != null)
            {
                ownerPage.m_closeBtnCallback();
            }
        }
    }
}
