/*
 * Maps the condition_type text from the guide condition table to a condition object.
 * GuideExeStep.Init calls it once for each condition id of a step and then calls Init on the
 * result. Matching is exact and case-sensitive, so table values must use these spellings as
 * written, such as "unconditoin" and "equicanbreak". "playerLevel" gives the at-least level check
 * and "equalPlayerLevel" the exact one, and both read the same "playerLevel" argument.
 */
namespace CysaVel
{
	public class GuideExeConditionFactory
	{
		public static GuideExeCondition CreateCondition(string type)
		{
            switch (type)
            {
                case "currentPageName":
                    return new GuideExeCurrentPageCondition();
                case "currentPageNameNotAttention":
                    return new GuideExeCurrentPageNotAttentionCondition();
                case "currentAttentionPageName":
                    return new GuideExeCurrentAttentionPageCondition();
                case "receiveTask":
                    return new GuideExeReceiveTaskCondition();
                case "finishTask":
                    return new GuideExeFinishTaskCondition();
                case "playedDialog":
                    return new GuideExePlayedDialogCondition();
                case "dialogPlaying":
                    return new GuideExeDialogPlayingCondition();
                case "taskState":
                    return new GuideExeTaskStateCondition();
                case "pageisDone":
                    return new GuidePageIsDoneCondition();
                case "unconditoin":
                    return new GuideExeUnCondition();
                case "scenePoint":
                    return new GruideExeScenePoint();
                case "currentScene":
                    return new GuideExeCurrentScene();
				case "copyOrderEnemyBorn":
					return new GuideExeCopyOrderEnemyBorn();
				case "copyOrderEnemyDead":
					return new GuideExeCopyOrderEnemyDead();
                case "enterCopy":
                    return new GuideExeEnterCopy();
                case "heroInFubenTeam":
                    return new GuideExeHeroInFubenTeam();
                case "playerCountry":
                    return new GuideExeCurCountryCondition();
                case "heroStarUp":
                    return new GuideExeHeroStarUpCondition();
                case "heroLevelUp":
                    return new GuideExeHeroLevelUpCondition();
                case "heroQualityUp":
                    return new GuideExeHeroQualityUpCondition();
                case "equipLevelUp":
                    return new GuideExeEquipLevelUpCondition();
                case "equipStarUp":
                    return new GuideExeEquipStarUpCondition();
                case "playerLevel":
                    return new GuideExePlayerLevelCondition();
                case "heroSkillLevelUp":
                    return new GuideExeHeroSkillLevelUpCondition();
				case "heroIsOwn":
					return new GuideExeIsOwnHeroCondition();
                case "canSumHero":
                    return new GuideCanSumCondition();
                case "teamhavePlace":
                    return new GuideTeamHavePlaceCondition();
                case "equicanbreak":
                    return new GuideEquipCanBreak();
                case "equalPlayerLevel":
                    return new GuideEqualPlayerLevelCondition();
                case "guidenextStepCondition":
                    return new GuideNextStepCondition();
                // Unknown or misspelled types do not throw. They become a plain GuideExeCondition,
                // whose CheckCondition always returns false, so the step stays in its
                // unconditioned state forever.
                default:
                    return new GuideExeCondition();
            }

		}
	}
}
