/*
 * Binds the UII_KingsCallBtn view under rootGo to this controller, opening it after base.Open and
 * closing it before base.Close.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
    public class KingsCallBtnCrl : UIBaseCtrl
    {
        public KingsCallBtnCrl(GameObject aRootGo)
            : base(aRootGo)
        {
        }
        public UII_KingsCallBtn uii;
        #region 重载函数
        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void Open()
        {
            base.Open();
            uii = rootGo.GetComponentInChildren<UII_KingsCallBtn>();
            uii.m_ctrl = this;

            uii.OnOpen();
        }

        public override void Close()
        {
            // The null check lets Close run even when Open never assigned a view.
            if (uii != null)
                uii.OnClose();
            base.Close();
        }
        #endregion
    }
}
