/*
 * One selectable ride-costume name in the left list. Init marks it selected when its key equals
 * the current costume id, and it shows either a fixed label for key 0 or the costume name from the
 * dictionary.
 */
using UnityEngine;

namespace CysaVel.UI
{    
    public class UIRideNameCell : MonoBehaviour
    {
        public UIToggle m_Toggle;
        public UILabel m_RideName;
        int m_RideKey;

        public void Init(int rideKey)
        {
            m_RideKey = rideKey;
            if (rideKey == RideManager.Instance.CurPlayerRide.CustumeId)
            {
                m_Toggle.value = true;
            }
            else
            {
                m_Toggle.value = false;
            }
            if (rideKey == 0)
            {
                m_RideName.text = LanguageManager.Instance.GetText("ride", "norRide");
            }
            else
            {
                m_RideName.text = DictDataManager.Instance.dictRideCostume.GetModel(rideKey).name;
            }
        }

        public void OnToggleChange(UIToggle to)
        {
            // Selecting recolours the name and tells UIRidePage, if it is open, which key was
            // chosen; deselecting restores the other colour.
            if (to.value)
            {
                //e9cd94
                m_RideName.color = new Color(233f / 255f, 205f / 255f, 148f / 255f);//黄色
                // GetPage's result is cast with as, so a page of another type is skipped.
                UIRidePage page = UIPageManager.Instance.GetPage("Ride/UIRidePage") as UIRidePage;
                if (page)
                {
                    page.OnRideChangeToggle(m_RideKey);
                }
            }
            else
            {
                m_RideName.color = new Color(109f/255f,165f/255f,217f/255f);
            }
        }
    }
}
