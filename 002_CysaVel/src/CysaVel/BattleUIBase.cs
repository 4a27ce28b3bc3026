/*
 * Base for pooled battle overlays. Load marks the instance loaded, and Show and Hide toggle its
 * GameObject and the m_isShow flag. The pool manager reads that flag to decide reuse, and Reset
 * hides the instance and drops its callback, timers and links before each reuse.
 */
using System.Collections.Generic;
using UnityEngine;

// 一个业务的UI基类
namespace CysaVel
{
	public class BattleUIBase
	{
		public GameObject m_obj = null;				// 业务UI自身的GameObject
		public List<int> m_timers = new List<int>();// 该UI可能会使用到的定时器id
		public bool m_loaded = false;				// 此UI是否已经加载
		public bool m_isShow = false;
		public Void_BattleUIBase m_callBack = null;
		public BattleUIBase m_pre = null;
		public BattleUIBase m_next = null;

		public virtual void Load()
		{
			m_loaded = true;
		}

		public virtual void Show()
		{
			if (m_obj != null)
				m_obj.SetActive(true);
			m_isShow = true;
		}

		public virtual void Hide()
		{
			if (m_obj != null)
				m_obj.SetActive(false);
			m_isShow = false;
		}

		public virtual void Unload()
		{
			m_loaded = false;
		}

		public virtual void Reset()
		{
			Hide();
			m_callBack = null;
			m_timers.Clear();
			m_pre = null;
			m_next = null;
		}

		/// <summary>
		/// Hides only when shown, so stopping an idle instance does nothing.
		/// </summary>
		public virtual void Stop()
		{
			if (m_isShow)
				Hide();
		}

		public virtual GameObject GetParentAnchor()
		{
			return SceneManager.Instance.m_battleView.AttentionAnchor;
		}
	}

}
