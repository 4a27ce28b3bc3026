/*
 * Holds guide progress as a fixed list of 128 units, each with a done flag, built from a server
 * string of one digit per unit. SetDataBySetverData is the entry point: it wraps the string and
 * rebuilds the list through Init. SetIsShowed later marks single units done by index.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CysaVel
{
	public class GuideData
	{
		public List<GuideUnitData> units = new List<GuideUnitData>();
		public int currentUnitID = -1;

        internal void SetIsShowed(int unitID)
        {
            // Indexes the list directly, so unitID must be in the range 0 to 127 after Init has
            // run.
            units[unitID].isDone = true;
        }

        /// <summary>
        /// Always builds exactly 128 units. Character i of unitData gives unit i: '0' means not
        /// done and any other digit means done. Positions past the string's end also count as not
        /// done, so "101" marks units 0 and 2 done and units 1 and 3 to 127 not done. A non-digit
        /// character makes int.Parse throw.
        /// </summary>
        private void Init(StringBuilder unitData ,string stepData)
        {
            units.Clear();
            for (int i = 0; i < 128; i++)
            {
                int result = 0;
                if (unitData.Length > i)
                {
                    char c = unitData[i];
                    result = int.Parse(c.ToString());
                }
                int stepResult = -1;
                if (stepData.Length > i)
                {
                    stepResult = System.Convert.ToInt32(stepData[i].ToString(), 16);
                }

                GuideUnitData d = new GuideUnitData();
                d.unitID = i;
                d.isDone = (result == 0)? false : true;
                units.Add(d);
            }

            // Resets the current unit whenever the data is rebuilt.
            currentUnitID = -1;
        }

		public void SetDataBySetverData(string guideUnitData)
		{
            StringBuilder unitData = new StringBuilder();
            unitData.Append(guideUnitData);
            Init(unitData, string.Empty);
            E_Debug.LogGuideExe("<color=orange>大步骤信息:" + unitData + "</color>");
		}
	}

	public class GuideUnitData
	{
		public int unitID;
        public bool isDone;
    }

}
