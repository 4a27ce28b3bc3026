namespace CysaVel.UI
{
    /// <summary>
    /// Layout of the six UI layers (indexed by UILayerEnum): the name and z of each layer root,
    /// and the band of NGUI depths and renderer sort orders each layer owns. Inside a band every
    /// root panel gets DEPTH_UI_MAX depths and ORDER_UI_MAX orders, and panels nested in one
    /// root are INNER_PANEL_DEPTH apart; a layer holds up to CHECK_MAX_ROOT_PANEL_INDEX root
    /// panels before UIManager renumbers them. Higher layers sit nearer the camera (lower z).
    /// </summary>
    public static class UIDefine
    {
        public const int INNER_PANEL_DEPTH = 10;
        public const int DEPTH_UI_MAX = 200;
        public const int ORDER_UI_MAX = 20;
        public const int CHECK_MAX_ROOT_PANEL_INDEX = 50;

        public static readonly string[] UI_LAYER_NAME = { "SceneLayer", "MainLayer", "GuiderLayer", "AttentionLayer", "NetworkLayer", "PlatformLayer" };
        public static readonly int[] UI_LAYER_Z_BASE = { 0, -2000, -4000, -6000, -8000, -10000 };
        public static readonly int[] UI_LAYER_DEPTH_BASE = { 0, 10000, 20000, 30000, 40000, 50000 };
        public static readonly int[] UI_LAYER_ORDER_BASE = { 0, 1000, 2000, 3000, 4000, 5000 };
    }
}
