/*
 * Boss spawn plays the spawn row's born animation once and leaves every other spawn hook as the
 * base no-op.
 */
using UnityEngine;

namespace Battle
{
    public class BossBron : BronBase
    {
        public BossBron()
        {
        }

        public override void PlayEnmeyBronAniByType()
        {
            //播动画生
            aiBronState.m_viewActor.actorModel.Play(aiBronState.m_bornDictModel.born_anim_name, WrapMode.Once, true, 0);
        }
    }
}
