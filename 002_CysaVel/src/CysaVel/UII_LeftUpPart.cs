/*
 * Builds a left-upper HUD panel. OnOpen creates one ActivityButton per ActivityButtonType value
 * under m_tempBtnRoot and starts a 1000 ms timer whose callback refreshes every button and lays
 * out the grid again. The timer id is shared state: OnClose and OnDestroy both remove it. Other
 * handlers open module pages only when ModuleManager reports the module unlocked.
 */
using UnityEngine;
using CysaVel;
using CysaVel.UI;
using System.Collections.Generic;
namespace CysaVel
{
    public class UII_LeftUpPart : MonoBehaviour
    {
        public LeftUpPartCtrl m_LeftUpPartCtrl;
        public GameObject m_rootGo;

        public UIRedTip m_copyTip;              //剧情副本
        public UIRedTip m_playMethodTip;        //功能说明

        public UIRedTip m_taskTip;              //任务

        public GameObject m_faceBOOK;

        public GameObject m_arenaBtnGo;             //战魂试炼
        public GameObject m_tempBtnRoot;            //活动按钮父节点

        private List<ActivityButton> m_activityBtns;

        /// <summary>
        /// -1 means no timer; the checks use &gt; 0.
        /// </summary>
        int m_updateTimerId = -1;

        #region ui

        /// <summary>
        /// 界面打开
        /// </summary>
        /// <returns></returns>
        public void OnOpen()
        {

            if (PlatformSDK.Instance.IsTempAuditHide())
            {
                m_arenaBtnGo.SetActive(false);
            }
            m_taskTip.Init(TipRedShowType.Task);

            m_faceBOOK.gameObject.SetActive(false);

            UITools.CleanParentChlid(m_tempBtnRoot);

            if (m_activityBtns == null)
            {
                m_activityBtns = new List<ActivityButton>();
            }
            // The list is emptied so it holds only the buttons created in this open.
            m_activityBtns.Clear();

            //创建活动按钮
            for (int i = 0; i < (int)ActivityButtonType.Count; i ++)
            {
                // ActivityButtonType.Count is used as the number of types; each integer below it
                // is cast back to a type, so a Count of 3 yields types 0, 1 and 2.
                GameObject actBtnObj = UITools.CreatObj("UI/UIcom/ActivityBtn");
                UITools.AddChild(actBtnObj, m_tempBtnRoot);
                ActivityButton btnScript = actBtnObj.GetComponent<ActivityButton>();
                btnScript.Init((ActivityButtonType)i);
                m_activityBtns.Add(btnScript);
            }

            // The id is overwritten here, so a timer from an earlier open is removed only if
            // OnClose ran before this OnOpen.
            m_updateTimerId = TimerFactory.GetInstance().CreateAndStart(1000, UpdateDesc, true, false, true);
            // Called at once so the buttons are set before the timer's first callback; the string
            // argument is not read.
            UpdateDesc(string.Empty);
        }

        public void OnClickFaceBookBtn()
        {
            // The FaceBook page opens only for the _XM language version; OnOpen also hides the
            // button's object.
            if(Main.GetCurLangueTypeIsSame(Main.VersionLangueType._XM))
                FaceBookPage.OpenPage();
        }


        /// <summary>
        /// 更新按钮文字显示
        /// </summary>
        private void UpdateDesc(string param)
        {
            foreach (var btn in m_activityBtns)
            {
                btn.GetComponent<ActivityButton>().UpdateButtonShow(false);
            }
            // The grid is laid out again after every refresh, so buttons that change visibility
            // are repositioned.
            m_tempBtnRoot.GetComponent<UIGrid>().Reposition();
        }
        /// <summary>
        /// 界面关闭
        /// </summary>
        /// <returns></returns>
        public void OnClose()
        {
            if (m_updateTimerId > 0)
            {
                TimerFactory.GetInstance().Remove(m_updateTimerId);
                m_updateTimerId = -1;
            }
        }

        void OnDestroy()
        {
            // Repeats the OnClose cleanup for an object destroyed without OnClose; resetting to -1
            // keeps the two from removing the same timer twice.
            if (m_updateTimerId > 0)
            {
                TimerFactory.GetInstance().Remove(m_updateTimerId);
                m_updateTimerId = -1;
            }
        }

        /// <summary>
        /// 点击剧情按钮
        /// </summary>
        /// <returns></returns>
        public void OnJuQingClick()
        {
            if(ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.FUBEN))
            {
                UIPageManager.Instance.OpenPage("Fuben/UIFubenChapterPage", string.Empty);
            }
        }

        public void OnClickArenaMethod()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.PLAY_METHOD))
            {
                PlayMethodPage.CreaatPlayMethodPage();
            }
        }
        /// <summary>
        /// 点击任务按钮
        /// </summary>
        public void OnTaskClick()
        {
            if(ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.TASK))
            {
                UIPageManager.Instance.OpenPage("Task/UITaskPage", string.Empty);
            }            
        }

        #endregion
    }
}
