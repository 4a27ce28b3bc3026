/*
 * Announces a newly opened module with its icon, an optional name sprite and an effect. On close
 * it hands the module id to BoxManager.CreatMoveObj.
 */
using UnityEngine;

namespace CysaVel.UI
{
	public class NewModuleOpenBox : UIAttentionPage
	{
		public UILabel m_CloseDecs;

		public UISprite m_ModuleName;

		public GameObject m_ModuleNameRoot;

		public GameObject m_ModuleRoot;

		public GameObject m_effect;

		private DictModule.Model m_Module;

		public void Init(DictModule.Model m)
		{
			this.m_Module = m;
			this.m_CloseDecs.text = LanguageManager.Instance.GetText("NewOpen", "anyclickgoon");
			GameObject iconObj = IconFact.CreateModuleIcon(m.id).gameObject;
			UITools.AddChild(iconObj, this.m_ModuleRoot);
			// A non-empty moduleName is used as the sprite name, and the icon moves to y 10.
			if (this.m_Module.moduleName.Length > 0)
			{
				this.m_ModuleNameRoot.SetActive(true);
				iconObj.transform.localPosition = new Vector3(iconObj.transform.localPosition.x, 10f, 0f);
				this.m_ModuleName.gameObject.SetActive(true);
				this.m_ModuleName.spriteName = this.m_Module.moduleName;
				this.m_ModuleName.MakePixelPerfect();
			}
			else
			{
				this.m_ModuleNameRoot.SetActive(false);
			}
			this.OpenEffect();
		}

		public override void DoClose()
		{
			base.DoClose();
			// Init must have run first, since closing reads m_Module.id. During a guide, the page
			// stack is cleared down to the bottom page first.
			if (GuideManager.Instance.IsInGuide())
			{
				UIPageManager.Instance.ClosePagesRetainBottom();
			}
			BoxManager.intance.CreatMoveObj(this.m_Module.id);
		}

		private void OpenEffect()
		{
			GameObject go = UITools.CreatEffect("mf_xingongneng_kaiqi_texiao_011", 0f);
			UITools.AddChildSafe(go, this.m_effect);
		}
	}
}
