/*
 * UI layers SCENE 0 to PLATFORM 5; COUNT 6 is the number of layers.
 */
namespace CysaVel.UI
{
    public enum UILayerEnum
    {
        SCENE,
        MAIN,
        GUIDER,
        ATTENTION,
        NETWORK,
        PLATFORM,
        COUNT
    }
}
