/*
 * Ride placeholder for actors that cannot mount: Ready leaves rideActive off and the loading,
 * display, playback and state hooks are emptied, so isRiding never turns true and the inherited
 * smoke, shadow and per-update ride code find no model to act on.
 */
namespace Battle
{
    public class NoneRideBase : RideBase
    {
        public NoneRideBase()
        {
        }

        public override void Ready()
        {
            base.Ready();

            actor.rideActive = false;
        }

        public override void LoadModel()
        {

        }

        public override void DestroyModel()
        {

        }

        public override void Hide()
        {

        }

        public override void Show()
        {

        }

        public override void Play(string animName, float speed = 1)
        {

        }

        public override void RefreshState(int newRideState)
        {
            
        }

        public override void SetShadowModelShowOrHide(bool isShow)
        {

        }


    }
}
