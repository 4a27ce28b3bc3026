/*
 * Base class for battle objects: ReadyBattleObj activates an object and gives it the next id from
 * a counter shared by all instances, and ClearBattleObj deactivates it and sets its guid to -1.
 */
using UnityEngine;

namespace Battle.Engine
{
    public class BattleObject
    {
        public static long guidIndex = 9527;
        [HideInInspector]
        public long guid { get; private set; }
        [HideInInspector]
        public bool isActiveAndEnabled { get; private set; }

        public BattleObject()
        {
        }

        /// <summary>
        /// MemberwiseClone is shallow, so the copy keeps this object's guid and shares its
        /// reference fields until ReadyBattleObj is called on it.
        /// </summary>
        public virtual BattleObject Clone()
        {
            BattleObject cloneInstance = this.MemberwiseClone() as BattleObject;
            return cloneInstance;
        }

        public virtual void ClearBattleObj()
        {
            isActiveAndEnabled = false;
            guid = -1;
        }

        public virtual void ReadyBattleObj()
        {
            guid = guidIndex++;
            isActiveAndEnabled = true;
        }
    }

}
