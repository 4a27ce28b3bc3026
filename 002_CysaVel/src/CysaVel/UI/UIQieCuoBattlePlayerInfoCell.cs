/*
 * Fills one side of a sparring battle summary: it sets a coloured title for the own or enemy side,
 * then builds one player cell for each preview player in that side's list and lets the grid lay
 * them out.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.UI;

namespace CysaVel.UI
{
	public class UIQieCuoBattlePlayerInfoCell : MonoBehaviour
	{
		public UILabel 	m_title;
		public UIGrid 	m_grid;

		public	 	UIQieCuoBattlePlayerInfoCell(){}

		public void Init(QiecuoInfo.PlayerInfo t,QiecuoInfo info)
		{
			switch (t) 
			{
			case QiecuoInfo.PlayerInfo.My:
				m_title.text = "[16C810]"+LanguageManager.Instance.GetText("Qiecuo", "myTitle")+"[-]";
				break;
			case QiecuoInfo.PlayerInfo.Enemy:
				m_title.text = "[FFB668]"+LanguageManager.Instance.GetText("Qiecuo", "enemyTItle")+"[-]";
				break;
			default:
				break;
			}
			// The same side key selects the player list, so the dictionary must hold an entry for
			// whichever side is passed.
			CreatCell(info.DictPlayers[t]);
		}


		void CreatCell(List<PreviewPlayerSimple>p)
		{	
			foreach(var item in p)
			{
				UIQieCuoPlayerCell cell = UITools.CreatObj("UI/Pages/QieCuo/UIQieCuoPlayerCell").GetComponent<UIQieCuoPlayerCell>();
				cell.Init(item);
				UITools.AddChild(cell.gameObject,m_grid.gameObject);
			}
			// The grid is enabled and repositioned only after all cells are attached, so the
			// layout covers every new child.
			m_grid.enabled = true;
			m_grid.Reposition();
		}
	}
}
