/*
 * Declares the scene event that carries the index of a changed win condition, and a controller
 * that copies each condition's text and met or unmet state into UII_WinCondition. Open finds the
 * component, registers for the event and refreshes; Close unregisters. Refresh redraws every row
 * while curIdx is -1, and after that only the row named by the latest event.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel
{
    public class SEvt_LS_WinCodiStatChanged : SceneEvent
    {
        public int idx;

        public SEvt_LS_WinCodiStatChanged()
            : base(Type.SEvt_LS_WinCodiStatChanged)
        {
        }
    }

    public class WinConditionCtrl : UIBaseCtrl
    {   
        UII_WinCondition uiiComp;
        /// <summary>
        /// -1 means no event has arrived yet. Once OnCondiChanged sets an index, curIdx never goes
        /// back to -1.
        /// </summary>
        int curIdx = -1;

        public WinConditionCtrl(GameObject aRootGo) 
            : base(aRootGo)
        {
        }

        public override void Open()
        {
            base.Open();
            uiiComp = rootGo.GetComponentInChildren<UII_WinCondition>();
            SceneEventManager.Register(SceneEvent.Type.SEvt_LS_WinCodiStatChanged, OnCondiChanged);

            Refresh();
        }

        public override void Close()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_LS_WinCodiStatChanged, OnCondiChanged);
            base.Close();
        }

        public override void Refresh()
        {
            base.Refresh();

            // For example, curIdx -1 with four conditions draws rows 0 to 3, while curIdx 2 draws
            // only row 2.
            bool refreshAll = -1 == curIdx;
            List<CondiOut> condiOut = WinCondiMgr.Inst().GetCondiOut();
            int start = refreshAll? 0 : curIdx;
            int end = refreshAll? condiOut.Count : (curIdx+1);
            for (int i = start; i < end; i++)
            {
                // Each UI list is checked separately, so conditions beyond the available slots are
                // skipped and never cause an index error.
                if (i < uiiComp.desc.Count)
                {
                    UILabel desc = uiiComp.desc[i];
                    desc.text = condiOut[i].desc;
                }

                if (i < uiiComp.lightStars.Count)
                {
                    UISprite light = uiiComp.lightStars[i];
                    light.gameObject.SetActive(condiOut[i].satisfy);
                }

                if (i < uiiComp.unlitStars.Count)
                {
                    UISprite unlit = uiiComp.unlitStars[i];
                    unlit.gameObject.SetActive(!condiOut[i].satisfy);
                }
            }
        }

        void OnCondiChanged(SceneEvent sceneEvent)
        {
            SEvt_LS_WinCodiStatChanged evt = sceneEvent as SEvt_LS_WinCodiStatChanged;
            curIdx = evt.idx;
            Refresh();
        }
    }
}
