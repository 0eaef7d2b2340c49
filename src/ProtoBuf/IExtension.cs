using System.IO;


namespace ProtoBuf
{
    /// <summary>
    /// Provides a mechanism for storing unrecognised data; this could
    /// be an object created by a different implementation using an as-yet
    /// unknown set of attributes.
    /// </summary>
    public interface IExtension
    {
        /// <summary>
        /// Begins an append operation; the <see cref="System.IO.Stream"/> is returned for writing.
        /// Once completed the object can be released by calling <see cref="EndAppend"/>.
        /// </summary>
        Stream BeginAppend();
        /// <summary>
        /// Ends an append operation; the <see cref="System.IO.Stream"/> is released
        /// and should not be accessed.
        /// </summary>
        /// <param name="commit">If true the content is finalised, otherwise the append is discarded</param>
        void EndAppend(Stream stream, bool commit);
        /// <summary>
        /// Returns the extension content as a stream; the stream is read-only
        /// and the position is undefined. When finished the stream can be
        /// released by calling <see cref="EndQuery"/>.
        /// </summary>
        Stream BeginQuery();
        /// <summary>
        /// Releases the stream returned by <see cref="BeginQuery"/>;
        /// the <see cref="System.IO.Stream"/> is released
        /// and should not be accessed.
        /// </summary>
        void EndQuery(Stream stream);
        /// <summary>
        /// Retrieves the total length of this instance
        /// </summary>
        int GetLength();
    }
}
