/*
 * Holds one label reference for a cooldown time and has no behaviour.
 */
using UnityEngine;

namespace CysaVel
{
    public class UII_TruckCdTimeLab : MonoBehaviour
    {
        /// <summary>
        ///  cd时间文本
        /// </summary>
        public UILabel cdTimeLab;
    }
}
