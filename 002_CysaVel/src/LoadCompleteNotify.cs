/// <summary>
/// Parameterless void callback type, which passes no loaded object to its handler.
/// </summary>
public delegate void LoadCompleteNotify();
