using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UIRideChangeLeftScreen : MonoBehaviour
    {
        public UIScrollView m_Scrol;
        public UIGrid m_Grid;
        public UILabel m_Title;

        Dictionary<int, RideCustume> cRides;

        List<int> customRideIds;

        public void Init()
        {
            m_Title.text = LanguageManager.Instance.GetText("ride", "changeRideTitle");
            cRides = RideManager.Instance.CurPlayerRide.RideCustumes;
            customRideIds = RideManager.Instance.GetRideCustumeIdShowList();
            CreatNameCell();
        }

        void CreatNameCell()
        {
            UITools.CleanParentChlid(m_Grid.gameObject);

            UIRideNameCell item = UITools.CreatObj("UI/Pages/Ride/UIRideNameCell").GetComponent<UIRideNameCell>();
            item.Init(0);
            UITools.AddChild(item.gameObject, m_Grid.gameObject);
            // Using this GameObject's instance id as the group makes the cells mutually exclusive,
            // so selecting one clears the others.
            item.m_Toggle.group = gameObject.GetInstanceID();
            // The order follows GetRideCustumeIdShowList; an empty list leaves only the key-0
            // entry.
            for (int i = 0; i < customRideIds.Count; i++)
            {
                UIRideNameCell itemOne = UITools.CreatObj("UI/Pages/Ride/UIRideNameCell").GetComponent<UIRideNameCell>();
                itemOne.Init(customRideIds[i]);
                UITools.AddChild(itemOne.gameObject, m_Grid.gameObject);
                itemOne.m_Toggle.group = gameObject.GetInstanceID();
            }
            m_Grid.enabled = true;
            m_Grid.Reposition();
        }


        public void ToDoClose()
        {
            // Slides 300 units left and fades to transparent over 0.3 seconds; each call adds new
            // tween components rather than reusing earlier ones.
            TweenPosition tpos = gameObject.AddComponent<TweenPosition>();
            tpos.from = gameObject.transform.localPosition;
            tpos.to = new Vector3(-300, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
            tpos.duration = 0.3f;
            tpos.PlayForward();
            TweenAlpha talpha = gameObject.AddComponent<TweenAlpha>();
            talpha.from = 1;
            talpha.to = 0;
            talpha.duration = 0.3f;
            talpha.PlayForward();
        }
    }
}
