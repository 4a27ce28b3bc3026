/*
 * Loads each cast's buffers as attribute influences on that cast's targets when the skill becomes
 * ready, and unloads them from the owner on level-up and on clear.
 */
using CysaVel.PB;

namespace Battle.Engine
{
	public class BeforeBattleHeroAttributeSkill : EngienSkill
	{
        public bool effect = false;

		protected override void Ready0()
		{
            base.Ready0();
            Influnce();
        }

        public void Influnce()
        {
            foreach (var cast in skillCasts)
            {
                // GetTargets is called with a null argument, and every buffer of the cast is then
                // loaded once for each returned target, adding value to its totalValue each time.
                var targets = cast.GetTargets(null);
                foreach (var target in targets)
                {
                    foreach(var buff in cast.buffers)
                    {
                        buff.CreateDynamicBuffinflunce();
                        buff.DynamicValues.totalValue += buff.DynamicValues.value;
                        HeroAttribute.LoadInfluence(owner, target, buff.Inf, buff.DynamicValues,true);
                    }
                }
            }
        }

        public override void LevelUp(int addlev)
        {
            base.LevelUp(addlev);
            // After the base level-up, the loaded influences are removed and nothing is loaded
            // again in this method.
            UnInflunce();
        }

        public void UnInflunce()
        {
            foreach (var cast in skillCasts)
            {
                foreach (var buff in cast.buffers)
                {
                    // Buffers whose DynamicValues is null are skipped. Otherwise the whole
                    // accumulated totalValue is unloaded from the owner in one call.
                    if (buff.DynamicValues == null)
                        continue;
                    HeroAttribute.UnLoadInflunce(owner, buff.Inf, buff.DynamicValues.totalValue, true);
                    buff.DeleteDynamicBuffinflunce();
                }
            }
        }

        protected override void Clear0()
        {
            UnInflunce();
            base.Clear0();
        }
	}
}
