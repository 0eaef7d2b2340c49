/*
 * Declares the protobuf-net reply with message_type 1900 and cmd 1904 that describes a room: a
 * required roomSid and roomUid, then a repeated list of RoleShowInfo entries. RoleShowInfo has no
 * header. Each element is encoded as a nested length-delimited field 5 entry that holds sit,
 * roleUid and roleName.
 */
using System;
using System.Collections.Generic;

namespace com.obrerio.miner.pbm
{
	[Serializable, global::ProtoBuf.ProtoContract(Name="RoleShowInfo")]
	public class RoleShowInfo : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// Fixed32 field 1. This code places no bound on its value within an entry of roles.
		/// </summary>
		private uint _sit;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="sit", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public uint sit
		{
			get { return _sit; }
			set { _sit = value; }
		}
		
		private ulong _roleUid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="roleUid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public ulong roleUid
		{
			get { return _roleUid; }
			set { _roleUid = value; }
		}
		
		/// <summary>
		/// The string is encoded as UTF-8 bytes behind a varint length prefix. For example, a
		/// three-character ASCII name takes tag byte 0x1A, one length byte and three data bytes.
		/// </summary>
		private string _roleName;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string roleName
		{
			get { return _roleName; }
			set { _roleName = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, global::ProtoBuf.ProtoContract(Name="ResRoomInfo")]
	public class ResRoomInfo : global::ProtoBuf.IExtensible
	{
		
		private uint _message_type = (uint)1900;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)1900)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}
		
		private uint _cmd = (uint)1904;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)1904)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		
		/// <summary>
		/// Unlike in ReqCreatRoom, roomSid here has no initializer of 1. It is required, so a fresh
		/// reply writes 0 for it.
		/// </summary>
		private uint _roomSid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="roomSid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public uint roomSid
		{
			get { return _roomSid; }
			set { _roomSid = value; }
		}
		
		/// <summary>
		/// Required fixed32, so it takes five bytes even when zero.
		/// </summary>
		private uint _roomUid;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="roomUid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public uint roomUid
		{
			get { return _roomUid; }
			set { _roomUid = value; }
		}
		/// <summary>
		/// A getter-only list that protobuf-net fills by appending. An empty list writes no field
		/// 5, and a reader that receives none still sees an empty, non-null list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RoleShowInfo> _roles = new global::System.Collections.Generic.List<RoleShowInfo>();
		[global::ProtoBuf.ProtoMember(5, Name="roles", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<RoleShowInfo> roles
		{
			get { return _roles; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
