/*
 * Declares the protobuf-net reply with message_type 1200 and cmd 1202. It carries a required
 * up_result taken from a nested two-value enum.
 */
using System;

namespace com.obrerio.miner.pbm
{
	[Serializable, global::ProtoBuf.ProtoContract(Name="ResUpBattleDataMessage")]
	public class ResUpBattleDataMessage : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The ProtoEnum attributes fix the wire numbers: SUCCESS is 0 and FAIL is 1. Changing them
		/// makes peers that use the old numbers decode the opposite outcome.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name="UpBattleDataResult")]
		public enum UpBattleDataResult
		{
			
			[global::ProtoBuf.ProtoEnum(Name="SUCCESS", Value=0)]
			SUCCESS = 0,
			
			[global::ProtoBuf.ProtoEnum(Name="FAIL", Value=1)]
			FAIL = 1
		}
		
		private uint _message_type = (uint)1200;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)1200)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}
		
		private uint _cmd = (uint)1202;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)1202)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		
		/// <summary>
		/// The field has no initializer, so a fresh reply holds SUCCESS (0) until it is set.
		/// Because it is required, it is written as tag 0x18 (field 3, varint) plus one value byte,
		/// even for SUCCESS.
		/// </summary>
		private global::com.obrerio.miner.pbm.ResUpBattleDataMessage.UpBattleDataResult _up_result;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="up_result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::com.obrerio.miner.pbm.ResUpBattleDataMessage.UpBattleDataResult up_result
		{
			get { return _up_result; }
			set { _up_result = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
