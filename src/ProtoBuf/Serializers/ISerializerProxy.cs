/*
 * Lets an object expose the IProtoSerializer that does its actual serialization work.
 */
namespace ProtoBuf.Serializers
{
    interface ISerializerProxy
    {
        IProtoSerializer Serializer { get; }
    }
}
