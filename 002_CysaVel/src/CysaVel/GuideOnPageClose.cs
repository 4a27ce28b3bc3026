/*
 * Once DestroyAll arms it, this component checks every frame whether the guide should be torn
 * down. It does so when the page is null or inactive, when a cover page is open over it, or when
 * the selected UI object is tagged skill. It then calls DestroyPanel and destroys its own
 * GameObject immediately.
 */
using UnityEngine;

using CysaVel;
using CysaVel.UI;

namespace CysaVel
{
	public class GuideOnPageClose : MonoBehaviour
	{
		CysaVel.UI.UIPage parentPage;

		bool m_flag = false;

		// Use this for initialization
		void Start()
		{
			
		}
		
		// Update is called once per frame
		void Update()
		{
			// Nothing is checked until DestroyAll sets the flag.
			if (m_flag)
			{
				if (null != parentPage)
				{
					if (false == parentPage.isActiveAndEnabled)
					{
						GuideManager.Instance.DestroyPanel();

						GameObject.DestroyImmediate(this.gameObject);
					}
					else if (true == parentPage.m_coverPageOpen)
					{
						GuideManager.Instance.DestroyPanel();
						GameObject.DestroyImmediate(this.gameObject);
					}
					else if (UICamera.selectedObject != null && UICamera.selectedObject.tag == "skill")
					{
						GuideManager.Instance.DestroyPanel();
						GameObject.DestroyImmediate(this.gameObject);
					}
				}
				else
				{
					GuideManager.Instance.DestroyPanel();
					GameObject.DestroyImmediate(this.gameObject);
				}
			}
		}

		/// <summary>
		/// Only records the page and arms the check; the teardown happens in a later Update.
		/// </summary>
		public void DestroyAll(CysaVel.UI.UIPage page)
		{
			parentPage = page;
			m_flag = true;
		}
	}
}
