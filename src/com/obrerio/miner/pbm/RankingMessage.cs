/*
 * Declares protobuf-net contracts for request and response pairs about score rankings, per-role
 * ranks and seasons, plus the RoleInfo and SeasonAward records they nest. Each top-level message
 * opens with a fixed32 message_type and cmd preset by its initializer: the ranking group uses 1200
 * with cmd 1203 to 1206, the season group 1800 with cmd 1801 to 1810. Each request's cmd is odd,
 * and its response sits on the next even value. These two members are left off the wire while they
 * equal their DefaultValue, so both peers rely on identical initializers to recover them.
 * Collections are read-only lists that deserialization appends to, and each class keeps unknown
 * fields in its extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace com.obrerio.miner.pbm
{
	#region ReqScoreRanklist
	[ProtoContract(Name="ReqScoreRanklist")]
	[Serializable]
	public class ReqScoreRanklist : IExtensible
	{
		/// <summary>
		/// The initializer and DefaultValue must stay equal: protobuf-net omits the member when it
		/// matches DefaultValue, and a reader that finds it absent keeps whatever its initializer
		/// set, so changing only one of the two changes what the peer decodes.
		/// </summary>
		private uint _message_type = 1200U;
		[ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1200U)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}

		/// <summary>
		/// Example: a fresh ReqScoreRanklist with only rankType assigned writes just tag 3, because
		/// 1200 and 1203 both match their defaults.
		/// </summary>
		private uint _cmd = 1203U;
		[ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1203U)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		private RankType _rankType;
		/// <summary>
		/// TwosComplement encodes the enum as a plain varint of its underlying value; because it is
		/// required, it is written even when it holds the enum's zero member.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name="rankType", DataFormat = DataFormat.TwosComplement)]
		public RankType rankType
		{
			get { return _rankType; }
			set { _rankType = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

	#region ResScoreRanklist
	[ProtoContract(Name="ResScoreRanklist")]
	[Serializable]
	public class ResScoreRanklist : IExtensible
	{
		private uint _message_type = 1200U;
		[ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1200U)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}

		/// <summary>
		/// 1204 is the request's 1203 plus one; the same plus-one step pairs every request with its
		/// response in this file.
		/// </summary>
		private uint _cmd = 1204U;
		[ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1204U)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		private RankType _rankType;
		/// <summary>
		/// Same tag and encoding as ReqScoreRanklist.rankType, so code that handles both messages
		/// reads this field the same way.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name="rankType", DataFormat = DataFormat.TwosComplement)]
		public RankType rankType
		{
			get { return _rankType; }
			set { _rankType = value; }
		}

		/// <summary>
		/// Read-only and created up front, so the list is never null and an empty ranking is an
		/// empty list. protobuf-net fills it through the getter, adding one element per repeated
		/// tag-4 entry, so deserializing into an instance that already holds items appends to them.
		/// </summary>
		private readonly List<ScoreRank> _scoreRanklist = new List<ScoreRank>();
		[ProtoMember(4, Name="scoreRanklist", DataFormat = DataFormat.Default)]
		public List<ScoreRank> scoreRanklist
		{
			get { return _scoreRanklist; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

	#region ReqRoleRank
	/// <summary>
	/// Carries only the two header members, so with their defaults it serializes to an empty
	/// message.
	/// </summary>
	[ProtoContract(Name="ReqRoleRank")]
	[Serializable]
	public class ReqRoleRank : IExtensible
	{
		private uint _message_type = 1200U;
		[ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1200U)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}

		private uint _cmd = 1205U;
		[ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1205U)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

	#region ResRoleRank
	[ProtoContract(Name="ResRoleRank")]
	[Serializable]
	public class ResRoleRank : IExtensible
	{
		private uint _message_type = 1200U;
		[ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1200U)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}

		private uint _cmd = 1206U;
		[ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1206U)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		private uint _scoreRank = default(uint);
		/// <summary>
		/// The three ranks are required fixed32 values, so each costs five bytes (one tag byte plus
		/// four) on every response, zeros included.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name="scoreRank", DataFormat = DataFormat.FixedSize)]
		public uint scoreRank
		{
			get { return _scoreRank; }
			set { _scoreRank = value; }
		}
		private uint _goldRank = default(uint);
		[ProtoMember(4, IsRequired = true, Name="goldRank", DataFormat = DataFormat.FixedSize)]
		public uint goldRank
		{
			get { return _goldRank; }
			set { _goldRank = value; }
		}
		private uint _killRank = default(uint);
		[ProtoMember(5, IsRequired = true, Name="killRank", DataFormat = DataFormat.FixedSize)]
		public uint killRank
		{
			get { return _killRank; }
			set { _killRank = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

	#region ReqJoinSeasonMessage
	/// <summary>
	/// Header-only request; its defaults put nothing on the wire, and the receiver tells it apart
	/// only by the preset values its own instance recovers.
	/// </summary>
	[ProtoContract(Name="ReqJoinSeasonMessage")]
	[Serializable]
	public class ReqJoinSeasonMessage : IExtensible
	{
		private uint _message_type = 1800U;
		[ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1800U)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}

		private uint _cmd = 1801U;
		[ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1801U)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

	#region ResJoinSeasonMessage
	[ProtoContract(Name="ResJoinSeasonMessage")]
	[Serializable]
	public class ResJoinSeasonMessage : IExtensible
	{
		private uint _message_type = 1800U;
		[ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1800U)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}

		private uint _cmd = 1802U;
		[ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1802U)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		private Result _result;
		/// <summary>
		/// A required enum sent as a varint; it is always written, so a zero result is still
		/// present on the wire.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name="result", DataFormat = DataFormat.TwosComplement)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

	#region ReqSeasonRank
	/// <summary>
	/// Header-only request like ReqJoinSeasonMessage, paired with ResSeasonRank through cmd 1803
	/// and 1804.
	/// </summary>
	[ProtoContract(Name="ReqSeasonRank")]
	[Serializable]
	public class ReqSeasonRank : IExtensible
	{
		private uint _message_type = 1800U;
		[ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1800U)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}

		private uint _cmd = 1803U;
		[ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1803U)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

	#region ResSeasonRank
	[ProtoContract(Name="ResSeasonRank")]
	[Serializable]
	public class ResSeasonRank : IExtensible
	{
		private uint _message_type = 1800U;
		[ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1800U)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}

		private uint _cmd = 1804U;
		[ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1804U)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}

		/// <summary>
		/// The repeated tag-3 entries are each a nested RoleInfo; as with the other lists here it
		/// is never null, and decoding appends rather than replaces.
		/// </summary>
		private readonly List<RoleInfo> _roleInfo = new List<RoleInfo>();
		[ProtoMember(3, Name="roleInfo", DataFormat = DataFormat.Default)]
		public List<RoleInfo> roleInfo
		{
			get { return _roleInfo; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

	#region ReqSeasonInfo
	/// <summary>
	/// Header-only request, answered by ResSeasonInfo with cmd 1806.
	/// </summary>
	[ProtoContract(Name="ReqSeasonInfo")]
	[Serializable]
	public class ReqSeasonInfo : IExtensible
	{
		private uint _message_type = 1800U;
		[ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1800U)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}

		private uint _cmd = 1805U;
		[ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1805U)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

	#region ResSeasonInfo
	[ProtoContract(Name="ResSeasonInfo")]
	[Serializable]
	public class ResSeasonInfo : IExtensible
	{
		private uint _message_type = 1800U;
		[ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1800U)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}

		private uint _cmd = 1806U;
		[ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1806U)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		private uint _seasonId = default(uint);
		/// <summary>
		/// Required fixed32, always four bytes, so a season id of 0 is still sent.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name="seasonId", DataFormat = DataFormat.FixedSize)]
		public uint seasonId
		{
			get { return _seasonId; }
			set { _seasonId = value; }
		}
		private string _beginDate;
		/// <summary>
		/// Required strings with no initializer start as null until assigned; this contract does
		/// not fix their text format.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name="beginDate", DataFormat = DataFormat.Default)]
		public string beginDate
		{
			get { return _beginDate; }
			set { _beginDate = value; }
		}
		private string _endDate;
		[ProtoMember(5, IsRequired = true, Name="endDate", DataFormat = DataFormat.Default)]
		public string endDate
		{
			get { return _endDate; }
			set { _endDate = value; }
		}
		private SeasonStatus _status;
		/// <summary>
		/// The status enum is required and varint-encoded, like rankType and result.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name="status", DataFormat = DataFormat.TwosComplement)]
		public SeasonStatus status
		{
			get { return _status; }
			set { _status = value; }
		}

		/// <summary>
		/// Each award bracket arrives as a repeated tag-7 SeasonAward and is appended to this
		/// never-null list.
		/// </summary>
		private readonly List<SeasonAward> _seasonAward = new List<SeasonAward>();
		[ProtoMember(7, Name="seasonAward", DataFormat = DataFormat.Default)]
		public List<SeasonAward> seasonAward
		{
			get { return _seasonAward; }
		}

		private uint _joinCount = default(uint);
		/// <summary>
		/// Tags jump from 7 to 9; this class declares no tag 8, so a tag-8 field arriving on the
		/// wire is kept in the extension object instead of being bound to a property.
		/// </summary>
		[ProtoMember(9, IsRequired = true, Name="joinCount", DataFormat = DataFormat.FixedSize)]
		public uint joinCount
		{
			get { return _joinCount; }
			set { _joinCount = value; }
		}
		private uint _joinMoney = default(uint);
		/// <summary>
		/// Required fixed32 like joinCount, so both are always sent as four-byte values.
		/// </summary>
		[ProtoMember(10, IsRequired = true, Name="joinMoney", DataFormat = DataFormat.FixedSize)]
		public uint joinMoney
		{
			get { return _joinMoney; }
			set { _joinMoney = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

	#region ReqRoleInfo
	/// <summary>
	/// Header-only request, answered by ResRoleInfo with cmd 1808.
	/// </summary>
	[ProtoContract(Name="ReqRoleInfo")]
	[Serializable]
	public class ReqRoleInfo : IExtensible
	{
		private uint _message_type = 1800U;
		[ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1800U)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}

		private uint _cmd = 1807U;
		[ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1807U)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

	#region ResRoleInfo
	[ProtoContract(Name="ResRoleInfo")]
	[Serializable]
	public class ResRoleInfo : IExtensible
	{
		private uint _message_type = 1800U;
		[ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1800U)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}

		private uint _cmd = 1808U;
		[ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1808U)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		private RoleInfo _roleInfo;
		/// <summary>
		/// One RoleInfo nested as a length-delimited sub-message; unlike the list members it starts
		/// null until assigned.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name="roleInfo", DataFormat = DataFormat.Default)]
		public RoleInfo roleInfo
		{
			get { return _roleInfo; }
			set { _roleInfo = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

	#region ReqGetAward
	/// <summary>
	/// Header-only request, answered by ResGetAward with cmd 1810.
	/// </summary>
	[ProtoContract(Name="ReqGetAward")]
	[Serializable]
	public class ReqGetAward : IExtensible
	{
		private uint _message_type = 1800U;
		[ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1800U)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}

		private uint _cmd = 1809U;
		[ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1809U)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

	#region ResGetAward
	[ProtoContract(Name="ResGetAward")]
	[Serializable]
	public class ResGetAward : IExtensible
	{
		private uint _message_type = 1800U;
		[ProtoMember(1, IsRequired = false, Name="message_type", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1800U)]
		public uint message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}

		private uint _cmd = 1810U;
		[ProtoMember(2, IsRequired = false, Name="cmd", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(1810U)]
		public uint cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		private Result _result;
		/// <summary>
		/// The required enum is written on every response, whatever its value.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name="result", DataFormat = DataFormat.TwosComplement)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

	#region RoleInfo
	/// <summary>
	/// Record used both as a list element in ResSeasonRank and as the single payload of
	/// ResRoleInfo; it has no header members of its own.
	/// </summary>
	[ProtoContract(Name="RoleInfo")]
	[Serializable]
	public class RoleInfo : IExtensible
	{
		private ulong _roleUid = default(ulong);
		/// <summary>
		/// A ulong with FixedSize is encoded as fixed64, always eight bytes after the tag.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="roleUid", DataFormat = DataFormat.FixedSize)]
		public ulong roleUid
		{
			get { return _roleUid; }
			set { _roleUid = value; }
		}
		private string _roleName = "";
		/// <summary>
		/// An empty name equals the DefaultValue and is omitted; a reader that finds no tag 2 keeps
		/// its own empty-string initializer.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name="roleName", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string roleName
		{
			get { return _roleName; }
			set { _roleName = value; }
		}
		private uint _score = default(uint);
		[ProtoMember(3, IsRequired = true, Name="score", DataFormat = DataFormat.FixedSize)]
		public uint score
		{
			get { return _score; }
			set { _score = value; }
		}
		private uint _index = default(uint);
		/// <summary>
		/// 0 is both the initializer and the DefaultValue, so an index of 0 sends nothing for tag 4
		/// and the reader still sees 0.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name="index", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(default(uint))]
		public uint index
		{
			get { return _index; }
			set { _index = value; }
		}
		private bool _haveAward = default(bool);
		/// <summary>
		/// A required bool, written as a one-byte varint holding 0 or 1 on every message.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name="haveAward", DataFormat = DataFormat.Default)]
		public bool haveAward
		{
			get { return _haveAward; }
			set { _haveAward = value; }
		}
		private int _awardLevel = default(int);
		/// <summary>
		/// An int with TwosComplement is a plain varint: small non-negative levels take one byte,
		/// but any negative value is sign-extended to ten bytes.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name="awardLevel", DataFormat = DataFormat.TwosComplement)]
		public int awardLevel
		{
			get { return _awardLevel; }
			set { _awardLevel = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

	#region SeasonAward
	/// <summary>
	/// One entry of ResSeasonInfo.seasonAward, pairing a startPercent to endPercent span with a
	/// level and a nested Award.
	/// </summary>
	[ProtoContract(Name="SeasonAward")]
	[Serializable]
	public class SeasonAward : IExtensible
	{
		private uint _startPercent = default(uint);
		[ProtoMember(1, IsRequired = true, Name="startPercent", DataFormat = DataFormat.FixedSize)]
		public uint startPercent
		{
			get { return _startPercent; }
			set { _startPercent = value; }
		}
		private uint _endPercent = default(uint);
		[ProtoMember(2, IsRequired = true, Name="endPercent", DataFormat = DataFormat.FixedSize)]
		public uint endPercent
		{
			get { return _endPercent; }
			set { _endPercent = value; }
		}
		private uint _level = default(uint);
		/// <summary>
		/// Declared before award but tagged 4, while award is tag 3. Tags, not declaration order,
		/// decide wire identity, so reordering members is harmless but renumbering breaks
		/// compatibility with existing peers.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name="level", DataFormat = DataFormat.FixedSize)]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private Award _award;
		/// <summary>
		/// A required nested message with no initializer, so it stays null until assigned.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name="award", DataFormat = DataFormat.Default)]
		public Award award
		{
			get { return _award; }
			set { _award = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	#endregion

}
