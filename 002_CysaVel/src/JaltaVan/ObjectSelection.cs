/*
 * UI placement enums: five screen positions and three layers, front to back.
 */
namespace JaltaVan
{
    public enum UIPosition
    {
        Center,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }

    public enum UILayer
    {
        Front,
        Middle,
        Back
    }
}
