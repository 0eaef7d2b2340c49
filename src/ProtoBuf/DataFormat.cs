namespace ProtoBuf
{
    /// <summary>
    /// Indicates sub-type option
    /// </summary>
    public enum DataFormat
    {
        /// <summary>
        /// The most efficient representation available
        /// </summary>
        Default,
        /// <summary>
        /// When applied to a signed-integer, this indicates that zigzag variant encoding will be used.
        /// This means that values with small magnitude (regardless of sign) take a small amount
        /// of space to encode.
        /// </summary>
        ZigZag,

        /// <summary>
        /// When applied to a signed or unsigned integer, this indicates that a variant encoding
        /// is not going to be efficient, and that the fixed-length value should be used instead
        /// </summary>
        FixedSize = 3,

        /// <summary>
        /// When applied to a signed integer, this indicates that the twos-compliment representation
        /// should be used, but without any variant encoding (so fixed-length). This is incompatible
        /// with the use of the "zigzag" terminology, although it can co-exist with "fixed-size".
        /// </summary>
        TwosComplement = 2,

        /// <summary>
        /// Indicates that a string is grouped; the start-group marker should be used instead of a length prefix
        /// </summary>
        Group = 4,
    }
}
