/*
 * Defines protobuf-net contracts for quest messages: a quest-list reply, a target-info request and
 * reply, and an award request and reply, plus the QuestData and QuestTargetData records that
 * travel inside the two replies' lists. Each top-level class starts with message_type, initialized
 * to 1500, and cmd, set to one value from 1502 to 1506 per class. Both are written as fixed32
 * fields 1 and 2, so each message has its own pair. Every class keeps an extension object, so
 * fields with tags it does not declare survive a decode and re-encode.
 */
using System;
using System.Collections.Generic;

namespace com.obrerio.miner.pbm
{
	/// <summary>
	/// The contract Name is used for schema naming only. Protobuf bytes carry field numbers, not
	/// names, so renaming the class leaves the encoding unchanged.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name="ResRoleQuests")]
	public class ResRoleQuests : global::ProtoBuf.IExtensible
	{		
		/// <summary>
		/// Keep the initializer and the DefaultValueAttribute equal. protobuf-net skips a
		/// non-required value that equals the attribute, and the reader then keeps its own
		/// initializer. An unchanged 1500 therefore costs no bytes and still decodes as 1500.
		/// </summary>
		private uint _message_type = (uint)1500;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)1500)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}
		/// <summary>
		/// The same default rule as message_type applies. Any value other than 1502 is written as
		/// tag byte 0x15 (field 2, wire type 5) followed by four little-endian bytes.
		/// </summary>
		private uint _cmd = (uint)1502;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)1502)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		/// <summary>
		/// The list is readonly with a getter only. protobuf-net appends decoded items to this
		/// existing list, so decoding into a reused instance adds to any items already in it. An
		/// empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<QuestData> _questData = new global::System.Collections.Generic.List<QuestData>();
		[global::ProtoBuf.ProtoMember(3, Name="questData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<QuestData> questData
		{
			get { return _questData; }
		}
		/// <summary>
		/// Holds fields with unknown tags. Extensible.GetExtensionObject creates it lazily, only
		/// when createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// With the header at its defaults, the payload of this cmd 1503 request is just uid.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name="ReqQuestTargetInfo")]
	public class ReqQuestTargetInfo : global::ProtoBuf.IExtensible
	{
		
		private uint _message_type = (uint)1500;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)1500)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}
		
		private uint _cmd = (uint)1503;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)1503)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		
		private ulong _uid;
		/// <summary>
		/// The field is required, so it is written even when zero: tag byte 0x19 (field 3, wire
		/// type 1) plus eight bytes, nine in all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="uid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public ulong uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[Serializable, global::ProtoBuf.ProtoContract(Name="ResQuestTargetInfo")]
	public class ResQuestTargetInfo : global::ProtoBuf.IExtensible
	{
		
		private uint _message_type = (uint)1500;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)1500)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}
		
		private uint _cmd = (uint)1504;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)1504)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		/// <summary>
		/// Each QuestTargetData becomes its own length-delimited field 3 entry (tag byte 0x1A), one
		/// per item, in list order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<QuestTargetData> _targetData = new global::System.Collections.Generic.List<QuestTargetData>();
		[global::ProtoBuf.ProtoMember(3, Name="targetData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<QuestTargetData> targetData
		{
			get { return _targetData; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// This record has no message_type/cmd header. Each element of ResRoleQuests.questData is
	/// nested as a length-delimited field 3 entry.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name="QuestData")]
	public class QuestData : global::ProtoBuf.IExtensible
	{
		
		private uint _sid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="sid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public uint sid
		{
			get { return _sid; }
			set { _sid = value; }
		}
		
		private bool _finish;
		/// <summary>
		/// A required bool encodes as varint 0 or 1, so false still costs two bytes: the tag and
		/// the value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="finish", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool finish
		{
			get { return _finish; }
			set { _finish = value; }
		}
		
		private ulong _uid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="uid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public ulong uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		
		private bool _canGetAward;
		/// <summary>
		/// Tag 5 is declared before tag 4. Tag numbers, not declaration order, match fields on the
		/// wire, so renumbering either one breaks peers built with the old numbers.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="canGetAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool canGetAward
		{
			get { return _canGetAward; }
			set { _canGetAward = value; }
		}
		
		/// <summary>
		/// The field is optional with default 0. A zero finishTime is left out, and a message
		/// without field 4 decodes to 0, so zero and absent cannot be told apart.
		/// </summary>
		private uint _finishTime = (uint)0;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="finishTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)0)]
		public uint finishTime
		{
			get { return _finishTime; }
			set { _finishTime = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// This header-less record is nested in ResQuestTargetInfo.targetData. All three fields are
	/// required: sid takes 5 bytes, finish 2 and currentValue 5. Add the outer tag byte and length
	/// byte and each element costs 14 bytes.
	/// </summary>
	[Serializable, global::ProtoBuf.ProtoContract(Name="QuestTargetData")]
	public class QuestTargetData : global::ProtoBuf.IExtensible
	{
		
		private uint _sid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="sid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public uint sid
		{
			get { return _sid; }
			set { _sid = value; }
		}
		
		private bool _finish;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="finish", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool finish
		{
			get { return _finish; }
			set { _finish = value; }
		}
		
		private uint _currentValue;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="currentValue", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public uint currentValue
		{
			get { return _currentValue; }
			set { _currentValue = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[Serializable, global::ProtoBuf.ProtoContract(Name="ReqSendAwardByQuest")]
	public class ReqSendAwardByQuest : global::ProtoBuf.IExtensible
	{
		
		private uint _message_type = (uint)1500;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)1500)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}
		
		private uint _cmd = (uint)1505;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)1505)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		
		private uint _QuestUid;
		/// <summary>
		/// QuestUid is a required 32-bit fixed field, written as five bytes (tag 0x1D plus four)
		/// even when zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="QuestUid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public uint QuestUid
		{
			get { return _QuestUid; }
			set { _QuestUid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[Serializable, global::ProtoBuf.ProtoContract(Name="ResSendAwardByQuest")]
	public class ResSendAwardByQuest : global::ProtoBuf.IExtensible
	{
		
		private uint _message_type = (uint)1500;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)1500)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}
		
		private uint _cmd = (uint)1506;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)1506)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		
		private Result _result;
		/// <summary>
		/// The value is encoded as a varint of the enum's underlying integer. Because the field is
		/// required, it is written even when that integer is zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
