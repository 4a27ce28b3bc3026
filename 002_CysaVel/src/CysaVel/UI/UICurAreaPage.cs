/*
 * UI page with two click handlers: one logs a message when logging is enabled, the other asks
 * ServerLineManager for line data.
 */
using UnityEngine;
using CysaVel;
using CysaVel.UI;

namespace CysaVel.UI
{
    public class UICurAreaPage : UIPage
    {
        public void OnWorldMapClick()
        {
            if (Debug.logger.logEnabled) LogFact.Inst().LogMsg("world map click-------------");

        }

        public void OnLineClick()
        {
            ServerLineManager.Instance.GetLineDataSc();
        }
    }
}
