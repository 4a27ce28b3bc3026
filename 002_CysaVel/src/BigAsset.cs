/// <summary>
/// Progress of one expansion pack (loadLevel; the one past the last is the sum of all): its size,
/// what is downloaded of it, the pack count and the name the download page shows.
/// </summary>
public class BigAsset
{
    public long totalSize;
    public long downSize;
    public int loadLevel;
    public int totalPack;
    public string curMap;
}
