/*
 * Shows a property name and activates only the first starnum star objects, for example 3 of 5.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILoginPropCell :MonoBehaviour
{
	public UILabel m_propName;
	public List<GameObject> m_starList;

	public void InitProp (string name, int starnum)
	{
		m_propName.text = name;
		for (int i = 0; i < m_starList.Count; i++) {
			m_starList [i].SetActive (i < starnum);
		}
	}
}
