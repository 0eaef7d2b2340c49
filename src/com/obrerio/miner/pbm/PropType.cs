/*
 * Protobuf wire enum for item kinds, numbered from 1. No member is 0, so default(PropType) has no
 * name; each Value must equal the C# number.
 */
using ProtoBuf;

namespace com.obrerio.miner.pbm
{
    [global::ProtoBuf.ProtoContract(Name=@"PropType")]
    public enum PropType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"BAG", Value=1)]
      BAG = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LANTERN", Value=2)]
      LANTERN = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ROLE_MODEL", Value=3)]
      ROLE_MODEL = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"WEAPON", Value=4)]
      WEAPON = 4
    }
  
}
