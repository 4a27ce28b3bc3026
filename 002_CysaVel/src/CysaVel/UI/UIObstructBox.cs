/*
 * Blocking overlay that lives for three seconds. Start hooks a click listener on m_Obs and starts
 * a coroutine that deactivates the whole object after the wait. SetBoxStage toggles only m_Obs,
 * and DestroyObs removes the object.
 */
using UnityEngine;
using System.Collections;
using CysaVel;
using CysaVel.UI;


namespace CysaVel.UI
{
    public class UIObstructBox : MonoBehaviour
    {

        public int onClickCount = 0;

        public GameObject m_Obs;

        public void SetBoxStage(bool isOpen)
        {
            m_Obs.gameObject.SetActive(isOpen);
        }

        public void DestroyObs()
        {
            Object.Destroy(gameObject);
        }

        public void OnClickEvent(GameObject go)
        {
            OnClickCount();
        }

        private void Start()
        {
            UIEventListener.Get(m_Obs).onClick += OnClickEvent;
            StartCoroutine(CountDownLife());
        }

        void OnClickCount()
        {
        }

        IEnumerator CountDownLife()
        {
            
            // WaitForSeconds uses scaled time, so with Time.timeScale at 0 the box stays up.
            yield return new WaitForSeconds(3);
            gameObject.SetActive(false);
        }
    }
}
