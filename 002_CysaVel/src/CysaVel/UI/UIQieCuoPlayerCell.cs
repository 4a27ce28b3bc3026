/*
 * Shows one player's name, fight power with a localized caption, and an icon of the captain hero,
 * clearing any icon already under the holder first.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel.UI
{
	public class UIQieCuoPlayerCell : MonoBehaviour
	{
		public UIWidget m_heroIcon;
		public UILabel 	m_namelb;
		public UILabel 	m_powerLb;



		public		 	UIQieCuoPlayerCell(){}
		
		public	void Init(PreviewPlayerSimple p)
		{
			m_namelb.text ="[FFE191]"+ p.Name+"[-]";
			m_powerLb.text = "[FFAA4F]"+LanguageManager.Instance.GetText("arena","powerTitle") +": [-][FFFFFF]"+p.FightPower+"[-]";
			CreatHero(p);
		}

		void CreatHero(PreviewPlayerSimple p)
		{
			UITools.CleanParentChlid(m_heroIcon.gameObject);
			// The icon uses the player's captain hero and shows inner stars and level.
			var Tobj = IconFact.CreateHeroIcon(p.GetHero(p.CaptainHeroId), null);
			Tobj.ShowInnerStar = true;
			Tobj.ShowLevel = true;
			UITools.AddChildAutoDepth(Tobj.gameObject, m_heroIcon); 
		}
	}
}
