/*
 * Declares two protobuf-net messages in the 1900 message_type group. One is a header-only request
 * with cmd 1906. The other is a reply with cmd 1908 that adds a required beginTime. An untouched
 * request serializes to nothing, because both of its header fields match their declared defaults.
 */
using System;

namespace com.obrerio.miner.pbm
{
	[Serializable, global::ProtoBuf.ProtoContract(Name="ReqCancelMatch")]
	public class ReqCancelMatch : global::ProtoBuf.IExtensible
	{
		
		private uint _message_type = (uint)1900;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)1900)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}
		
		private uint _cmd = (uint)1906;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)1906)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Unlike ReqCancelMatch, this reply always has a payload. The required beginTime alone costs
	/// nine bytes.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name="ResRoomMatchInfo")]
	public class ResRoomMatchInfo : global::ProtoBuf.IExtensible
	{
		private uint _message_type = (uint)1900;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)1900)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}
		
		private uint _cmd = (uint)1908;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)1908)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		
		/// <summary>
		/// Required fixed64 field 3, written even when zero as tag byte 0x19 plus eight
		/// little-endian bytes. A fresh instance holds 0 until a value is assigned.
		/// </summary>
		private ulong _beginTime;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="beginTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public ulong beginTime
		{
			get { return _beginTime; }
			set { _beginTime = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
