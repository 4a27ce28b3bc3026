/*
 * Bag button whose click opens Bag/UIBagMainPage through UIPageManager; its open and close hooks
 * do nothing.
 */
using UnityEngine;
using Battle;
using CysaVel.UI;


namespace CysaVel
{
    public class UII_BagBtn : MonoBehaviour
    {
        public GameObject m_bagBtn;
        public void OnOpen()
        {

        }

        public void OnClose()
        {
        }

        public void OnClickToOpenBag()
        {
            UIPageManager.Instance.OpenPage("Bag/UIBagMainPage", string.Empty, true);
        }
    }
}
