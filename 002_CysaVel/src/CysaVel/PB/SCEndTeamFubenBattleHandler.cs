/*
 * Applies an SCEndTeamFubenBattle result to FubenManager: the team reward left and total counts
 * are stored first, then, only if a current battle info exists, the win flag, copy data on a win,
 * heroes and skills, end-hero snapshot and drops are updated before the battle view marks the
 * server result and the result page opens. Returns 0 on both paths, never the base Execute result.
 */
using CysaVel.UI;

namespace CysaVel.PB
{
    public class SCEndTeamFubenBattleHandler : Ipacket
	{
        
	    #region

        public SCEndTeamFubenBattleHandler()
		{
		}
       
	    #endregion
		public override uint Execute(object ipacket)
		{
			SCEndTeamFubenBattle sCEndTeamFubenBattle = ipacket as SCEndTeamFubenBattle;
			FubenManager.Instance.m_leftNum = sCEndTeamFubenBattle.teamRewardLeftNum;
			FubenManager.Instance.m_totalNum = sCEndTeamFubenBattle.teamRewardTotalNum;
			if (FubenManager.Instance.CurBattleInfo == null)
			{
				return 0u;
			}
			FubenManager.Instance.CurBattleInfo.IsWin = sCEndTeamFubenBattle.isWin;
			if (sCEndTeamFubenBattle.isWin)
			{
				FubenCopy fubenCopy = FubenManager.Instance.GetFubenCopy(FubenManager.Instance.CurBattleInfo.CopyId);
				fubenCopy.UpdateData(sCEndTeamFubenBattle.InstPlayerFuben.fubenId, sCEndTeamFubenBattle.InstPlayerFuben.star, sCEndTeamFubenBattle.InstPlayerFuben.dailyTimes, sCEndTeamFubenBattle.InstPlayerFuben.dailyResetTimes);
				fubenCopy.UpdateStar(1);
			}
			HeroManager.Instance.UpdateHerosAndSkills(sCEndTeamFubenBattle.heroAndSkills);
			FubenManager.Instance.CurBattleInfo.EndHeros = FubenBattleInfo.CloneTeamCaptainHeroSimpleInfo();
			FubenManager.Instance.CurBattleInfo.ParseDrops(sCEndTeamFubenBattle.drops);
			SceneManager.Instance.m_battleView.viewBattleTypeInterface.SetServerResult();
			// With fubenType 2 and rewardHint "abc" the parameter string becomes
			// "type=3&teamType=2&rewardTip=abc".
			UIPageManager.Instance.OpenPage("BattleResult/UIResultPage", "type=3&teamType=" + sCEndTeamFubenBattle.fubenType + "&rewardTip=" + sCEndTeamFubenBattle.rewardHint, true);
			return 0u;
		}
	}
}
