/*
 * Shows a cooldown overlay on a recovery-item button: a radial mask, a whole-second countdown
 * label and a disabled collider while the item's cooldown timer is above zero. RefreshStage reads
 * m_BloodMedic each time and is called from Init, from clicks and from a once-per-second poll in
 * Update. Polling runs while m_IsCan is true, and RefreshStage clears that flag once the timer
 * reads zero.
 */
using Battle.Engine;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIBloodMedicineBtn : MonoBehaviour
    {

        public UISprite m_Mask;

        public UILabel m_Cooltime;

        public UIButton m_Btn;

        private bool m_IsCan;

        private AttribtueRecoverItem m_BloodMedic;


        private float m_RefreshTime = 1;

        // Use this for initialization
        private void Start()
        {
            m_Mask.gameObject.SetActive(false);
            m_Cooltime.gameObject.SetActive(false);
        }

        public void Init()
        {
            RefreshStage();
            // m_IsCan is set after RefreshStage, so polling starts even if the cooldown is already
            // zero; the next poll then stops it.
            m_IsCan = true;
        }

        public void OnClickBloodMedic()
        {
            RefreshStage();
        }

        private void Update()
        {
            if (m_IsCan)
            {
                // Counts down frame time; m_RefreshTime starts at 1, so the first poll comes one
                // second after polling begins.
                m_RefreshTime -= Time.deltaTime;
                if (m_RefreshTime <= 0)
                {
                    RefreshStage();
                    m_RefreshTime = 1f;
                }
            }
        }

        /// <summary>
        /// 刷新状态
        /// </summary>
        private void RefreshStage()
        {
            if (m_BloodMedic.GetCDTimer() == 0)
            {
                m_IsCan = false;
                m_Mask.gameObject.SetActive(false);
                m_Cooltime.gameObject.SetActive(false);
                m_Btn.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                m_IsCan = true;
                m_Mask.gameObject.SetActive(true);
                m_Cooltime.gameObject.SetActive(true);
                // Fill is remaining time over total cooldown: 12.7 left of 30 gives 0.423, and the
                // label shows 12 because the cast truncates.
                double rate = m_BloodMedic.GetCDTimer() / m_BloodMedic.modelData.cool_down;
                m_Mask.fillAmount = (float)rate;
                m_Cooltime.text = ((int)m_BloodMedic.GetCDTimer()).ToString();
                m_Btn.GetComponent<BoxCollider>().enabled = false;
            }
        }

        void OnDestroy()
        {
            m_IsCan = false;
        }
    }

}
