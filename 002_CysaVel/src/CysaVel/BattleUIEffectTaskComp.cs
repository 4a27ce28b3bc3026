/*
 * Shows the task complete effect. Load parents it 215 units above the anchor. Show raises its
 * render queue, plays the completion sound and hides it after a 2000 ms timer, whose id is kept in
 * m_timers.
 */
using UnityEngine;

namespace CysaVel
{
	public class BattleUIEffectTaskComp : BattleUIBase
	{
		public override void Load ()
		{
			base.Load ();
			m_obj = UITools.CreatObj("Effect/UI/mf_renwuwancheng_texiao_dongtai");
			GameObject parent = GetParentAnchor();
			m_obj.transform.parent = parent.transform;
			m_obj.transform.localScale = Vector3.one;
			m_obj.transform.localPosition = new Vector3(0,215,0);
		}

		public override void Show ()
		{
			Battle.ViewTools.ChangeRenderQueue(m_obj, 3200);
			base.Show();

			GameAudioMgr.Inst.Play("completeTask");

			int timerId = TimerFactory.GetInstance().CreateAndStart(2000, delegate(string a ) {OnEffectEnd();}, false, false, true);
			m_timers.Add(timerId);
		}

		private void OnEffectEnd(string a = "")
		{
			Hide();
		}
	}
}
