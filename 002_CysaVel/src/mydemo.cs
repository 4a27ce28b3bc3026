/*
 * Each click adds a labelled prefab to the table. When 20 rows already exist, the oldest is
 * destroyed first, so the table stays at 20. The table is then repositioned and the scroll view
 * returned to its start.
 */
using UnityEngine;

public class mydemo : MonoBehaviour {

	public UIScrollView m_scrol;
	public UITable m_table;
	private int m_count;

	public void Onclick()
	{
		GameObject go = UITools.CreatObj("UI/Pages/Home/GuoZhanMsg");
		UILabel label_temp = go.GetComponent<UILabel> ();
		label_temp.text = "  string " + m_count;
		++m_count;
		int n = m_table.GetChildList().Count;
		if(n>=20)
		{
			Transform child = m_table.GetChildList()[0];
			Object.DestroyImmediate (child.gameObject);
		}
		UITools.AddChild (go, m_table.gameObject);
		m_table.enabled = true;
		m_table.Reposition ();
		m_scrol.enabled = true;
		m_scrol.ResetPosition ();
		m_scrol.SetDragAmount (0,0,false);
	}
}
