/*
 * Chooses which battle view manager to create, first by the scene type and then by the battle type
 * that SceneManager currently holds. Any unsupported combination logs an error and returns null.
 */
using CysaVel;
using Battle.Engine;

namespace Battle
{
    public class ViewBattleTypeInterfaceTool
    {
        /// <summary>
        /// The class keeps no state, and its one method is static, so an instance is never needed.
        /// </summary>
        public ViewBattleTypeInterfaceTool()
        { }

        /// <summary>
        /// The inner switches read SceneManager.Instance.battleType; the battleType argument is not
        /// read. The same battle type can map to different managers by scene: UnionFuben,
        /// DragonTreasure and QieCuo give their own managers under MMO, but ViewFubenManager under
        /// PVE. Any other scene type, or a battle type that is not listed, logs an error and falls
        /// through to return null, so callers must handle a null result.
        /// </summary>
        public static ViewBattleTypeInterface GetBattleInterface(SceneType sceneType, DictBattleTypeEnum battleType)
        {
            //场景控制器传入的类型
            switch (sceneType)
            {
                case SceneType.MMO:
                    switch (SceneManager.Instance.battleType)
                    {
                        case DictBattleTypeEnum.MMO:
                            return new ViewMMOManager();
                        case DictBattleTypeEnum.CountryBattle:
                            return new ViewCountryManager();
                        case DictBattleTypeEnum.RexueBattle:
                            return new ViewRexueManager();
                        case DictBattleTypeEnum.TeamFuben:
                            return new ViewTeamFubenManager();
                        case DictBattleTypeEnum.WorldBoss:
                            return new ViewWorldBossManager();
                        case DictBattleTypeEnum.UnionFuben:
                            return new ViewUnionFubenManager();
                        case DictBattleTypeEnum.DragonTreasure:
                            return new ViewDragonTreasureManager();
                        case DictBattleTypeEnum.QieCuo:
                            return new ViewQieCuoManager();
                        default:
                            LogFact.Inst().LogError("please support the interface:" + SceneManager.Instance.battleType);
                            break;
                    }
                    break;
                case SceneType.PVE:
                    switch (SceneManager.Instance.battleType)
                    {
                        case DictBattleTypeEnum.Biography:
                        case DictBattleTypeEnum.Fuben:
                        case DictBattleTypeEnum.UnionFuben:
                        case DictBattleTypeEnum.DragonTreasure:
                        case DictBattleTypeEnum.QieCuo:
                            return new ViewFubenManager();
                        case DictBattleTypeEnum.Arena:
                            return new ViewPVPManager();
                        case DictBattleTypeEnum.Champions:
                            return new ViewChampionsManage();
                        case DictBattleTypeEnum.BreakThrough:
                            return new ViewBreakThroughManager();
                        case DictBattleTypeEnum.NewGuide:
                            return new ViewNewGuideManager();
                        case DictBattleTypeEnum.KuafuTianti:
                            return new ViewKuafuTiantiManager();
                        default:
                            LogFact.Inst().LogError("please support the interface:" + SceneManager.Instance.battleType);
                            break;
                    }
                    break;
                default:
                    LogFact.Inst().LogError("please support the interface:" + sceneType);
                    break;
            }
            return null;
        }
    }
}
