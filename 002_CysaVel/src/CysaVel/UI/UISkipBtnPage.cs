/*
 * Page with a skip button for a scripted step sequence run by m_exeUnit. The button forces the
 * unit's current step. SetStepId makes the page close itself when a chosen step's action starts.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UISkipBtnPage : UIPage
    {
        public EngineExeUnit m_exeUnit;

        public void OnTiaoguoClick()
        {
            if (Debug.logger.logEnabled)
            {
                LogFact.Inst().LogMsg("Tiaoguo " + Time.time);
            }
            if (m_exeUnit != null)
            {
                m_exeUnit.ForceCurrentStep();
            }
        }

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
            // The handler is subscribed with +=, so each call for the same step adds another
            // handler.
            step.action.actionStartCB += OnTargetStepActionStart;
        }

        void OnTargetStepActionStart()
        {
            if (Debug.logger.logEnabled)
            {
                LogFact.Inst().LogMsg("Pass");
            }
            Close();
        }
    }
}
