/*
 * A MonoBehaviour that holds a level's execution units and drives them. Init stores the scene
 * manager and leaves the manager stopped. StartRunning marks it working and readies every unit.
 * OrderUpdate then updates each unit once per call while working, and Release stops the manager,
 * then clears and drops all units.
 */
using Battle.Engine;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel
{
    public class EngineExeUnitManager : MonoBehaviour
    {
        public List<EngineExeUnit> currentExeUnits = new List<EngineExeUnit>();
        protected ExeDataLoad currentData = null;
        public bool working = false;
        public SceneManager sceneManager = null;

        public void Init(SceneManager sceneManager)
        {
            this.sceneManager = sceneManager;

            working = false;
        }

        public void StartRunning()
        {
            working = true;

            foreach (var item in currentExeUnits)
            {
                item.Ready();
            }
        }

        public void ExchangeUnitGroupIdByUnitID(int unitID, int newGroupID)
        {
            foreach (var unit in currentExeUnits)
            {
                // Every unit with this id gets the request, which takes effect on that unit's next
                // OrderUpdate.
                if (unit.modelData.id != unitID)
                    continue;

                unit.RequestExChangeGroup(newGroupID);
            }
        }


        public virtual void OrderUpdate(double deltaTime)
        {
            if (!working)
            {
                return;
            }
          
            for (int i = 0; i < currentExeUnits.Count; i++)
            {
                currentExeUnits[i].OrderUpdate();
            }
        }

        public void Release()
        {
            // working is turned off first, so OrderUpdate skips the units while they are being
            // cleared.
            working = false;

            foreach (var item in currentExeUnits)
            {
                item.Clear();
            }

            currentExeUnits.Clear();
        }

    }
}
