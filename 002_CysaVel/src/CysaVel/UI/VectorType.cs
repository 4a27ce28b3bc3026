/*
 * Vector properties: position, scale, rotation or anchor X.
 */
namespace CysaVel.UI
{
    public enum VectorType
    {
        POS,
        SCALE,
        ROTATE,
        ANCHOR_X
    }
}
