/*
 * Scrolls the banner label from right to left. StartMove sets the start point half of the shown
 * width plus half of the label width to the right, and the end point at the mirrored position.
 * Update then moves the label left at speed units per second until it passes the end point.
 */
using UnityEngine;

namespace CysaVel
{
	public class BattleUIAnnouce_UII : MonoBehaviour
	{
		public BattleUIBase m_uiBase = null;
		public UILabel m_label = null;

		private bool is_moving = false;
		private float m_begin;
		private float m_end;
		private float speed = 80;
		private float showWidth = 680;

		public void SetSpeed(float sp)
		{
			speed = sp;
		}

		public void StartMove()
		{
			int width = m_label.width;
			m_begin = (showWidth+width)*0.5f;
			m_end = -m_begin;
			m_label.transform.localPosition = new Vector3(m_begin,0,0);
			is_moving = true;
		}

		public void StopMove()
		{
			is_moving = false;
		}

		void Update()
		{
			if (!is_moving)
				return;
			float offset;
			Vector3 pos = m_label.transform.localPosition;
			// The label keeps moving while x is at or right of the end, so it stops one step past
			// the end point.
			if (pos.x >= m_end)
			{
				offset = -speed*Time.deltaTime;
				m_label.transform.localPosition = new Vector3(m_label.transform.localPosition.x+offset,0,0);
			}
			else
			is_moving = false;
		}

		public float GetBegin()
		{
			return m_begin;
		}

		public float GetEnd()
		{
			return m_end;
		}
	}
}
