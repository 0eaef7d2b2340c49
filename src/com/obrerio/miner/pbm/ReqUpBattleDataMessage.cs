/*
 * Declares the protobuf-net request in message_type group 1200, cmd 1201, carrying five required
 * uint counters: ore, killNum, score, ranking and gold. Each is fixed32 with a one-byte tag, so
 * the counters take 25 bytes whatever their values. The header adds bytes only when it differs
 * from its defaults.
 */
using System;
namespace com.obrerio.miner.pbm
{
	[Serializable, global::ProtoBuf.ProtoContract(Name="ReqUpBattleDataMessage")]
	public class ReqUpBattleDataMessage : global::ProtoBuf.IExtensible
	{
		
		private uint _message_type = (uint)1200;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)1200)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}
		
		private uint _cmd = (uint)1201;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)1201)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		
		/// <summary>
		/// These fields use fixed32 rather than varint. Small values cost four bytes instead of
		/// one, but any uint fits in four, where a varint would need five for values of 2^28 and
		/// above.
		/// </summary>
		private uint _ore;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="ore", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public uint ore
		{
			get { return _ore; }
			set { _ore = value; }
		}
		
		private uint _killNum;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="killNum", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public uint killNum
		{
			get { return _killNum; }
			set { _killNum = value; }
		}
		
		private uint _score;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="score", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public uint score
		{
			get { return _score; }
			set { _score = value; }
		}
		
		/// <summary>
		/// No range checks are made on fields 3 to 7. Any uint from 0 to 4294967295 is accepted and
		/// sent unchanged.
		/// </summary>
		private uint _ranking;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="ranking", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public uint ranking
		{
			get { return _ranking; }
			set { _ranking = value; }
		}
		
		private uint _gold;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="gold", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public uint gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
