/*
 * Battle action button. Load builds the button prefab under the battle view's other-words anchor
 * at a fixed offset, links the prefab's UII component back to this object and adds a rotating glow
 * effect. Show loads the icon on first display, SetIconId reloads it when the id changes, and a
 * click hides the button before calling the callback.
 */
using UnityEngine;
using CysaVel.UI;


namespace CysaVel
{
	public class BattleUIActionBtn : BattleUIBase
	{
		BattleUIActionBtn_UII uii;
		GameObject effectGo;

		bool m_iconLoaded = false;
		/// <summary>
		/// Starts at 1, so calling SetIconId(1) before the first Show loads nothing; Show then
		/// loads icon 1.
		/// </summary>
		int m_iconId = 1;

		public BattleUIActionBtn ()
		{}

		public override void Load ()
		{
			base.Load ();
			
			m_obj = UITools.CreatObj ("UI/BattleUI/BattleUIActionBtn");
			uii = m_obj.GetComponent<BattleUIActionBtn_UII> ();
			uii.m_battleUIBase = this;

			GameObject anchorObj = GetParentAnchor ();
			m_obj.transform.parent = anchorObj.transform;
			m_obj.transform.localScale = Vector3.one;
            m_obj.transform.localPosition = new Vector3(-245,50,0);

            //箭头旋转光效
            effectGo = UITools.CreatObj("Effect/UI/huojutubiaoxuanzhuanguang_fy");
            UITools.AddChild(effectGo, m_obj);
            effectGo.SetActive(true);
            UITools.UpdateDepeth(this.m_obj.gameObject);
        }

		public override void Show ()
		{
			if (!m_iconLoaded) {
				LoadIcon ();
			}
			base.Show ();
		}

		public override GameObject GetParentAnchor ()
		{
			base.GetParentAnchor ();
			// The result of the base call is not used; the button always goes under the
			// other-words anchor.
			return SceneManager.Instance.m_battleView.WordTipMoveWordsOtherAnthor;
		}

		public void SetIconId (int iconId)
		{
			if (m_iconId != iconId) {
				m_iconId = iconId;
				LoadIcon ();
			}
		}

		private void LoadIcon ()
		{
			DictActionIcon.Model model = DictDataManager.Instance.dictActionIcon.GetModel (m_iconId);
			// An unknown icon id falls back to row 1 of the action icon table.
			if(model ==null)
			{
				model = DictDataManager.Instance.dictActionIcon.GetModel(1);
			}
			uii.m_icon.ResourcePath = "ActionIcon/" + model.resName;
			m_iconLoaded = true;
		}

		public void OnBtnClick ()
		{
			Hide ();
			if (m_callBack != null) {
				m_callBack (this);
			}
		}
	}
}
