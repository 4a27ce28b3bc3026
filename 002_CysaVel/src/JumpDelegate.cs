/// <summary>
/// Delegate type for callbacks with no parameters and no result.
/// </summary>
public delegate void JumpDelegate();
