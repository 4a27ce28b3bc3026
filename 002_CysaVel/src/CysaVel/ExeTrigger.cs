/*
 * Defines the scene-resource-loaded event and a singleton factory that builds triggers from loaded
 * trigger data.
 */
using System;

namespace CysaVel
{
    public class SceneResourceLoadDoneEvent : SceneEvent
    {
        public SceneResourceLoadDoneEvent()
            : base(Type.SceneResourceLoadDone)
        { }
    }

    public class ExeTriggerFact
    {
        static ExeTriggerFact inst = null;
        public static ExeTriggerFact Inst()
        {
            if (inst == null)
            {
                inst = new ExeTriggerFact();
            }
            return inst;
        }

        /// <summary>
        /// Trigger data for trigId must be loaded, or reading its type fails. Type text "1" yields
        /// an ExeTrig_EnterScene that is already initialised and entered, so it is listening when
        /// returned. Type "2" and any other value return null, and only the other values log a
        /// warning.
        /// </summary>
        public ExeTriggerBase GetTrigger(int trigId)
        {
            ExeTriggerBase exeTrigger = null;
            ExeTriggerData trigData = ExeDataLoad.Inst.GetTriggerData(trigId);
            string type = trigData.type;
            switch (type)
            {
                case "1":
                    {
                        exeTrigger = new ExeTrig_EnterScene();
                        exeTrigger.Init(trigData);
                        exeTrigger.Enter();
                    }
                    break;
                case "2":
                    break;
                default:
                    {
                        LogFact.Inst().LogWarning("error! unknown trigger type id=" + type);
                    }
                    break;
            }
            return exeTrigger;
        }
    }
}
