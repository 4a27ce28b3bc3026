/*
 * AI controller for actors with no actions: UpdateState is empty, so no state logic runs.
 */
namespace Battle
{//无动作的AI*
    public class NoneAnimAI : AIBase
    {
        public NoneAnimAI()
        {
        }

        public override void UpdateState()
        {

        }

    }
}
