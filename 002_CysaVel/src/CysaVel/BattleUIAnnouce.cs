/*
 * Drives a scrolling battle announcement. Load builds the banner under the parent anchor. Show has
 * the view component place the label off the right edge and scroll it, then starts a one-shot
 * timer that lasts as long as the scroll. When the timer fires, OnShowEnd hides the banner and
 * calls the callback; Stop cancels the timer, halts the scroll and clears the announcement
 * manager's showing flag.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel
{
	public class BattleUIAnnouce : BattleUIBase
	{
		private BattleUIAnnouce_UII uii = null;

		private float m_begin;
		private float m_end;
		private float m_slideTime;
		private float speed = 80;
		private float showWidth = 680;
		private int m_timerId = -1;

		public override void Load ()
		{
			base.Load ();
			m_obj = UITools.CreatObj("UI/BattleUI/BattleUIAnnouce");
			uii = m_obj.GetComponent< BattleUIAnnouce_UII >();
			uii.m_uiBase = this;
			GameObject parent = GetParentAnchor();
			UITools.AddChildSafe(m_obj, parent);
			m_obj.transform.localPosition = new Vector3(0,80,0);
		}

		public override void Show ()
		{
			base.Show ();
			// StartMove must run first, because it computes the begin and end points read on the
			// next two lines.
			uii.StartMove();
			m_begin = uii.GetBegin();
			m_end = uii.GetEnd();
			// Slide time is distance over speed: a label 320 wide gives begin 500 and end -500, so
			// 1000 / 80 = 12.5 s, passed to the timer as 12500 ms.
			m_slideTime = (m_begin - m_end)/speed;
			m_timerId = TimerFactory.GetInstance().CreateAndStart((int)(m_slideTime*1000),delegate(string a) { OnShowEnd(); }, false, false, true);
		}

		public void OnShowEnd()
		{
			if (m_timerId != -1)
			{
				TimerFactory.GetInstance().Remove(m_timerId);
				m_timerId = -1;
			}
			Hide();
			if (m_callBack != null)
				m_callBack(this);
		}

		public override void Stop ()
		{
			if (m_timerId != -1)
			{
				TimerFactory.GetInstance().Remove(m_timerId);
				m_timerId = -1;
			}
			if (m_isShow)
			{
				Hide();
				uii.StopMove();
			}
			AnnouceMgr.Inst.m_showing = false;
		}

		public void SetMsg(string msg)
		{
			uii.m_label.text = msg;
		}

		public void SetSpeed(float sp)
		{
			// Both copies of the speed must match, or the timer length computed in Show would not
			// fit the actual scroll.
			speed = sp;
			uii.SetSpeed(sp);
		}
	}
}
