/*
 * Grows the slider each frame so that it fills in m_growtime seconds, shows the elapsed time, and
 * then reports completion to the owning progress UI.
 */
using UnityEngine;

namespace CysaVel
{
	public class BattleUIGeneralProgress_UII : MonoBehaviour
	{
		public BattleUIGeneralProgress m_battleUIBase = null;

		public bool m_growing = false;
		public float m_growtime = 0;
		public float m_dispTime = 0f;
		public UILabel m_LabTime = null;
		public UILabel m_labDesc = null;

		public void OnValueChange()
		{
		}
		
		void Update()
		{
			if (!m_growing)
				return;
			float curVal = GetComponent< UISlider >().value;
			// Each frame adds deltaTime / growtime: with 2 s at 60 fps that is about 0.0083, so
			// the bar is full after about 120 frames.
			float newVal = curVal + Time.deltaTime / m_growtime;
			GetComponent< UISlider >().value = newVal;
			m_dispTime = m_growtime * newVal;
			
			m_LabTime.text = m_dispTime.ToString("0.0");
			
			// Completion calls back once when the value reaches 1, and growth stops.
			if (newVal >= 1)
			{
				m_growing = false;
				OnComplete();
			}
		}

		public void StartShow()
		{
			GetComponent< UISlider >().value = 0;
			m_growing = true;
			// A zero time would fill the bar at once and a negative one would drain it, so 2 s is
			// used instead.
			if (m_growtime <= 0)
				m_growtime = 2.0f;
		}

		public void StopShow()
		{
			m_growing = false;
		}

		public void OnComplete()
		{
			m_battleUIBase.OnProgressComplete();
		}
	}
}
