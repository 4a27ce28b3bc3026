/*
 * An ImmediateSkill with nothing added, so its casts resolve targets and export immediately.
 */
namespace Battle.Engine
{
    public class PassitiveSkill : ImmediateSkill
    {
        public PassitiveSkill()
        {
        }
    }
}
