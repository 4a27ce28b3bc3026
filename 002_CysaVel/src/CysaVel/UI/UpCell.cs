/*
 * Lets the player choose how many of one goods item to spend on the acupoint upgrade page. A tap
 * adds one, and StartAddExp starts a timer that keeps adding one every 100 until StopAddExp,
 * DragisOver or OnDestroy clears it; Delete removes one. Each change is reported through the UpDel
 * callback, which receives the goods id, and the label shows chosen over owned. Adding stops at
 * the owned count or when the page's current acupoint is at max level. Each add also flies a
 * fading copy of the icon to the page's effect point.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
	public class UpCell : MonoBehaviour
	{
		/// <summary>
		/// isAdd is true for an add and false for Delete; the second argument receives the goods
		/// id.
		/// </summary>
		public delegate void UpDel(bool isAdd, int Goodsexp);

		public UIButton m_DelteBtn; // 删除按钮
		public UILabel m_NumLb; // 数量Label
		public UIWidget m_GoodsWg; // Goods图标容器
		public GameObject m_Effect;

		private UpDel callBack;
		private int m_GoodsNum; // 当前Goods数量
		private int m_GoodsId; // Goods id
		private bool m_IsUsed = false;
		/// <summary>
		/// 0 means no timer, which CleanTimer tests before removing one.
		/// </summary>
		private int timerId;
        private bool isDrag = false;
		//-----------------------------------------------------------------------//
		public void Init(int goodId, UpDel call)
		{
			m_GoodsId = goodId;
			callBack = call;
			// Init restarts the chosen count at 0 and replaces the icon.
			m_GoodsNum = 0;
			UITools.CleanParentChlid(m_GoodsWg.gameObject);
			GoodsIcon icon = IconFact.CreateGoodsIcon(goodId,null);
			UITools.AddChildAutoDepth(icon.gameObject, m_GoodsWg);
			Refresh();
		}

		//-----------------------------------------------------------------------//
		private void Refresh()
		{
		    // m_IsUsed tracks whether any goods are chosen, and ShowUpEffect plays only when it is
		    // set.
		    if (m_GoodsNum <= 0)
		    {
		        m_DelteBtn.gameObject.SetActive(false);
                m_IsUsed = false;
            }
		    else
		    {
                m_IsUsed = true;
                m_DelteBtn.gameObject.SetActive(true);
            }
			// Shows chosen over owned, so 3 chosen of 10 reads 3/10.
			m_NumLb.text = m_GoodsNum + "/" + GoodsManager.Instance.GetGoodsNum(m_GoodsId);
		}

		//-----------------------------------------------------------------------//
		public void Delete()
		{
			m_GoodsNum--;
			callBack(false, m_GoodsId);
			Refresh();
		}

		//-----------------------------------------------------------------------//
		public void StartAddExp()
		{
		    isDrag = false;
			// Clearing first keeps at most one timer per cell.
			CleanTimer();
			timerId = TimerFactory.GetInstance().CreateAndStart(100, AddExp, true);
		}

		//-----------------------------------------------------------------------//
		private void OnDestroy()
		{
			CleanTimer();
		}

		//-----------------------------------------------------------------------//
		private void CleanTimer()
		{
			if (timerId != 0)
			{
				TimerFactory.GetInstance().Remove(timerId);
				timerId = 0;
			}
		}

		//-----------------------------------------------------------------------//
		public void StopAddExp()
		{
			CleanTimer();
		}

		//-----------------------------------------------------------------------//
		private bool IsCanAddExp()
		{
			bool isCanAdd = true;
			// Adds stop once the chosen count reaches the owned count, for example 5 of 5.
			if (m_GoodsNum >= GoodsManager.Instance.GetGoodsNum(m_GoodsId))
			{
				isCanAdd = false;
			}
			else
			{
				AcuPointUpPage page = UIPageManager.Instance.GetPage("Skill/AcuPointUpPage") as AcuPointUpPage;
				// Without the page, only the owned check applies.
				if (page != null && page.m_CurChongxue.Level >= page.m_CurChongxue.GetMaxLevel())
				{
					isCanAdd = false;
				}
			}
			return isCanAdd;
		}

		//-----------------------------------------------------------------------//
		public void OnClick()
		{
			AddExp("");
		}

		//-----------------------------------------------------------------------//
		private void AddExp(string a = "")
		{
            // After DragisOver, every add is ignored until StartAddExp resets the flag, including
            // taps through OnClick.
            if (!isDrag)
            {
                if (IsCanAddExp() == false)
                {
                    return;
                }
                m_GoodsNum++;
                callBack(true, m_GoodsId);
                MoveGoodsAni();
                Refresh();
            }
		}

		//-----------------------------------------------------------------------//
		private void MoveGoodsAni()
		{
			AcuPointUpPage page = UIPageManager.Instance.GetPage("Skill/AcuPointUpPage") as AcuPointUpPage;
			
            if (page == null)
			{
				return;
			}
			GoodsIcon icon = IconFact.CreateGoodsIcon(m_GoodsId,null);
			if (icon == null)
			{
				LogFact.Inst().LogError("IconFact.CreateGoodsIcon failed! m_GoodsId=" + m_GoodsId);
				return;
			}
			UITools.AddChild(icon.gameObject, m_GoodsWg.gameObject);
			// Setting the parent after AddChild keeps the icon's world position. The tween
			// therefore starts from the goods widget in the move panel's local space and ends at
			// the effect point converted into that space.
			icon.transform.parent = page.m_MovePanel.transform;
			TweenPosition tp = UITools.AddTweenAni(icon.gameObject, UITools.TweenerType.POS) as TweenPosition;
            tp.from = icon.gameObject.transform.localPosition;
            tp.to = page.m_MovePanel.transform.InverseTransformPoint(page.m_MoveEffect.transform.position);
			tp.duration = 0.4f;
			tp.method = UITweener.Method.EaseOut;
			tp.PlayForward();

			// The copy shrinks from 1 to 0 over 1 second and fades from 1 to 0 over 0.4 seconds
			// after a 0.2-second delay.
			TweenScale ts = UITools.AddTweenAni(icon.gameObject, UITools.TweenerType.SCALE) as TweenScale;
			ts.from = Vector3.one;
			ts.to = Vector3.zero;
			ts.method = UITweener.Method.EaseOut;
			ts.duration = 1f;
			ts.PlayForward();
			icon.gameObject.AddComponent<UISprite>();
			TweenAlpha ta = UITools.AddTweenAni(icon.gameObject, UITools.TweenerType.ALPHA) as TweenAlpha;
			ta.from = 1f;
			ta.to = 0f;
			ta.method = UITweener.Method.EaseOut;
			ta.delay = 0.2f;
			ta.duration = 0.4f;
			ta.PlayForward();

			icon.gameObject.AddComponent<AutoDestroy>().StartDestroy(1f);
		}
		public void ShowUpEffect()
		{
            if (m_IsUsed)
            {
                GameObject goeft = UITools.CreatEffect("mf_chongxueqianghua_texiao_01", 2.0f);
                UITools.AddChildSafe(goeft, m_Effect);
            }
		}

        public void DragisOver()
        {
            // Marks the press as a drag and stops the repeating add.
            isDrag = true;
            CleanTimer();
        }
	}
}
