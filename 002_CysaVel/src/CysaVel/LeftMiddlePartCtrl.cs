/*
 * Controls the left-middle home-page panel through its UII_LeftMiddlePart view. It hides the panel
 * while the other-button panel (bOtherBtnOpen) is open. The home-page reset event restores the
 * panel to the origin, and the left triangle toggle slides it left or back. Handlers are
 * registered in Open and removed in Close, and Open calls Refresh so the first visibility matches
 * the page options.
 */
using UnityEngine;

namespace CysaVel
{
	public class LeftMiddlePartCtrl :UIBaseCtrl
	{
		public LeftMiddlePartCtrl(GameObject aRootGo)
			:base(aRootGo)
		{
		}

        public UII_LeftMiddlePart m_uiiLeftMiddlePart;

        /// <summary>
        /// Tween added lazily to the panel root by OnToggleLeftBtns and reused on later toggles.
        /// </summary>
        TweenPosition tPos = null;
        #region 重载函数
        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void Open()
        {
            base.Open();
            m_uiiLeftMiddlePart = rootGo.GetComponentInChildren<UII_LeftMiddlePart>();
            m_uiiLeftMiddlePart.m_LeftMiddlePartCtrl = this;
            m_uiiLeftMiddlePart.OnOpen();

            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_ToggleHomePageOtherBtns, OnToggleOtherBtns);
            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_HomePageToOrig, OnHomePageToOrig);
            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_TooggleLeftTriangleBtn, OnToggleLeftBtns);

            Refresh();
        }
       
        public override void Close()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_ToggleHomePageOtherBtns, OnToggleOtherBtns);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_HomePageToOrig, OnHomePageToOrig);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_TooggleLeftTriangleBtn, OnToggleLeftBtns);
            m_uiiLeftMiddlePart.OnClose();
            base.Close();
        }

        public override void Refresh()
        {
            bool bValue = ownerPage.GetBoolOptionValue("bOtherBtnOpen");

            bool bBtns2 = ownerPage.GetBoolOptionValue("bBtns2");
            m_uiiLeftMiddlePart.m_rootGo.SetActive(!(bValue));
        }
        #endregion

        private void OnToggleOtherBtns(SceneEvent evt)
        {
            Refresh();
        }

        private void OnToggleTriangBtn(SceneEvent evt)
        {
            Refresh();
        }

        private void OnHomePageToOrig(SceneEvent evt)
        {
            m_uiiLeftMiddlePart.m_rootGo.SetActive(true);
            // The position is set directly, so any TweenPosition added earlier keeps the direction
            // it last played.
            m_uiiLeftMiddlePart.m_rootGo.transform.localPosition = new Vector3(0, 0, 0);
        }

        private void OnToggleLeftBtns(SceneEvent evt)
        {
            // leftTriangBtn true plays the tween in reverse, back toward Vector3.zero; false plays
            // it forward to x = -330, sliding the panel left.
            bool bValue = ownerPage.GetBoolOptionValue("leftTriangBtn");
            tPos = m_uiiLeftMiddlePart.m_rootGo.GetComponent<TweenPosition>();
            if (tPos == null)
            {
                // The from, to and duration values are set only when the component is first added;
                // a TweenPosition already on the root keeps its own settings.
                tPos = m_uiiLeftMiddlePart.m_rootGo.AddComponent<TweenPosition>();
                tPos.from = Vector3.zero;
                tPos.to = new Vector3(-330, 0, 0);
                tPos.duration = 0.2f;
            }

            tPos.Play(!bValue);
        }
	}
}
