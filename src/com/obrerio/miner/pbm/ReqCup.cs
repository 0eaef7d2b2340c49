/*
 * Declares the protobuf-net messages of the cup group, message_type 1400, plus the CupData record
 * that several of them embed. The cmd numbers run in pairs: buying uses 1401 and 1402, the cup
 * list uses 1403 and 1404, and the current cup uses 1405 and 1406. ResCupLevelUp uses 1407 and has
 * no request class here. None of the classes contain logic; the callers fill the properties, and
 * protobuf-net turns each object into bytes according to the tag numbers and data formats. CupData
 * travels as a nested message, either as the list in ResCupInfo or as the single optional value in
 * the two current-cup messages.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace com.obrerio.miner.pbm
{
    /**玩家发起：玩家购买奖杯**/
    [Serializable, ProtoContract(Name = @"ReqBuyCup")]
    public class ReqBuyCup : IExtensible
    {
        /**消息类型标识**/
        //默认值：1400
        private uint _message_type = 1400;
        /// <summary>
        /// The header stays off the wire while it equals its default. A receiver that deserializes
        /// into this same class still reads 1400 from the initializer, so if you change a default,
        /// change the initializer and the DefaultValue together.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1400)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        
        /**协议标识**/
        //默认值：1401
        private uint _cmd = 1401;
        [ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1401)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        /**奖杯ID**/
        //默认值：0
        private uint _sid = default(uint);
        /// <summary>
        /// An optional sid of 0 is not written at all. A reader therefore cannot tell an explicit 0
        /// from an absent field; both come back as 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"sid", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(uint))]
        public uint sid
        {
            get { return _sid; }
            set { _sid = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /**服务器推送：奖杯购买结果**/
    [Serializable, ProtoContract(Name = @"ResBuyCup")]
    public class ResBuyCup : IExtensible
    {
        /**消息类型标识**/
        //默认值：1400
        private uint _message_type = 1400;
        [ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1400)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        
        /**协议标识**/
        //默认值：1402
        private uint _cmd = 1402;
        [ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1402)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        /**结果**/
        //默认值：无
        private Result _result = default(Result);
        /// <summary>
        /// Result is an enum written as a varint. Because the field is required, it is written even
        /// when it holds the enum's zero value, which is what default(Result) gives a new object.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /**玩家发起：奖杯信息请求**/
    [Serializable, ProtoContract(Name = @"ReqCupInfo")]
    public class ReqCupInfo : IExtensible
    {
        /**消息类型标识**/
        //默认值：1400
        private uint _message_type = 1400;
        [ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1400)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        
        /**协议标识**/
        //默认值：1403
        private uint _cmd = 1403;
        [ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1403)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        /// <summary>
        /// Only the two header fields exist, so a fresh request serializes to an empty body, and
        /// the cmd alone identifies it.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /**服务器推送：奖杯信息列表**/
    [Serializable, ProtoContract(Name = @"ResCupInfo")]
    public class ResCupInfo : IExtensible
    {
        /**消息类型标识**/
        //默认值：1400
        private uint _message_type = 1400;
        [ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1400)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        
        /**协议标识**/
        //默认值：1404
        private uint _cmd = 1404;
        [ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1404)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        /// <summary>
        /// The list has no setter and is created once with the object. protobuf-net adds the
        /// decoded elements to this existing list, writing each CupData as its own length-prefixed
        /// entry under tag 3. An empty list writes nothing and reads back empty, never null.
        /// </summary>
        private readonly List<global::com.obrerio.miner.pbm.CupData> _cups = new List<global::com.obrerio.miner.pbm.CupData>();
        [ProtoMember(3, Name = @"cups", DataFormat = DataFormat.Default)]
        public List<global::com.obrerio.miner.pbm.CupData> cups
        {
            get { return _cups; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /**玩家发起：当前使用的奖杯信息请求**/
    [Serializable, ProtoContract(Name = @"ReqCurrentCupInfo")]
    public class ReqCurrentCupInfo : IExtensible
    {
        /**消息类型标识**/
        //默认值：1400
        private uint _message_type = 1400;
        [ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1400)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        
        /**协议标识**/
        //默认值：1405
        private uint _cmd = 1405;
        [ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1405)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        //默认值：null
        private CupData _cupdata = null;
        /// <summary>
        /// A null cupdata is skipped on write, and an absent field leaves it null on read, so
        /// callers must check for null before they use it.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"cupdata", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CupData cupdata
        {
            get { return _cupdata; }
            set { _cupdata = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /**服务器推送：响应奖杯信息**/
    [Serializable, ProtoContract(Name = @"ResCurrentCupInfo")]
    public class ResCurrentCupInfo : IExtensible
    {
        /**消息类型标识**/
        //默认值：1400
        private uint _message_type = 1400;
        [ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1400)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        
        /**协议标识**/
        //默认值：1406
        private uint _cmd = 1406;
        [ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1406)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        //默认值：null
        private CupData _cupdata = null;
        /// <summary>
        /// The same rules as the request hold here: null when the field is absent, and a nested
        /// CupData message when it is present.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"cupdata", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CupData cupdata
        {
            get { return _cupdata; }
            set { _cupdata = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /**服务器推送：升级奖杯的结果返回**/
    [Serializable, ProtoContract(Name = @"ResCupLevelUp")]
    public class ResCupLevelUp : IExtensible
    {
        /**消息类型标识**/
        //默认值：1400
        private uint _message_type = 1400;
        [ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1400)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        
        /**协议标识**/
        //默认值：1407
        private uint _cmd = 1407;
        [ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1407)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        /**原有奖杯Id**/
        //默认值：无
        private uint _formSid = default(uint);
        /// <summary>
        /// Both ids are required fixed32 values, so the message always carries the pair, 8 value
        /// bytes in total, even if either id is 0.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"formSid", DataFormat = DataFormat.FixedSize)]
        public uint formSid
        {
            get { return _formSid; }
            set { _formSid = value; }
        }

        /**新的奖杯Id**/
        //默认值：无
        private uint _sid = default(uint);
        [ProtoMember(4, IsRequired = true, Name = @"sid", DataFormat = DataFormat.FixedSize)]
        public uint sid
        {
            get { return _sid; }
            set { _sid = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /**奖杯数据**/
    [Serializable, ProtoContract(Name = @"CupData")]
    public class CupData : IExtensible
    {
        /**奖杯Id**/
        //默认值：无
        private uint _sid = default(uint);
        /// <summary>
        /// The wire identity comes from the tag numbers, not from the order of declaration. sid,
        /// equip, uid, exp, canBuy, timeout and levelUp hold tags 1 through 7, and protobuf-net
        /// writes them in tag order. Changing a tag breaks compatibility with data already encoded.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"sid", DataFormat = DataFormat.FixedSize)]
        public uint sid
        {
            get { return _sid; }
            set { _sid = value; }
        }

        /**是否已经穿戴**/
        //默认值：无
        private bool _equip = default(bool);
        /// <summary>
        /// Required bools are written as a one-byte varint of 0 or 1, so false still costs two
        /// bytes, counting the tag.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"equip", DataFormat = DataFormat.Default)]
        public bool equip
        {
            get { return _equip; }
            set { _equip = value; }
        }

        /**是否可购买**/
        //默认值：无
        private bool _canBuy = default(bool);
        [ProtoMember(5, IsRequired = true, Name = @"canBuy", DataFormat = DataFormat.Default)]
        public bool canBuy
        {
            get { return _canBuy; }
            set { _canBuy = value; }
        }

        /**是否已过期**/
        //默认值：无
        private bool _timeout = default(bool);
        [ProtoMember(6, IsRequired = true, Name = @"timeout", DataFormat = DataFormat.Default)]
        public bool timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        //默认值：无
        private uint _levelUp = default(uint);
        [ProtoMember(7, IsRequired = true, Name = @"levelUp", DataFormat = DataFormat.FixedSize)]
        public uint levelUp
        {
            get { return _levelUp; }
            set { _levelUp = value; }
        }

        /**UID**/
        //默认值：0
        private ulong _uid = default(ulong);
        /// <summary>
        /// For a ulong, FixedSize means fixed64: always 8 bytes when written. Being optional with
        /// default 0, a uid of 0 is left out entirely.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"uid", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(ulong))]
        public ulong uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        /**经验**/
        //默认值：0
        private uint _exp = default(uint);
        /// <summary>
        /// Optional with default 0, so exp is written only when it is non-zero. On read, a missing
        /// value gives 0.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"exp", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(uint))]
        public uint exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Lets unknown tags, such as fields added to CupData by a newer sender, survive a decode
        /// and re-encode of each nested entry.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
