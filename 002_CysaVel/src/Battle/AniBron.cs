/*
 * Animation spawn: only overrides playback, running the spawn row's born animation once; every
 * other spawn hook stays a base no-op.
 */
using UnityEngine;


namespace Battle
{
    public class AniBron : BronBase
    {

        public AniBron()
        {
        }

        public override void PlayEnmeyBronAniByType()
        {
            //播动画生
            aiBronState.m_viewActor.actorModel.Play(aiBronState.m_bornDictModel.born_anim_name, WrapMode.Once, true, 0);
        }
    }
}
