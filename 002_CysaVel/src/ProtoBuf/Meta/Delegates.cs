namespace ProtoBuf.Meta
{
    /// <summary>
    /// Represents a format (for monitoring purposes)
    /// </summary>
    /// <param name="sender">The <see cref="TypeModel"/> that raised the event</param>
    public delegate void TypeFormatEventHandler(object sender, TypeFormatEventArgs args);


    /// <summary>
    /// Indicates that a lock is blocked by another thread
    /// </summary>
    /// <param name="sender">The <see cref="TypeModel"/> that raised the event</param>
    public delegate void LockContentedEventHandler(object sender, LockContentedEventArgs args);
}
