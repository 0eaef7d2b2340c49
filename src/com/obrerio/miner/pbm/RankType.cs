/*
 * Protobuf wire enum selecting a ranking category: score, kills, ore or gold. Each attribute's
 * Value is the wire number, so keep it equal to the C# value.
 */
using ProtoBuf;

namespace com.obrerio.miner.pbm
{
    [global::ProtoBuf.ProtoContract(Name=@"RankType")]
    public enum RankType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"SCORE", Value=0)]
      SCORE = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"KILL", Value=1)]
      KILL = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ORE", Value=2)]
      ORE = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GOLD", Value=3)]
      GOLD = 3
    }
  
}
