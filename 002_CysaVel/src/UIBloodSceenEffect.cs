/*
 * Turns a blood-screen effect on or off and, each frame while it shows, hides it again if there is
 * no current page or the page is not one of the listed battle or home pages.
 */
using UnityEngine;

public class UIBloodSceenEffect : MonoBehaviour {

	public GameObject m_effect;

	public void IsShow(bool isshow)
	{
		// SetActive is called only when the state would change.
		if (isshow != m_effect.gameObject.activeSelf)
		{
			m_effect.gameObject.SetActive(isshow);
		}
	}

	public static bool IsNeedBloodScreenPage(string name)
	{
		bool result = false;
		if (name == "Home/UIHomePage" ||
			name == "UIBattlePage" ||
			name == "Home/UICountryBattlePage"||
            name == "UIExpBattlePage"||
            name == "BattleUI/UIArenaBattlePgae")
		{
			result = true;
		}
		return result;
	}

	void Update()
	{
		if (m_effect.gameObject.activeSelf)
		{
			CysaVel.UI.UIPage curPage = CysaVel.UI.UIPageManager.Instance.CurPage;
			// A null current page counts as not needing the effect, so the effect is hidden.
			if (curPage == null || !IsNeedBloodScreenPage(CysaVel.UI.UIPageManager.Instance.CurPage.Name))
			{
				m_effect.gameObject.SetActive(false);
			}
		}
	}
}
