/*
 * Protobuf wire enum for the two currencies; DIAMOND is zero, so it is the default.
 */
using ProtoBuf;

namespace com.obrerio.miner.pbm
{
    [global::ProtoBuf.ProtoContract(Name=@"Currency")]
    public enum Currency
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"DIAMOND", Value=0)]
      DIAMOND = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GOLD", Value=1)]
      GOLD = 1
    }
  
}
