namespace ProtoBuf
{
    /// <summary>
    /// Indicates member-serialization options that can be specified via inference
    /// </summary>
    public enum ImplicitFields
    {
        /// <summary>
        /// No members are implied - all members must be explicitly marked with the relevant attribute
        /// (<see cref="ProtoMemberAttribute"/>, <see cref="ProtoArrayAttribute"/>, etc)
        /// </summary>
        None,
        /// <summary>
        /// All public members are implied; the default constructor (public or private) will be used.
        /// </summary>
        AllPublic,
        /// <summary>
        /// All public or private fields are implied; the default constructor (public or private) will be used.
        /// </summary>
        AllFields,
    }
}
