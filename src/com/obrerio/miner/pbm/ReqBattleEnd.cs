/*
 * Defines the two protobuf-net messages of the 1600 message group that close a battle: a request
 * that carries the kill count, score, gold and rank, and a reply with header fields only. The
 * classes hold no logic; the ProtoMember tags decide the wire layout, so callers fill the
 * properties and hand the object to the protobuf-net serializer. Each message starts with a
 * message_type group number and a cmd number that names the message. The request uses cmd 1606 and
 * the reply uses cmd 1607.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace com.obrerio.miner.pbm
{
    /**玩家发起：战斗结束请求**/
    [Serializable, ProtoContract(Name = @"ReqBattleEnd")]
    public class ReqBattleEnd : IExtensible
    {
        /**消息类型标识**/
        //默认值：1600
        private uint _message_type = 1600;
        /// <summary>
        /// Because this field is optional and has a DefaultValue, protobuf-net writes it only when
        /// the value differs from 1600. A reader that deserializes into this class still sees 1600,
        /// taken from the field initializer, so the initializer and the attribute must always
        /// match.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1600)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        
        /**协议标识**/
        //默认值：1606
        private uint _cmd = 1606;
        [ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1606)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        /**击杀数**/
        //默认值：无
        private uint _killNum = default(uint);
        /// <summary>
        /// Required fields are written even when zero. FixedSize makes every value take a one-byte
        /// tag plus exactly 4 bytes, so a killNum of 5 costs 5 bytes, the same as 4,000,000,000.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"killNum", DataFormat = DataFormat.FixedSize)]
        public uint killNum
        {
            get { return _killNum; }
            set { _killNum = value; }
        }

        /**得分数**/
        //默认值：无
        private uint _score = default(uint);
        [ProtoMember(4, IsRequired = true, Name = @"score", DataFormat = DataFormat.FixedSize)]
        public uint score
        {
            get { return _score; }
            set { _score = value; }
        }

        /**获得的金币**/
        //默认值：无
        private uint _gold = default(uint);
        [ProtoMember(5, IsRequired = true, Name = @"gold", DataFormat = DataFormat.FixedSize)]
        public uint gold
        {
            get { return _gold; }
            set { _gold = value; }
        }

        /**名次**/
        //默认值：无
        private uint _ranking = default(uint);
        [ProtoMember(6, IsRequired = true, Name = @"ranking", DataFormat = DataFormat.FixedSize)]
        public uint ranking
        {
            get { return _ranking; }
            set { _ranking = value; }
        }

        /// <summary>
        /// Holds fields that arrive with tag numbers this class does not declare, so that
        /// protobuf-net can write them back out when the object is re-serialized.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// protobuf-net calls this to reach the unknown-field store; it creates the store lazily,
        /// and only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /**服务器推送：战斗结束确认**/
    [Serializable, ProtoContract(Name = @"ResBattleEnd")]
    public class ResBattleEnd : IExtensible
    {
        /**消息类型标识**/
        private uint _message_type = 1600;
        /// <summary>
        /// The reply shares group 1600 with its request; only cmd (1607 here, 1606 there) tells
        /// them apart.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1600)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }

        /**协议标识**/
        private uint _cmd = 1607;
        [ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1607)]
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
