/*
 * Declares a header-less protobuf-net record with a required ranknum, roleUid, roleName and score,
 * plus an optional sid. Fields 1 to 4 are always written. Field 5 is written only when it is not
 * zero.
 */
using System;

namespace com.obrerio.miner.pbm
{
	[Serializable, global::ProtoBuf.ProtoContract(Name="ScoreRank")]
	public class ScoreRank : global::ProtoBuf.IExtensible
	{
		
		private uint _ranknum;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ranknum", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public uint ranknum
		{
			get { return _ranknum; }
			set { _ranknum = value; }
		}
		
		private ulong _roleUid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="roleUid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public ulong roleUid
		{
			get { return _roleUid; }
			set { _roleUid = value; }
		}
		
		private string _roleName;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string roleName
		{
			get { return _roleName; }
			set { _roleName = value; }
		}
		
		/// <summary>
		/// Required fixed32, so an entry with score 0 still sends field 4 as five bytes.
		/// </summary>
		private uint _score;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="score", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public uint score
		{
			get { return _score; }
			set { _score = value; }
		}
		
		/// <summary>
		/// Optional with default 0. A zero sid is not written, and a missing field 5 decodes to 0,
		/// so a reader cannot tell 0 from absent.
		/// </summary>
		private uint _sid = (uint)0;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="sid", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)0)]
		public uint sid
		{
			get { return _sid; }
			set { _sid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
