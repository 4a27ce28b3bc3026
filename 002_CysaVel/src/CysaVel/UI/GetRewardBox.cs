/*
 * Lists claimed rewards as draggable icons in a scroll view and closes with a shrink animation,
 * calling the stored callback first.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
	public class GetRewardBox : UIPage
	{
		public UIGrid m_Grid;

		public UIScrollView m_Scale;

		private BoxManager.BoxDel m_del;

		protected override void DoOpen()
		{
			base.DoOpen();
		}

		public void Init(List<Reward> rewards, BoxManager.BoxDel callBack = null)
		{
			this.m_del = callBack;
			foreach (Reward reward in rewards)
			{
				IconTemplate iconTemplate = IconFact.CreateItemIcon(reward.ClassId, reward.ObjId, reward.Num);
				UITools.AddChild(iconTemplate.gameObject, this.m_Grid.gameObject);
				// Lets a drag that starts on an icon scroll the view.
				iconTemplate.gameObject.AddComponent<UIDragScrollView>();
			}
			this.m_Grid.enabled = true;
			// The grid is repositioned before ResetPosition, so the scroll view measures the final
			// layout.
			this.m_Grid.Reposition();
			this.m_Scale.enabled = true;
			this.m_Scale.ResetPosition();
		}

		public void AniClose()
		{
			if (this.m_del != null)
			{
				// The callback fires with true before the 0.2 s tween starts; Close runs only when
				// the tween finishes.
				this.m_del(true);
			}
			TweenScale tweenScale = base.gameObject.AddComponent<TweenScale>();
			tweenScale.from = Vector3.one;
			tweenScale.to = Vector3.zero;
			tweenScale.duration = 0.2f;
			tweenScale.PlayForward();
			tweenScale.AddOnFinished(new EventDelegate.Callback(this.Close));
		}
	}
}
