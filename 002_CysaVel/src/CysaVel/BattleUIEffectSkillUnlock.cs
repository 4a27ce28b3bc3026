/*
 * Plays the skill unlock overlay. Load builds the overlay and its effect under the parent anchor,
 * and SetSkillParam must be called before Show. Show moves the overlay back to the center,
 * rebuilds the skill icon and, after 1200 ms, starts a tween that flies it to the skill's button
 * slot on the current page. The overlay is hidden when it arrives.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
	public class BattleUIEffectSkillUnlock : BattleUIBase
	{
		public BattleUIEffectSkillUnlock_UII m_uii = null;

		private int m_skillId;
		private int m_posId;

		public override void Load ()
		{
			base.Load ();
			m_obj = UITools.CreatObj("UI/BattleUI/BattleUIEffectSkillUnlock");
			m_uii = m_obj.GetComponent< BattleUIEffectSkillUnlock_UII >();
			GameObject effectObj = UITools.CreatObj("Effect/UI/mf_xingongneng_kaiqi_texiao_011");
			UITools.AddChildSafeAutoDepth(effectObj, m_uii.m_effectNode);
			GameObject antach = GetParentAnchor();
			UITools.AddChildSafe(m_obj,antach);
		}

		public void SetSkillParam(int skillId, int posId)
		{
			m_skillId = skillId;
			m_posId = posId;
		}

		public override void Show ()
		{
			// A previous show leaves the object at its tween target, so it is moved back to the
			// start point here.
			m_obj.transform.localPosition = Vector3.zero;

			UITools.CleanParentChlid(m_uii.m_iconNode.gameObject);
			SkillIcon skillicon = IconFact.CreateSkillIcon(m_skillId);
			UITools.AddChildAutoDepth(skillicon.gameObject, m_uii.m_iconNode);

			base.Show();
			TimerFactory.GetInstance().CreateAndStart(1200,delegate(string a){MoveToTarget(a);}, false, false, true);
		}

		private void MoveToTarget(string a)
		{
			// Only the home page and the exp battle page are handled. On any other page emHandler
			// and skillBtns stay null and the overlay is simply hidden.
			UIPage page = UIPageManager.Instance.CurPage;
			UIHandler emHandler = null;
			GameObject skillBtns = null;
			if(page as UIHomePage != null)
			{
				UIHomePage HPage = page as UIHomePage;
				emHandler = HPage.uiHandler;
				skillBtns = HPage.m_skillBtnsAnchor;
			}
			else if(page as UIExpBattlePage != null)
			{
				UIExpBattlePage expPage = page as UIExpBattlePage;
				emHandler = expPage.uiHandler;
				skillBtns = expPage.m_skillBtnsAnchor;
			}

			if(emHandler == null || skillBtns == null)
			{
				Hide();
				return;
			}

			GameObject posObj = null;
			// Positions 3 or below index the skill slots; any higher position targets the big
			// skill button.
			if(m_posId <= 3)
			{
				posObj = emHandler.m_SkillPos[m_posId];
			}
			else
			{
				posObj = emHandler.m_Btn_BigSkill.gameObject;
			}

			// The target is the local position of the buttons anchor plus the slot's local
			// position inside it.
			Vector3 targetPos =  skillBtns.transform.localPosition + posObj.transform.localPosition;

			TweenPosition tp = m_obj.GetComponent< TweenPosition >();
			if(tp != null)
				GameObject.Destroy(tp);

			// A new tween is added on each show, so its range, curve and finish callback start
			// fresh.
			tp = m_obj.AddComponent< TweenPosition >();
			tp.from = Vector3.zero;
			tp.to = targetPos;
			tp.duration = 0.6f;
			tp.animationCurve = AnimationCurve.EaseInOut(0,0,0.6f,1);
			tp.PlayForward();
			tp.AddOnFinished(OnArriveTarget);
		}

		private void OnArriveTarget()
		{
			Hide();
		}
	}
}
