/*
 * Skip overlay for a slideshow driven by an EngineExeUnit. It opens with only the touch area
 * showing. A touch runs OnAnyClick, which uses timers to bring up the skip button and later swap
 * back to the touch area. Pressing skip shows a mask, fires the one-shot skip callback and forces
 * the current step. The page closes itself when the step chosen through SetStepId starts its
 * action.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class UISkipPage : UIPage
    {
        public GameObject m_btnSkip;
        public GameObject m_touch;

        EngineExeUnit m_exeUnit;                                        // 游戏执行单元
        public Void_Void m_skipCB = null;

        int m_timerId = -1;

        public EngineExeUnit ExeUnit
        {
            get{ return m_exeUnit; }
            set{ m_exeUnit = value; }
        }

        protected override void DoOpen()
        {
            base.DoOpen();

            // 默认状态
            m_btnSkip.SetActive(false);
            m_touch.SetActive(true);
        }

        /// <summary>
        /// 设置跳过的回调
        /// </summary>
        public void SetSkipCallback(Void_Void cb)
        {
            m_skipCB = cb;
        }

        /// <summary>
        /// 点击跳过按钮
        /// </summary>
        public void OnTiaoguoClick()
        {
            if (Debug.logger.logEnabled)
            {
                LogFact.Inst().LogMsg("Tiaoguo " + Time.time);
            }
            BoxManager.intance.CreatMaskPanel(UIMaskPanel.MaskType.BlackToWhite, 1f);

            // The callback is cleared after it runs, so a second press does not fire it again but
            // still forces a step.
            if (m_skipCB != null)
            {
                m_skipCB();
                m_skipCB = null;
            }

            if (m_exeUnit != null)
            {
                m_exeUnit.ForceCurrentStep();
            }
        }

        /// <summary>
        /// 设置需要跳过的组
        /// </summary>
        public void SetStepId(int id)
        {
            if (m_exeUnit == null)
            {
                return;
            }
            EngineExeGroup group = m_exeUnit.currentStepGroup;
            EngineExeStep step = group.GetStepById(id);
            if (step == null)
            {
                return;
            }
            step.action.actionStartCB += OnTargetStepActionStart;
        }

        /// <summary>
        /// 目标剧情动作开始
        /// </summary>
        void OnTargetStepActionStart()
        {
            Close();
        }

        public override void DoClose()
        {
            // Only a positive stored id is removed. Setting it back to -1 stops a later close from
            // removing it twice.
            if (this.m_timerId > 0)
            {
                TimerFactory.GetInstance().Remove(m_timerId);
                m_timerId = -1;
            }
            base.DoClose();
        }

        /// <summary>
        /// 幻灯片演示时触摸屏幕显示/隐藏按钮
        /// </summary>
        public void OnAnyClick()
        {
			// The first timer, at 1000, swaps the touch area for the skip button; the second, at
			// 3000, swaps them back. The null checks skip the swap once the objects have been
			// destroyed.
			m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, (string a) => {
				if (m_btnSkip != null && m_touch != null) {
					m_btnSkip.SetActive (true);
					m_touch.SetActive (false);
				}
			}, false, false, true);
			m_timerId = TimerFactory.GetInstance().CreateAndStart(3000, (string a) =>{
				if (m_btnSkip != null && m_touch != null) {
					m_btnSkip.SetActive (false);
					m_touch.SetActive (true);
				}
			}, false, false, true);
        }
    }
}
