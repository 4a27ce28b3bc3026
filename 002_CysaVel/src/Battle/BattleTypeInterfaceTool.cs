/*
 * Maps a scene type and a battle type to a new engine manager for that kind of battle. The scene
 * type picks the group first, so a battle type gets a manager only inside its own group. Each call
 * builds a fresh instance rather than reusing one.
 */
using Battle;
using CysaVel;

namespace Battle
{
public class BattleTypeInterfaceTool
{
    static public BattleTypeInterface GetBattleInterface(SceneType sceneType, DictBattleTypeEnum battleType)
    {
        switch (sceneType)
        {
            case SceneType.MMO:
                switch (battleType)
                {
                    case DictBattleTypeEnum.MMO:
                        return new MMOEngineManager();
                    case DictBattleTypeEnum.RexueBattle:
                        return new RexueEngineManager();
                    case DictBattleTypeEnum.CountryBattle:
                        return new CountryEngineManager();
                    case DictBattleTypeEnum.TeamFuben:
                        return new TeamFubenEngineManager();
                    case DictBattleTypeEnum.WorldBoss:
                        return new WorldBossEngineMananger();
                    case DictBattleTypeEnum.UnionFuben:
                        return new UnionFubenEngineManager();
                    case DictBattleTypeEnum.DragonTreasure:
                        return new DragonTreasureEngineManager();
                    case DictBattleTypeEnum.QieCuo:
                        return new QieCuoEngineManager();
                }
                break;
            case SceneType.PVE:
                switch (battleType)
                {
                    // Fuben and Biography fall through to the same case, so both battle types run
                    // on FubenEngineManager.
                    case DictBattleTypeEnum.Fuben:
                    case DictBattleTypeEnum.Biography:
                        return new FubenEngineManager();
                    case DictBattleTypeEnum.Champions:
                        return new ChampionsEngineManager();
                    case DictBattleTypeEnum.Arena:
                        return new PVPEngineManager();
                    case DictBattleTypeEnum.KuafuTianti:
                        return new KuafuTiantiEngineManager();
                    case DictBattleTypeEnum.BreakThrough:
                        return new BreakThroughEngineManager();
                    case DictBattleTypeEnum.NewGuide:
                        return new NewGuideEngineManager();
                }
                break;
            default:
                break;
        }

        // Reached for any scene other than MMO or PVE, and for a battle type not listed under its
        // scene, such as Arena inside an MMO scene. A caller that uses the result without checking
        // for null would hit a NullReferenceException.
        return null;
    }
}
}
