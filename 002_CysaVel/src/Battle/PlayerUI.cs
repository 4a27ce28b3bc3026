/*
 * Head-info bar for hero actors. LoadModel starts an asynchronous load of the HeadInfo3D prefab
 * and parents the instance under the actor. Once the load callback has run, it refreshes every
 * label through the battle type interface and marks loading done. The bar then serves the
 * show/hide, HP, bubble, buff-layer and auto-state icon calls, each of which does nothing while
 * the bar is missing. DestroyModel deletes any pending asyncer and returns the bar to the object
 * pool.
 */
using Battle.Engine;

using UnityEngine;
using UnityEngine.UI;


namespace Battle
{
    public class PlayerUI : UIBase
    {
        protected LoadASyncer loadPlayerUIASyncer;
        public HeadInfo3D headInfoBar;   //头顶信息条
        /// <summary>
        /// Set only inside the load callback, so IsLoadDone stays false until the prefab load
        /// finishes; it becomes true even when the load returned nothing.
        /// </summary>
        private bool isLoadDone = false; //是否加载完毕

        public override void LoadModel()
        {
            base.LoadModel();
            AddHeadInfo();
        }


        public override bool IsLoadDone()
        {
            return isLoadDone;
        }

        public override void OrderPreUpdate()
        {
        }

        public override void DestroyModel()
        {
            base.DestroyModel();
            if (loadPlayerUIASyncer != null)
                SceneManager.Instance.sceneLoadAsyncManager.DeleteASyncer(loadPlayerUIASyncer);
            if (headInfoBar != null)
            {
                // Destroy runs on the component before its GameObject goes back to the pool, and
                // the field is cleared so later calls see no bar.
                headInfoBar.Destroy();
                GameObjectPoolManager.Instance.Unspawn(headInfoBar.gameObject);
                headInfoBar = null;
            }
        }

        public override void Show()
        {
            base.Show();
            ShowHeadInfo();
        }

        public override void Hide()
        {
            base.Hide();
            HideHeadInfo();
        }

        //设置血量
        public override void SetHp(float hp)
        {
            if (null != headInfoBar)
            {
                // Any HP change also re-shows the bar, except while the actor has the cloaking
                // buff.
                ShowHeadInfo();
                headInfoBar.SetBloodBar(hp);
            }
        }

        //添加头像信息
        protected virtual void AddHeadInfo()
        {
            // The refresh sequence runs inside the completion callback because every label setter
            // needs headInfoBar, which exists only after the load.
            CreateName(actor, () =>
            {
                RefreshName();
                RefreshFengCe();
                RefreshTitle();
                RefreshTeamTitle();
                RefreshGuildName();
                RefreshZuduiQizi(); //组队旗子
                isLoadDone = true;
            });

        }


        private void CreateName(ViewActor TargetActor, CysaVel.Void_Void finCB)
        {
            // A second call with a bar already present skips the load and runs the callback at
            // once.
            if (headInfoBar != null)
            {
                if (finCB != null)
                    finCB();
                return;
            }

            HeadInfo3D info3d = null;
            // Whether the actor is the local player is passed to the loader along with the prefab
            // path.
            bool isMainPlayer = actor.isLocalPlayer;
            loadPlayerUIASyncer = SceneManager.Instance.sceneLoadAsyncManager.LoadASync("UI/BattleUI/3D/HeadInfo3D", delegate (GameObject obj, object userData, LoadASyncer loadASyncer)
            {
                GameObject headInfo = obj;

                // If the actor was cleared while loading, the loaded instance goes back to the
                // pool instead of being attached; finCB still runs in both cases.
                if (headInfo != null && null != actor)
                {


                    //设置血量和名称父物体  
                    headInfo.transform.parent = actor.transform;
                    info3d = headInfo.GetComponent<HeadInfo3D>();
                    info3d.Init(actor);
                    headInfoBar = info3d;
                }
                else if (null != headInfo)
                {
                    GameObjectPoolManager.Instance.Unspawn(headInfo);
                }
                if (finCB != null)
                    finCB();
            }, null, isMainPlayer, false)
            ;
        }
        //刷新名字
        public void RefreshName()
        {
            if (headInfoBar != null)
            {  
                SceneManager.Instance.m_battleView.viewBattleTypeInterface.SetNameLab(headInfoBar, actor);
                
            }

        }

        public void RefreshFengCe()
        {
            
                if (headInfoBar != null)
                {
                    SceneManager.Instance.m_battleView.viewBattleTypeInterface.SetFengCeLab(headInfoBar, actor);

                }
  
        
        }

        //刷新玩家头衔
        public void RefreshTitle()
        {
            // Non-player actors that use this view get no title label.
            if (headInfoBar != null && actor.instHeroData.objType == ObjType.PLAYER)
            {
                SceneManager.Instance.m_battleView.viewBattleTypeInterface.SetTitleLab(headInfoBar, actor);
            }
        }
        //队伍称号
        public void RefreshTeamTitle()
        {
            if (headInfoBar != null)
                SceneManager.Instance.m_battleView.viewBattleTypeInterface.SetTeamTitleLab(headInfoBar, actor);
        }

        /// <summary>
        /// 刷新工会名
        /// </summary>
        public void RefreshGuildName()
        {
            if (headInfoBar != null)
                SceneManager.Instance.m_battleView.viewBattleTypeInterface.SetGuildLab(headInfoBar, actor);
        }
        /// <summary>
        /// 更新组队旗子
        /// </summary>
        public void RefreshZuduiQizi()
        {
            if (headInfoBar != null)
                SceneManager.Instance.m_battleView.viewBattleTypeInterface.SetZuduiQizi(headInfoBar, actor);
        }

        public override void ShowHeadInfo()
        {
            // Cloaked actors keep the bar hidden, so ShowHeadInfo called from Show or SetHp does
            // nothing for them.
            if (actor.IsCloakingBuff)
            {
                return;
            }
            if (headInfoBar != null)
            {
                headInfoBar.EnemyHeadInfoShowOrHide(true);
            }
        }

        public override void HideHeadInfo()
        {
            // While IsTeamDeadToSword holds, hiding is skipped and the bar stays as it was.
            if (actor.IsTeamDeadToSword)
            {
                return;
            }
            if (headInfoBar != null)
            {
                headInfoBar.EnemyHeadInfoShowOrHide(false);
            }
        }

        public override void ShowAutoFollow(HeadTaskState state)
        {
            if (headInfoBar != null)
            {
                headInfoBar.SetAutoFollowVisible(state);
            }
        }

        /// <summary>
        /// Hide and show both forward the state unchanged, so the HeadTaskState value alone decides
        /// the icon's visibility.
        /// </summary>
        public override void HideAutoFollow(HeadTaskState state)
        {
            if (headInfoBar != null)
            {
                headInfoBar.SetAutoFollowVisible(state);
            }
        }

        public override void ShowAutoRoute()
        {
            if (headInfoBar != null)
            {
                headInfoBar.SetAutoRouteVisible(true);
            }
        }

        public override void HideAutoRoute()
        {
            if (headInfoBar != null)
            {
                headInfoBar.SetAutoRouteVisible(false);
            }
        }

        public override void ShowAutoBattle()
        {
            if (headInfoBar != null)
            {
                headInfoBar.SetAutoBattleVisible(true);
            }
        }

        public override void HideAutoBattle()
        {
            if (headInfoBar != null)
            {
                headInfoBar.SetAutoBattleVisible(false);
            }
        }

        /// <summary>
        /// Bubble text and duration go straight to the bar; nothing shows before the load
        /// completes.
        /// </summary>
        public override void ShowBubble(string content, float time)
        {
            if (headInfoBar != null)
            {
                headInfoBar.ShowBubble(content, time);
            }
        }

        /// <summary>
        /// The layer count is forwarded as given, with no range check here.
        /// </summary>
        public override void SetBufferLaryer(int laryerNum)
        {
            if (headInfoBar != null)
            {
                headInfoBar.SetBufferLayer(laryerNum);
            }
        }
    }
}
