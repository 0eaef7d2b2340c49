/*
 * Defines protobuf-net wire contracts for a channel envelope and for small ping and server-time
 * messages. ClusterMessage wraps exactly one TXMessage under its required tag 3 and adds an
 * optional string target and a fixed32 source. TXMessage carries a fixed32 message_type, an
 * optional cmd and an opaque byte payload, so whatever fills data_message must already be encoded
 * bytes. A member marked with DefaultValue is left off the wire while it equals that value. Every
 * class keeps unrecognised fields in an extension object, so they survive a decode and re-encode
 * round trip.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace com.obrerio.mars.protobuf
{
	#region ClusterMessage
	[ProtoContract(Name="ClusterMessage")]
	[Serializable]
	public class ClusterMessage : IExtensible
	{
		/// <summary>
		/// The empty string matches the DefaultValue below, so an unset target is omitted from the
		/// encoding rather than written as a zero-length field.
		/// </summary>
		private string _targetId = "";
		[ProtoMember(1, IsRequired = false, Name="targetId", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string targetId
		{
			get { return _targetId; }
			set { _targetId = value; }
		}
		private uint _sourceId = default(uint);
		/// <summary>
		/// FixedSize encodes this uint as fixed32, four bytes after the tag, instead of a varint; a
		/// value of 0 equals the default and is not written.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name="sourceId", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(default(uint))]
		public uint sourceId
		{
			get { return _sourceId; }
			set { _sourceId = value; }
		}
		private TXMessage _msg;
		/// <summary>
		/// Required, so the nested TXMessage is written on every serialization, even when all of
		/// its own fields hold defaults.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name="msg", DataFormat = DataFormat.Default)]
		public TXMessage msg
		{
			get { return _msg; }
			set { _msg = value; }
		}
		private IExtension extensionObject;

		/// <summary>
		/// Creates the holder for unrecognised fields only when createIfMissing is true;
		/// protobuf-net parks unknown tags there so re-serializing does not drop them.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

	#region TXMessage
	[ProtoContract(Name="TXMessage")]
	[Serializable]
	public class TXMessage : IExtensible
	{
		private uint _message_type;
		/// <summary>
		/// Required with no DefaultValue, so 0 is still written explicitly when the member is never
		/// set.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="message_type", DataFormat = DataFormat.FixedSize)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}
		private uint _cmd = default(uint);
		[ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(default(uint))]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		private byte[] _data_message;
		/// <summary>
		/// Opaque length-delimited bytes; nothing in this contract ties the payload's format to
		/// message_type or cmd, so the code that builds and reads it must agree on that pairing.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name="data_message", DataFormat = DataFormat.Default)]
		public byte[] data_message
		{
			get { return _data_message; }
			set { _data_message = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

	#region ReqPingMessage
	[ProtoContract(Name="ReqPingMessage")]
	[Serializable]
	public class ReqPingMessage : IExtensible
	{
		/// <summary>
		/// The initializer and DefaultValue are both 1, so an untouched ping writes no message_type
		/// at all and the reader recovers 1 from its own initializer; both sides must keep the same
		/// default.
		/// </summary>
		private uint _message_type = 1U;
		[ProtoMember(2, IsRequired = false, Name="message_type", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1U)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}
		private ulong _time = default(ulong);
		/// <summary>
		/// Tag 1 although declared second: wire identity comes from the tag number, not member
		/// order. A ulong with FixedSize is encoded as fixed64, eight bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="time", DataFormat = DataFormat.FixedSize)]
		public ulong time
		{
			get { return _time; }
			set { _time = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

	#region ResPingMessage
	[ProtoContract(Name="ResPingMessage")]
	[Serializable]
	public class ResPingMessage : IExtensible
	{
		private uint _message_type = 1U;
		[ProtoMember(2, IsRequired = false, Name="message_type", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1U)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}
		private uint _ping = default(uint);
		[ProtoMember(1, IsRequired = true, Name="ping", DataFormat = DataFormat.FixedSize)]
		public uint ping
		{
			get { return _ping; }
			set { _ping = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

	#region ReqServerTime
	[ProtoContract(Name="ReqServerTime")]
	[Serializable]
	public class ReqServerTime : IExtensible
	{
		/// <summary>
		/// At its default of 2 this is the only member and is omitted, so a fresh ReqServerTime
		/// serializes to zero bytes.
		/// </summary>
		private uint _message_type = 2U;
		[ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(2U)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

}
