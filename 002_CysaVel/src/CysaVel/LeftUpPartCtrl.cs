/*
 * Positions and shows the left-upper home-page panel from the page's bool options. Open calls
 * Refresh, and so do both the other-buttons and the top-triangle toggle events. Refresh hides the
 * panel while bOtherBtnOpen is set. When the second button row bBtns2 is showing, Refresh also
 * shifts the panel left and hides its temporary-button root. The home-page reset event shows the
 * panel at the origin again, and Close removes the handlers before the view's OnClose.
 */
using UnityEngine;

namespace CysaVel
{
    public class LeftUpPartCtrl : UIBaseCtrl
    {
        public LeftUpPartCtrl(GameObject aRootGo)
            : base(aRootGo)
        {

        }

        public UII_LeftUpPart m_uiiLeftUpPart;

        #region 重载函数
        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void Open()
        {
            base.Open();
            m_uiiLeftUpPart = rootGo.GetComponentInChildren<UII_LeftUpPart>();
            m_uiiLeftUpPart.m_LeftUpPartCtrl = this;
            m_uiiLeftUpPart.OnOpen();

            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_ToggleHomePageOtherBtns, OnToggleOtherBtns);
            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_ToggleTopTriangleBtn, OnToggleTriangBtn);

            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_HomePageToOrig, OnHomePageToOrig);

            Refresh();
        }

        public override void Close()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_ToggleHomePageOtherBtns, OnToggleOtherBtns);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_ToggleTopTriangleBtn, OnToggleTriangBtn);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_HomePageToOrig, OnHomePageToOrig);
            m_uiiLeftUpPart.OnClose();
            base.Close();
        }

        public override void Refresh()
        {
            bool bValue = ownerPage.GetBoolOptionValue("bOtherBtnOpen");

            bool bShow = bValue || ownerPage.GetBoolOptionValue("bBtns2");

            m_uiiLeftUpPart.m_rootGo.SetActive(!(bValue));
            // Example: bBtns2 true puts the root at x = -198 with m_tempBtnRoot hidden; false puts
            // it back at x = 0 with m_tempBtnRoot shown.
            if (ownerPage.GetBoolOptionValue("bBtns2"))
            {
                m_uiiLeftUpPart.m_rootGo.transform.localPosition = new Vector3(-198, 0, 0);
                m_uiiLeftUpPart.m_tempBtnRoot.SetActive(false);
            }
            else
            { 
                m_uiiLeftUpPart.m_rootGo.transform.localPosition = new Vector3(0, 0, 0);
                m_uiiLeftUpPart.m_tempBtnRoot.SetActive(true);
            }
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
            // Unlike Refresh, this leaves m_tempBtnRoot as it was, so it stays hidden if bBtns2
            // had hidden it.
            m_uiiLeftUpPart.m_rootGo.SetActive(true);
            m_uiiLeftUpPart.m_rootGo.transform.localPosition = new Vector3(0, 0, 0);
        }
    }
}
