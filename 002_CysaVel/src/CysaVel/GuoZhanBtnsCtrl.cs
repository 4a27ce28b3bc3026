/*
 * Binds the UII_GuoZhanBtns view under rootGo to this controller and mirrors the controller's life
 * cycle onto it: OnOpen after base.Open, OnClose before base.Close.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
    public class GuoZhanBtnsCtrl : UIBaseCtrl
    {
        public UII_GuoZhanBtns uii;

        public GuoZhanBtnsCtrl(GameObject aRootGo)
            : base(aRootGo)
        {
        }

        #region 重载函数
        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void Open()
        {
            base.Open();
            uii = rootGo.GetComponentInChildren<UII_GuoZhanBtns>();
            uii.m_ctrl = this;

            uii.OnOpen();
        }

        public override void Close()
        {
            uii.OnClose();
            base.Close();
        }
        #endregion
    }
}
