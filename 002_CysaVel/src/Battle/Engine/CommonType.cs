/*
 * Flags: MoveAndSkill is Move | Skill, which is 3, so a test for either bit also matches it.
 */
namespace Battle.Engine
{
	public enum CommonType
	{
NONE = 0,
Move = 1,
Skill = 2,
MoveAndSkill = Skill | Move
	}
}
