/// <summary>
/// Short log calls through the game's log front end. ServerLogError is for errors about data that
/// comes from the server or the server's tables, logged as errors with that mark.
/// </summary>
public class LogTools
{
    public static void Log(string msg)
    {
        CysaVel.LogFact.Inst().LogMsg(msg);
    }

    public static void LogWarning(string msg)
    {
        CysaVel.LogFact.Inst().LogWarning(msg);
    }

    public static void LogError(string msg)
    {
        CysaVel.LogFact.Inst().LogError(msg);
    }

    public static void ServerLogError(string msg)
    {
        CysaVel.LogFact.Inst().LogError("[server data] " + msg);
    }
}
