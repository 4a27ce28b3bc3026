/*
 * Runs a left HUD panel that switches between a task tab and a team tab. It keeps the QieCuo
 * button's visibility in step with QieCuoDataManager each frame and shows a task guide object
 * under an anchor. m_isTaskState is the shared state. Clicking the active task tab opens its page,
 * and clicking the other tab switches tabs, with the team button able to open the team page as
 * well. SetTaskState flips every paired on/off image and node together.
 */
using UnityEngine;
using CysaVel.UI;
using CysaVel;

namespace CysaVel
{
    public class UII_LeftPart : MonoBehaviour
    {
        public LeftPartCtrl m_leftPartCtrl;

        /// <summary>
        /// 组队列表脚本
        /// </summary>
        public TaskList m_taskList;

        public GameObject m_main;
        public GameObject m_triangBtn;

        //任务
        public UISprite m_taskImgOn;
        public UISprite m_taskImgOff;
        //队伍
        public UISprite m_teamImgOn;
        public UISprite m_teamImgOff;
        //标签
        public GameObject m_nodeTask;
        public GameObject m_nodeTeam;

        //文字
        public UILabel m_labTask;
        public UILabel m_labTeam;

        public UISprite m_taskPoint;
        public UISprite m_teamPoint;

        public CysaVel.UI.UIRedTip m_teamTip;

        /// <summary>
        /// Within this class, only the rotation tween's finish callback in RotateBtn flips this.
        /// </summary>
        public bool m_isHiden = false;
        /// <summary>
        /// True while the task tab is active; starts false.
        /// </summary>
        private bool m_isTaskState = false;

        TweenPosition tPos;
        TweenRotation tRot;
        TweenPosition tPosBtn;
        bool m_isMoving = false;

        public GameObject m_qiecuoBtn;
        public UIWidget m_guideAnchor;

        GameObject m_guideObj;

        private void Update()
        {
            // SetActive is called only when the state differs, so an unchanged button is not
            // touched every frame.
            if (m_leftPartCtrl != null && m_leftPartCtrl.qiebtn != null && m_leftPartCtrl.qiebtn.activeSelf != QieCuoDataManager.Instance.IsShowQieCuoBtn)
            {
                m_leftPartCtrl.qiebtn.SetActive(QieCuoDataManager.Instance.IsShowQieCuoBtn);
            }
        }

        #region click

        /// <summary>
        /// 点击收缩用的三角号
        /// </summary>
        public void OnTriangBtnClick()
        {
        }

        private void RotateBtn()
        {
            // The tween is created once and reused; from and to are fixed relative to the button's
            // angle at creation, a 180-degree turn over 0.2 s.
            tRot = m_triangBtn.GetComponent<TweenRotation>();
            if (tRot == null)
            {
                tRot = m_triangBtn.AddComponent<TweenRotation>();
                //from
                Vector3 angle = m_triangBtn.transform.localEulerAngles;
                tRot.from = Vector3.zero + angle;
                //to
                tRot.to = new Vector3(0, 0, 180) + angle;
                //speed
                tRot.duration = 0.2f;
                //call back
                tRot.AddOnFinished( () =>
                    {
                        m_isHiden = !m_isHiden;
                        m_isMoving = false;
                    } );
            }

            // Plays forward while shown and in reverse while hidden, so successive calls alternate
            // between the two angles.
            tRot.Play(!m_isHiden);
        }

        /// <summary>
        /// 点击任务按钮
        /// </summary>
        /// <returns></returns>
        public void OnTaskBtnClick()
        {
            // With the task tab already active, a click opens the task page, except in a
            // DragonTreasure battle or while the task module is locked.
            if (m_isTaskState)
            {
                if (SceneManager.Instance.battleType == DictBattleTypeEnum.DragonTreasure)
                    return;
                if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.TASK))
                {
                    UIPageManager.Instance.OpenPage("Task/UITaskPage", string.Empty);
                }
            }
            else
            {
                SetTaskState(true);
            }
        }

        /// <summary>
        /// 点击队伍按钮
        /// </summary>
        /// <returns></returns>
        public void OnTeamBtnClick()
        {
            if (m_isTaskState)
            {
                SetTaskState(false);
                // Switching from the task tab opens the team page only when the player is not in a
                // team; with the team tab already active, it opens whenever the module is
                // unlocked.
                if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.TEAM)
                    && !TeamManager.Instance.IsInTeam)
                {
                    UIPageManager.Instance.OpenPage("Team/UITeamPage", string.Empty);
                }
            }
            else
            {
                if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.TEAM))
                {
                    UIPageManager.Instance.OpenPage("Team/UITeamPage", string.Empty);
                }
            }
        }

        public void OnEnterTeamFubenClick()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.Team_Copy))
            {
                CysaVel.UI.UIPageNeedOpenManager.OpenTeamListPage();
            }
        }
        #endregion

        #region inner

        public void SetTaskState(bool b)
        {
            m_isTaskState = b;
            m_taskImgOn.gameObject.SetActive(b);
            m_taskImgOff.gameObject.SetActive(!b);
            m_teamImgOn.gameObject.SetActive(!b);
            m_teamImgOff.gameObject.SetActive(b);
            m_taskPoint.gameObject.SetActive(b);
            m_teamPoint.gameObject.SetActive(!b);
            m_nodeTask.SetActive(b);
            m_nodeTeam.SetActive(!b);

            // The team node's component is shown only when the team tab becomes active; the team
            // red-dot tip is re-initialised on every switch.
            if (!b)
            {
                m_nodeTeam.GetComponent<UITeamOnLeftPart>().Show();
            }

            m_teamTip.Init(TipRedShowType.Team);
        }

        #endregion

        #region for guide

        public void ShowTaskGuide()
        {
            // Created under m_guideAnchor on first use, then only shown again.
            if(m_guideObj == null)
            {
                m_guideObj = UITools.CreatObj("UI/Pages/Home/Task/TaskGuide");
                UITools.AddChildSafeAutoDepth(m_guideObj, m_guideAnchor);
            }
            m_guideObj.SetActive(true);
        }

        public void IsShowTaskGuideAng(bool isOpen)
        {
            if (m_guideAnchor != null && m_guideAnchor.gameObject != null)
            {
                m_guideAnchor.gameObject.SetActive(isOpen);
            }
        }

        public void HideTaskGuide()
        {
            if (m_guideObj != null)
            {
                m_guideObj.SetActive(false);
            }
        }

        #endregion

    }
}
