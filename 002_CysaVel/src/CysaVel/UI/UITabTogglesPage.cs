using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
	public class UITabTogglesPage : UIPage
	{
		/// <summary>
		/// Gets the index of the current toggle.
		/// </summary>
		/// <value>The index of the current toggle.</value>
		public int CurToggleIndex
		{
			get{ return m_CurToggleIndex; }
		}

		public List<UIToggle> m_Toggles;

		/// <summary>
		/// 当前选中的按钮
		/// </summary>
		int m_CurToggleIndex;

		/// <summary>
		/// 初始化页面按钮
		/// </summary>
		/// <param name="curIndex">当前选中的按钮索引</param>
		public virtual void InitToggles(int curIndex = 0)
		{
			// -1 ensures the first OnTogglesChange call is not treated as a repeat of the current
			// tab.
			m_CurToggleIndex = -1;

			for (int i = 0;i < m_Toggles.Count; i++)
			{
				UIEventListener.Get(m_Toggles[i].gameObject).onClick += OnTogglesChange;
				// All toggles share one NGUI radio group, keyed on this page's instance id, so
				// only one can be checked at a time.
				m_Toggles[i].group = this.gameObject.GetInstanceID();
				// The toggle's name is replaced with its index, which OnTogglesChange parses back.
				// Renaming a toggle elsewhere breaks int.Parse.
				m_Toggles[i].name = i.ToString();
				m_Toggles[i].value = false;
			}

			// curIndex must be within range. It is not checked, and an empty list throws here.
			m_Toggles[curIndex].value = true;
			OnTogglesChange(m_Toggles[curIndex].gameObject);
		}

		/// <summary>
		/// 当TAB按钮改变事件
		/// </summary>
		/// <param name="go">被按下的TAB按钮对象</param>
		void OnTogglesChange(GameObject go)
		{
			var toggle = go.GetComponent<UIToggle>();
			if (toggle == null)
			{
				return;
			}

			if (int.Parse(toggle.name) == m_CurToggleIndex)
			{
				return;
			}

			// Only the toggle being checked acts. The click on the one being unchecked is ignored.
			if (toggle.value)
			{
				if (OnToggleChangeDoThing(toggle))
				{
					m_CurToggleIndex = int.Parse(toggle.name);
				}
				else
				{
					// A refused switch re-checks the previous tab. If no tab was accepted yet,
					// m_CurToggleIndex is -1 and this indexer throws.
					m_Toggles[m_CurToggleIndex].value = true;
				}
			}
		}

		/// <summary>
		/// 触发TAB按钮改变的回调
		/// </summary>
		/// <returns>如果不改变当前TAB的按钮为SELECT状态 返回false 反之返回true</returns>
		/// <param name="to">发生改变的Tab按钮</param>
		public virtual bool OnToggleChangeDoThing(UIToggle to)
		{
			// Override this to refuse a tab switch by returning false.
			return true;
		}
	}
}
