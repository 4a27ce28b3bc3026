/*
 * Maps a camp to a bit mask of other camp flags by OR-ing fixed values.
 */
using UnityEngine;
namespace Battle.Engine
{
	public static class CampTool
    {
        /// <summary>
        /// Value 0 gives 8, LIANG gives 7, JING gives 12 and QI gives 10; any other camp gives 0.
        /// </summary>
        public static int Reverse(CampType sourceType)
        {
            var result = 0;
            if ((int)sourceType == 0)
            {
                result |= 8;
            }
            else if (sourceType == CampType.LIANG)
            {
                result |= 1;
                result |= 2;
                result |= 4;
            }
            else if (sourceType == CampType.JING)
            {
                result |= 8;
                result |= 4;
            }
            else if (sourceType == CampType.QI)
            {
                result |= 8;
                result |= 2;
            }
            return result;
        }

    }
}
