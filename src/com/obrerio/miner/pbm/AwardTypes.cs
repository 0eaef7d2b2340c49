/*
 * Protobuf wire enum telling whether a reward is a currency amount or a prop item.
 */
using ProtoBuf;

namespace com.obrerio.miner.pbm
{
    [global::ProtoBuf.ProtoContract(Name=@"AwardTypes")]
    public enum AwardTypes
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"CURRENCY", Value=0)]
      CURRENCY = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PROP", Value=1)]
      PROP = 1
    }
  
}
