namespace ProtoBuf.Meta
{
    /// <summary>
    /// Event handler that can be associated with PauseCallbacks
    /// </summary>
    /// <param name="sender">The caller of the entity</param>
    /// <param name="args">The arguments associated with the call</param>
    public delegate void LockContentedEventHandler(object sender, LockContentedEventArgs args);
}
