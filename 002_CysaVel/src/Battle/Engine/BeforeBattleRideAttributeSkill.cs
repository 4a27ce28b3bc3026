/*
 * Loads every buffer of each cast as an attribute influence on the skill's own owner when the
 * skill becomes ready, rebuilds it on level-up and removes it on clear.
 */
using CysaVel.PB;

namespace Battle.Engine
{
    public class BeforeBattleRideAttributeSkill : EngienSkill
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
                foreach (var buff in cast.buffers)
                {
                    buff.CreateDynamicBuffinflunce();
                    buff.DynamicValues.totalValue += buff.DynamicValues.value;
                    // Source and target are both the owner and no target lookup is done. The
                    // trailing flag is false here, where the hero variant passes true.
                    HeroAttribute.LoadInfluence(owner, owner, buff.Inf, buff.DynamicValues, false);
                }
            }
        }

        public override void LevelUp(int addlev)
        {
            base.LevelUp(addlev);
            // Unloading before loading takes the previous totalValue off the owner before a fresh
            // influence is created and loaded.
            UnInflunce();
            Influnce();
        }

        public void UnInflunce()
        {
            foreach (var cast in skillCasts)
            {
                foreach (var buff in cast.buffers)
                {
                    if (buff.DynamicValues == null)
                        continue;
                    HeroAttribute.UnLoadInflunce(owner, buff.Inf, buff.DynamicValues.totalValue,false);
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
