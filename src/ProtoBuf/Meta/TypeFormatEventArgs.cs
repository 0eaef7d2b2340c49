using ProtoBuf.Serializers;

namespace ProtoBuf.Meta
{
    /// <summary>
    /// Event handler type for type formatter events
    /// </summary>
    /// <param name="sender">The caller of the entity</param>
    /// <param name="args">The arguments associated with the call</param>
    public delegate void TypeFormatEventHandler(object sender, TypeFormatEventArgs args);
}
