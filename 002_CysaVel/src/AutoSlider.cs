/*
 * Animates a UISlider, and optionally a label showing the whole-number value, from a start value
 * toward a target value at a fixed fill rate per real second. Init sets the range, start and
 * target, then takes the first step. After that, Update keeps stepping while the current value
 * differs from the target.
 */
using UnityEngine;

public class AutoSlider : MonoBehaviour
{
   public UISlider m_Slider;
   public UILabel m_ValueNum;
   public float speed = 0.5f;

   private float m_Current;
   private float m_Target;
   private float m_Max;
   private float m_CurrentPercent;

   private bool m_ShowLb;
   public void Init(float maxValue, float targetValue, float initValue = 0, bool isShowLb = true)
   {
      m_Current = initValue;
      m_Max = maxValue;
      m_Target = targetValue;
      m_ShowLb = isShowLb;
      m_ValueNum.gameObject.SetActive(m_ShowLb);
      // maxValue must be non-zero, because every percent here and in SmoothChange divides by
      // m_Max.
      m_CurrentPercent = m_Current / m_Max;
      m_Slider.value = m_CurrentPercent;
      SmoothChange(m_Target / m_Max);
   }

   // Update is called once per frame
   void Update()
   {
      if (m_Current != m_Target)
      {
         SmoothChange(m_Target / m_Max);
      }
   }

   private void SmoothChange(float tarPercent)
   {
      m_CurrentPercent = m_Current / m_Max;
      if (m_CurrentPercent < tarPercent)
      {
         // The bar moves by speed of its full length per real second, ignoring Time.timeScale, and
         // is clamped at the target so it never overshoots. With speed 0.5, going from 0 to full
         // takes two seconds.
         m_CurrentPercent = Mathf.Min(m_CurrentPercent + Time.unscaledDeltaTime * speed, tarPercent);
      }
      else
      {
         m_CurrentPercent = Mathf.Max(m_CurrentPercent - Time.unscaledDeltaTime * speed, tarPercent);
      }

      m_Current = m_Max * m_CurrentPercent;
      if (m_ShowLb)
      {
         m_ValueNum.text = ((int)m_Current).ToString();
      }
      
      m_Slider.value = m_CurrentPercent;
      
   }
}
