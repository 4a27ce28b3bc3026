/*
 * Moves the UII_OtherBtns panel in and out to match the page's bOtherBtnOpen option. Open
 * initialises the view, registers for the other-buttons toggle and home-page reset events and
 * calls Refresh, and Close unregisters both. Refresh and the reset handler pass true as Move's
 * second argument, while the toggle event passes false.
 */
using System;
using UnityEngine;

namespace CysaVel
{
    public class OtherBtnCtrl : UIBaseCtrl
    {
        private UII_OtherBtns uiiComp = null;

        public OtherBtnCtrl(GameObject aRootGo)
            : base(aRootGo)
        { }

        #region 重载函数
        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void Open()
        {
            uiiComp = rootGo.GetComponentInChildren<UII_OtherBtns>();
            uiiComp.Init();

            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_ToggleHomePageOtherBtns, OnToggleOtherBtns);
            SceneEventManager.Register(SceneEvent.Type.SEvt_UI_HomePageToOrig, OnHomePageToOrig);

            Refresh();
        }

        public override void Close()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_ToggleHomePageOtherBtns,OnToggleOtherBtns);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_UI_HomePageToOrig, OnHomePageToOrig);
        }

        public override void Refresh()
        {
            base.Refresh();

            // With no owner page there is no option to read, so the panel stays as Init left it.
            if(null == ownerPage)
                return;

            bool bValue = ownerPage.GetBoolOptionValue("bOtherBtnOpen");
            
            uiiComp.Move(bValue,true);
        }
        #endregion

        #region 点击扩展按钮触发的动画效果
        private void OnToggleOtherBtns(SceneEvent aEvt)
        {
            if (null == ownerPage)
                return;

            bool bValue = ownerPage.GetBoolOptionValue("bOtherBtnOpen");
            
            uiiComp.Move(bValue,false);
    
        }

        private void OnHomePageToOrig(SceneEvent sevt)
        {
            // The panel moves back only when the view reports m_isDown; otherwise the reset does
            // nothing.
            if (uiiComp.m_isDown == true)
            {
                uiiComp.Move(false, true);
            }
        }
        #endregion
    }
}
