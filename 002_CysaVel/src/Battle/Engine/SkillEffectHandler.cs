/*
 * Skill effect handler signatures; the damage handlers take export data by ref, letting a handler
 * change the caller's variables.
 */
namespace Battle.Engine
{
    public delegate void SkillEffectHandler(EngineHero source, EngienSkill skill);
	public delegate void SkillEffectReleaseDamageHandler(ref EngineExportOnceData package);
    public delegate void SkillReleaseDamageHandler(ref EngineExportOnceData package, ref ExportValue ev);
}
