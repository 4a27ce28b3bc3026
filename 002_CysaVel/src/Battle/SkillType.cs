/*
 * Skill phase tags for start, end and hit, with None at 0.
 */
namespace Battle
{
	public enum SkillType
	{
None,
StartType,
EndType,
HitType
	}
}
