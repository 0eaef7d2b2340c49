namespace ProtoBuf
{
    /// <summary>
    /// Specifies how the length of a message is written ahead of its content
    /// </summary>
    public enum PrefixStyle
    {
        /// <summary>
        /// No length prefix
        /// </summary>
        None,
        /// <summary>
        /// Variable-length base-128 prefix
        /// </summary>
        Base128,
        /// <summary>
        /// Fixed 32-bit prefix
        /// </summary>
        Fixed32,
        /// <summary>
        /// Fixed 32-bit prefix in big-endian byte order
        /// </summary>
        Fixed32BigEndian,
    }
}
