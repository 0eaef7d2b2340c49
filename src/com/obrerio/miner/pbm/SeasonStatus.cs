/*
 * Protobuf wire enum for a season's state: open, closed or standing by. Numbering starts at 1, so
 * default(SeasonStatus) has no name.
 */
using ProtoBuf;

namespace com.obrerio.miner.pbm
{
    [global::ProtoBuf.ProtoContract(Name=@"SeasonStatus")]
    public enum SeasonStatus
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"OPEN", Value=1)]
      OPEN = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"CLOSE", Value=2)]
      CLOSE = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"STAND_BY", Value=3)]
      STAND_BY = 3
    }
  
}
