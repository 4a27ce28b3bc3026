/*
 * Wraps a root GameObject as a UI controller with no behaviour of its own; Open and Close only
 * defer to UIBaseCtrl.
 */
using UnityEngine;

namespace CysaVel
{
    public class LeaveBtnCtrl : UIBaseCtrl
    {
        public LeaveBtnCtrl(GameObject aRootGo)
            : base(aRootGo)
        { }

        #region 重载函数
        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void Open()
        {
            base.Open();
        }

        public override void Close()
        {
            base.Close();
        }
        #endregion

    }
}
