/*
 * Declares the battle-action messages of the 1600 group: death, taking damage, attacking and
 * reviving, along with the reply to the revive. ReqDie, ReqUnderAttack, ReqAttack and ReqRevive
 * carry only the two header fields, so the cmd number alone (1608, 1609, 1610 and 1604) says what
 * happened. ReqRevive and ResReviveResult form a pair through cmd 1604 and 1605. ResReviveResult
 * adds a required Result value. The classes hold data only, and protobuf-net encodes them
 * according to their ProtoMember tags.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace com.obrerio.miner.pbm
{
    /**玩家发起：死亡**/
    [Serializable, ProtoContract(Name = @"ReqDie")]
    public class ReqDie : IExtensible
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
        //默认值：1608
        private uint _cmd = 1608;
        /// <summary>
        /// Since the header fields are written only when they differ from their defaults, a new
        /// ReqDie encodes to zero bytes. Any framing around the message has to carry the identity
        /// if the receiver needs it before decoding.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1608)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /**玩家发起：承受伤害**/
    [Serializable, ProtoContract(Name = @"ReqUnderAttack")]
    public class ReqUnderAttack : IExtensible
    {
        /**消息类型标识**/
        //默认值：1600
        private uint _message_type = 1600;
        /// <summary>
        /// Carries no payload, such as an amount of damage; the message signals only that the event
        /// happened.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1600)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        
        /**协议标识**/
        //默认值：1609
        private uint _cmd = 1609;
        [ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1609)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /**玩家发起：攻击**/
    [Serializable, ProtoContract(Name = @"ReqAttack")]
    public class ReqAttack : IExtensible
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
        //默认值：1610
        private uint _cmd = 1610;
        [ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1610)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /**玩家发起：复活/启动**/
    [Serializable, ProtoContract(Name = @"ReqRevive")]
    public class ReqRevive : IExtensible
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
        //默认值：1604
        private uint _cmd = 1604;
        /// <summary>
        /// The revive request takes cmd 1604, below the battle-end numbers 1606 and 1607 declared
        /// in the same group. The cmd values are unique within the group, not ordered by the order
        /// of events.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1604)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /**服务器推送：推送是否允许复活/启动**/
    [Serializable, ProtoContract(Name = @"ResReviveResult")]
    public class ResReviveResult : IExtensible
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
        //默认值：1605
        private uint _cmd = 1605;
        [ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1605)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        /**结果**/
        //默认值：无
        private Result _result = default(Result);
        /// <summary>
        /// Required, so the result is written on every reply, even when it equals the enum's zero
        /// value. A receiver therefore always gets an explicit outcome to branch on.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Keeps unknown tags from the incoming reply, so that re-encoding it does not drop them.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
