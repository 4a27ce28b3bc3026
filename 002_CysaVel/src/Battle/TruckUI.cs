/*
 * Health bar for truck actors. A HeadInfo3D is taken synchronously from the object pool, parented
 * under the actor and given the actor's name label through the battle type interface. Show, hide
 * and HP calls forward to the bar when it exists, and DestroyModel returns it to the pool before
 * the base teardown.
 */
using Battle.Engine;

using UnityEngine;
using UnityEngine.UI;

namespace Battle
{
    public class TruckUI : UIBase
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
                // Destroy is called on the component before pooling, and clearing the field makes
                // later calls skip the bar.
                GameObjectPoolManager.Instance.Unspawn(headInfoBar.gameObject);
                headInfoBar = null;
            }
            base.DestroyModel();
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
                // HP changes only update the bar and do not re-show it.
                headInfoBar.SetBloodBar(hp);
            }
        }

        //添加头像信息
        protected virtual void AddHeadInfo()
        {
            headInfoBar = CreateName(actor);
            // Runs after CreateName has assigned headInfoBar, since SetEnemyName reads the field;
            // a null bar skips the label.
            SetEnemyName();
        }


        private HeadInfo3D CreateName(ViewActor TargetActor)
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

        private void SetEnemyName()
        {
            if (headInfoBar != null)
            {           
                SceneManager.Instance.m_battleView.viewBattleTypeInterface.SetNameLab(headInfoBar, actor);
            }
        }

    }
}
