/// <summary>
/// How many leading folders of an asset's project path FilePathUtils.FixPathToResources drops to
/// give its Resources path, by kind: a prefab lies under "Assets/Resources/".
/// </summary>
public static class EResourceType
{
    public const int PREFAB = 2;
}
