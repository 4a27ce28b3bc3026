/*
 * Cross-server version of the arena formation strategy. It keeps the hero list, power rating and
 * cells from UIBattleShowArena, but reads and saves the team through KuaFuManager. After init it
 * adds the change-team-count widget. An unchanged team closes the page with a message and sends no
 * request.
 */
using UnityEngine;
using System.Collections.Generic;

namespace VelneRo.UI
{
	public class UIBattleShowKuafu :CysaVel.UI.UIBattleShowArena
	{
		public UIBattleShowKuafu()
		{
		}
		// 获取布阵队伍信息
		public override Dictionary<int, int> BaseGetTeamInfo()
		{
			return KuaFuManager.Instance.KuafuTeam.KuafuTeam;
		}

		public override void BaseInit(CysaVel.UI.UIBattleShowBase.InitCallBack c)
		{
			base.BaseInit (c);
			// The widget is created after base.BaseInit, which has already run the page's Init.
			CysaVel.UI.TiantiMianPageInter.CreatChangeTeamCount(m_BattleshowModel.m_changeTeamCountGm);
		}
		// 出战按钮
		public override void BaseOnClickBattle()
		{
			// An identical team sends nothing.
			if(KuaFuManager.Instance.KuafuTeam.IsSameTeam(m_BattleshowModel.m_Team))
			{
				m_BattleshowModel.Close();
				CysaVel.UI.BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("arena", "sameTeam"));
			}
			else
			{
				KuaFuManager.Instance.KuafuTeam.ChangeTeamInfo(m_BattleshowModel.m_Team,ChangeTeamCallBack);
			}
		}
		private void ChangeTeamCallBack(int errorCode, object extraObj, object customObj)
		{
			// On a non-zero error code the page stays open with no message.
			if(errorCode == 0)
			{
				m_BattleshowModel.Close();
				CysaVel.UI.BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("arena", "successTeam"));
			}
		}

	}
}
