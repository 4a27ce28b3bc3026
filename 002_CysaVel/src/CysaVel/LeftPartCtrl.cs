/*
 * Sets up the left home-page panel, with its task list and team tab, through UII_LeftPart. Open
 * starts in the task view, fills both tab labels from LanguageManager and hooks TeamManager's
 * team-change callback. It also listens for the close-task-guide event and creates a hidden QieCuo
 * button under m_qiecuoBtn. Close releases the callback, the task list and the event.
 */
using UnityEngine;
using System;

namespace CysaVel
{
    public class LeftPartCtrl : UIBaseCtrl
    {
        public LeftPartCtrl(GameObject aRootGo)
            : base(aRootGo)
        {

        }

        public UII_LeftPart uiiLeftpart;
        public GameObject qiebtn;

        #region 重载函数
        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void Open()
        {
            base.Open();

            uiiLeftpart = rootGo.GetComponentInChildren<UII_LeftPart>();
            uiiLeftpart.m_leftPartCtrl = this;
            uiiLeftpart.SetTaskState(true);
            uiiLeftpart.m_taskList.OnOpen();
            uiiLeftpart.m_labTask.text = LanguageManager.Instance.GetText("CommonLangue", "LeftPartCtrl1");
            uiiLeftpart.m_labTeam.text = LanguageManager.Instance.GetText("CommonLangue", "LeftPartCtrl2");
            // This assigns the single PlayerOptionCallback slot rather than adding to it, so it
            // replaces any callback set elsewhere; Close sets it back to null.
            TeamManager.Instance.PlayerOptionCallback = OnTeamInfoChange;
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_CloseTaskGuide, CloseTaskGuideCallBack);


            // The QieCuo button prefab is instantiated, parented under the view's m_qiecuoBtn node
            // and left inactive.
            qiebtn = UITools.CreatObj("UI/Pages/QieCuo/UIQieCuoBtn");
            UITools.AddChildSafe(qiebtn, uiiLeftpart.m_qiecuoBtn);
            qiebtn.gameObject.SetActive(false);

            
        }


        private void CloseTaskGuideCallBack(SceneEvent evt)
        {
            SceneEvent_CloseTaskGuide taskguide = evt as SceneEvent_CloseTaskGuide;

            // Unity's overloaded null check also treats a destroyed view or GameObject as null, so
            // the update is skipped.
            if (uiiLeftpart != null && uiiLeftpart.gameObject != null)
            {
                uiiLeftpart.IsShowTaskGuideAng(taskguide.IsOpen);
            }
        }
        private void OnTeamInfoChange()
        {
            // Team changes switch the panel to the team view, except during a guide, when the
            // current view is kept.
            if (!GuideManager.Instance.IsInGuide())
                uiiLeftpart.SetTaskState(false);
        }

        /// <summary>
        /// 释放数据
        /// </summary>
        public override void Close()
        {
            TeamManager.Instance.PlayerOptionCallback = null;
            uiiLeftpart.m_taskList.OnClose();
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_CloseTaskGuide, CloseTaskGuideCallBack);
            base.Close();
        }
        #endregion

        public UII_LeftPart GetObj()
        {
            return uiiLeftpart;
        }
    }
}
