namespace ProtoBuf
{
    /// <summary>
    /// Provides access to a property bag of additional fields and properties for an object
    /// </summary>
    public interface IExtensible
    {
        /// <summary>
        /// Retrieves the <see cref="IExtension"/> instance associated with the current entity, optionally creating it
        /// if it does not already exist.
        /// </summary>
        /// <param name="createIfMissing">Specifies whether a new <see cref="IExtension"/> should be created if not already present.</param>
        /// <returns>An instance of <see cref="IExtension"/> corresponding to the current element, or null if none exists and one was not requested.</returns>
        IExtension GetExtensionObject(bool createIfMissing);
    }
}
