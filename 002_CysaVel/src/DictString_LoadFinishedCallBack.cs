/// <summary>
/// Callback type that takes a file path and returns nothing.
/// </summary>
public delegate void DictString_LoadFinishedCallBack(string filePath);
