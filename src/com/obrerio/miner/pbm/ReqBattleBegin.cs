/*
 * Defines two protobuf-net request messages whose only content is their routing header. Both carry
 * message_type 1600, and cmd 1601 or 1611 tells them apart. Both fields are encoded as fixed
 * 32-bit values. Because each DefaultValue equals the field's initial value, protobuf-net omits a
 * field that still holds it, and the receiving side must fall back to the same default.
 * GetExtensionObject keeps unknown fields so they survive a deserialize and serialize round trip.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace com.obrerio.miner.pbm
{
    /**玩家发起：战斗开始**/
    [Serializable, ProtoContract(Name = @"ReqBattleBegin")]
    public class ReqBattleBegin : IExtensible
    {
        /**消息类型标识**/
        //默认值：1600
        private uint _message_type = 1600;
        /// <summary>
        /// The wire identifies fields by number, so ProtoMember 1 and 2 must match the peer's
        /// definition whatever the property names are.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1600)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        
        /**协议标识**/
        //默认值：1601
        private uint _cmd = 1601;
        /// <summary>
        /// Omitted on the wire while it equals 1601, so a receiver with a different default would
        /// see another cmd.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1601)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /**玩家发起：击杀**/
    [Serializable, ProtoContract(Name = @"ReqKill")]
    public class ReqKill : IExtensible
    {
        /**消息类型标识**/
        //默认值：1600
        private uint _message_type = 1600;
        [ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1600)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        
        /**协议标识**/
        //默认值：1611
        private uint _cmd = 1611;
        /// <summary>
        /// Only this default, 1611, distinguishes ReqKill from ReqBattleBegin, which is otherwise
        /// identical.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1611)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
