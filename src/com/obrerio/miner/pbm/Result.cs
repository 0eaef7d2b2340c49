/*
 * Protobuf wire enum for a request's outcome code: success, general failure kinds, and specific
 * refusals such as too little gold or diamond, over-long input, an award still to collect, or a
 * season not opened. Name and Value in each attribute give the wire name and number, which must
 * stay equal to the C# member.
 */
using ProtoBuf;

namespace com.obrerio.miner.pbm
{
    [global::ProtoBuf.ProtoContract(Name=@"Result")]
    public enum Result
    {
            
      /// <summary>
      /// SUCCESS is 0, which is also the C# default of this enum.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
      SUCCESS = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"FAILURE", Value=1)]
      FAILURE = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ILLEGAL", Value=2)]
      ILLEGAL = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ERROR", Value=3)]
      ERROR = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ROLE_CREATED", Value=4)]
      ROLE_CREATED = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ROLE_REPEAT", Value=5)]
      ROLE_REPEAT = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"INSUFFICIENT_GOLD", Value=6)]
      INSUFFICIENT_GOLD = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"INSUFFICIENT_DIAMOND", Value=7)]
      INSUFFICIENT_DIAMOND = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LENGTH_TOO_LONG", Value=8)]
      LENGTH_TOO_LONG = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NEED_GET_AWARD", Value=9)]
      NEED_GET_AWARD = 9,

      [global::ProtoBuf.ProtoEnum(Name = @"SEASON_NOT_OPENED", Value = 10)]
      SEASON_NOT_OPENED =10
    }
  
}
