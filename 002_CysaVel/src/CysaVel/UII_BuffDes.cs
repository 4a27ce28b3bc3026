using System.Collections.Generic;
using UnityEngine;

namespace CysaVel
{
	/// <summary>
	/// Buff放大说明 脚本
	/// </summary>
	public class UII_BuffDes : MonoBehaviour
	{
		/// <summary>
		/// 说明背景框控件
		/// </summary>
		public UISprite m_bg;

		/// <summary>
		/// m_Obj模板
		/// </summary>
		public GameObject m_obj;

		/// <summary>
		/// buff框缩放动效
		/// </summary>
		public TweenScale m_tweenScale;
		/// <summary>
		/// 当前buff列表数量
		/// </summary>
		private int m_listCount;

		/// <summary>
		/// 装载buffId列表
		/// </summary>
		private List<int> m_buffList = new List<int> ();

		/// <summary>
		/// 每一个子部件高度
		/// </summary>
		private int m_baseHeight = 40;

		/// <summary>
		/// 每一个子部件间距
		/// </summary>
		private int m_baseDis = 25;

		/// <summary>
		/// buffDes初始位置
		/// </summary>
		private Vector3 m_bgPos = Vector3.zero;

		/// <summary>
		/// buffDes最新位置
		/// </summary>
		private Vector3 m_topPos = Vector3.zero;

		/// <summary>
		/// 子部件装载容器
		/// </summary>
		private List<GameObject> m_childList = new List<GameObject> ();
		// Use this for initialization
		void Start ()
		{
		}

		// Update is called once per frame
		void Update ()
		{
		}

		/// <summary>
		/// 展示说明背景
		/// </summary>
		public void ShowDes ()
		{
			// Restarting the tween from its beginning makes the pop-up scale in again even when it
			// is already showing.
			m_bg.gameObject.SetActive (true);
			m_tweenScale.ResetToBeginning ();
			m_tweenScale.PlayForward ();

			m_bgPos = m_bg.transform.localPosition;

			//延长buff添加进容器
			m_buffList.AddRange (BuffManager.Instance ().GetCopyLongBuffId ());

			//获得延长buff的列表数量
			m_listCount = BuffManager.Instance ().GetCopyLongBuffId ().Count;

			// With 3 buffs and a row height of 40, the top sits 120 above the starting position.
			m_topPos = new Vector3 (m_bgPos.x+5, m_bgPos.y + m_listCount * m_baseHeight, m_bgPos.z);
			//移动背景框
			m_bg.GetComponent<UIWidget> ().height = m_baseHeight * m_listCount;

			for (int i=0; i<m_listCount; i++) {
				GameObject node = GameObject.Instantiate (m_obj);
				node.SetActive (true);
				node.transform.parent = m_bg.transform;
				node.transform.localScale = Vector3.one;
				node.GetComponent<BuffDesList> ().Init(m_buffList[i]);
				// Rows stack downward from the top edge, 25 apart: with 3 buffs they sit at y =
				// 95, 70 and 45.
				node.transform.localPosition = new Vector3 (20, m_baseHeight*m_listCount-m_baseDis*(i+1),m_topPos.z);
				m_childList.Add (node);
			}
		}

		/// <summary>
		/// 销毁说明背景
		/// </summary>
		public void DestroyBg()
		{
			// Children are destroyed at once so a ShowDes called in the same frame does not lay
			// out beside the old rows.
			foreach (GameObject childNode in m_childList) {
				GameObject.DestroyImmediate (childNode);
			}
			//重置buff列表
			m_buffList.Clear();
			//重置子控件列表
			m_childList.Clear();
			//重置背景框
			m_listCount = 0;
			m_bgPos = Vector3.zero;
			m_topPos = Vector3.zero;
			//隐藏背景框
			m_bg.gameObject.SetActive (false);
		}
	}
}
