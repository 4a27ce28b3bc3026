/// <summary>
/// Where each kind of icon lies among the pictures kept out of atlases, and the icon textures of
/// UIIconTextures, loaded and given back through Texture2DManager.
/// </summary>
public class IconManager
{
    /// <summary>
    /// Every path getter puts its folder under this prefix, so GetHeroIconPath("a") gives
    /// "NoAtlasPicture/HeroIcon/a".
    /// </summary>
    private const string Root = "NoAtlasPicture/";

    private static IconManager m_instance;

    /// <summary>
    /// The instance is made on first access. Release only drops the reference, so the next access
    /// builds a new manager, which holds no state of its own.
    /// </summary>
    public static IconManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new IconManager();
            }
            return m_instance;
        }
    }

    public static void Release()
    {
        m_instance = null;
    }

    public string GetGoodsIconPath(string name) { return Root + "GoodsIcon/" + name; }

    public string GetEconomyIconPath(string name) { return Root + "EconomyIcon/" + name; }

    public string GetHeroIconPath(string name) { return Root + "HeroIcon/" + name; }

    public string GetEquipIconPath(string name) { return Root + "EquipIcon/" + name; }

    public string GetSkillIconPath(string name) { return Root + "SkillIcon/" + name; }

    public string GetXueIconPath(string name) { return Root + "XueIcon/" + name; }

    public string GetTaskIconPath(string name) { return Root + "TaskIcon/" + name; }

    public string GetXinjueIconPath(string name) { return Root + "XinjueIcon/" + name; }

    public void SetUITexture(UIIconTexture icon, string path, bool alpha)
    {
        bool fromCache;
        // Texture2DManager turns path into a texture tied to icon.Texture; alpha and 128 are
        // passed on as given.
        UnityEngine.Texture2D t2d = Texture2DManager.Instance.CreateTextureAuto(icon.Texture, path, out fromCache, alpha, 128);
        // Assigning and resizing happen only when a different texture comes back, so an unchanged
        // icon is not made pixel-perfect again.
        if (t2d != icon.Texture.mainTexture)
        {
            icon.Texture.mainTexture = t2d;
            if (icon.IsMakePixelPerfect)
            {
                icon.Texture.MakePixelPerfect();
            }
        }
    }

    public void ClearUITexture(UIIconTexture icon)
    {
        // Only the manager's cache entry for icon.Texture is cleared, with true passed on;
        // mainTexture is not reset here.
        Texture2DManager.Instance.ClearCache(icon.Texture, true);
    }
}
