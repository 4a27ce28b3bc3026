/// <summary>
/// A lazily created singleton that holds app and resource version numbers, server URLs and download
/// state flags.
/// </summary>
public class GameConfig
{
    public int serverAppState;

    public string serverAppUrl = string.Empty;

    public int serverResVersion = 0;

    public int localResVersion = 0;

    public int resMethod = 0;

    public string resUrl = string.Empty;

    public string AppVersion = "1.0.0";

    public bool IsDownloadOver = false;

    public bool IsAssetFull = false;

    public bool dataChange;

    private static GameConfig m_Instance = null;

    //Singletion
    public static GameConfig Instance
    {
        get
        {
            // Created on first access; later calls return that same instance.
            if (m_Instance == null)
            {
                m_Instance = new GameConfig();
            }
            return m_Instance;
        }
    }

}
