/*
 * Health bar for stuff-type actors. LoadModel takes a HeadInfo3D instance straight from the object
 * pool, parents it under the actor and keeps it. Show, hide and HP calls are forwarded to it when
 * it exists, and DestroyModel hands it back to the pool before the base teardown.
 */
using Battle.Engine;

using UnityEngine;
using UnityEngine.UI;

namespace Battle
{
    public class StuffUI : UIBase
    {
        public HeadInfo3D headInfoBar;   //红蓝条

		public override void LoadModel()
        {
            base.LoadModel();
			AddHeadInfo();
        }
        //每帧调用
        public override void OrderPreUpdate()
        {
        }
        public override void DestroyModel()
        {
            if (headInfoBar != null)
            {

                headInfoBar.Destroy();
                // The component's Destroy runs before the object returns to the pool, and the
                // field is cleared so a second call skips this block.
                GameObjectPoolManager.Instance.Unspawn(headInfoBar.gameObject);
                headInfoBar = null;
            }
			base.DestroyModel ();
        }

        //显示
        public override void Show()
        {
            base.Show();
            if (headInfoBar != null)
            {
                headInfoBar.EnemyHeadInfoShowOrHide(true);
            }

        }
        //隐藏
        public override void Hide()
        {
            if (headInfoBar != null)
            {
                headInfoBar.EnemyHeadInfoShowOrHide(false);
            }
            base.Hide();
        }



        //设置血量
        public override void SetHp(float hp)
        {
            if (null != headInfoBar)
            {
                // Unlike PlayerUI, setting HP here does not re-show the bar.
                headInfoBar.SetBloodBar(hp);
            }
        }

		//添加头像信息
		protected virtual void AddHeadInfo()
	    {
            // Loading is synchronous, so the bar is usable as soon as LoadModel returns; it is
            // null if the pool returned nothing.
            headInfoBar = CreateName(actor);
	    }


        private  HeadInfo3D CreateName( ViewActor TargetActor)
        {
            HeadInfo3D info3d = null;
            var headInfo = GameObjectPoolManager.Instance.GetGameObjectDirect("UI/BattleUI/3D/HeadInfo3D", true);
            if (headInfo != null)
            {
                headInfo.transform.parent = actor.transform;
                info3d = headInfo.GetComponent<HeadInfo3D>();
                info3d.Init(actor);
            }
            return info3d;
        }
    }
}
