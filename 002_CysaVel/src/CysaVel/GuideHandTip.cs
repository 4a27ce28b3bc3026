/*
 * Toggles the skipObj child on or off on request.
 */
using UnityEngine;

namespace CysaVel
{
    public class GuideHandTip : MonoBehaviour
    {
        public GameObject skipObj;

        public void ShowSkipObj(bool isShow)
        {
            skipObj.SetActive(isShow);
        }
    }
}
