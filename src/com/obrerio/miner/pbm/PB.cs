/*
 * Declares protobuf-net wire contracts: plain classes whose properties carry ProtoMember tags, so
 * a ProtoBuf serializer can turn each instance into bytes and back. Every class except PropData
 * and Award starts with message_type at tag 1 and cmd at tag 2. Each is pre-set by a field
 * initializer to the same number its DefaultValue names. Within this file message_type groups the
 * classes under 1000, 1300 and 1500, and no two classes share a cmd. Any payload fields of those
 * classes start at tag 3. Each class also implements IExtensible through a private
 * extensionObject, so tags a reader does not declare survive a read and are written back out.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace com.obrerio.miner.pbm
{
    /// <summary>
    /// Header 1300/1308 followed by a single required Result at tag 3.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResWearing")]
    public class ResWearing : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// The initializer and the DefaultValue on the property below must stay equal. Because the
        /// member is optional, protobuf-net skips writing it whenever it equals 1300, and the
        /// reader then rebuilds it from this initializer. If the two numbers drifted apart, a
        /// sender holding the DefaultValue would omit the field and the receiver would see its own
        /// initializer instead.
        /// </summary>
        private uint _message_type = (uint)1300;

        /// <summary>
        /// FixedSize makes this fixed32: key byte (1 &lt;&lt; 3) | 5 = 0x0D followed by four
        /// little-endian bytes. A changed value such as 1301 (0x0515) would go out as 0D 15 05 00
        /// 00, five bytes where a varint would take three.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1300L)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        private uint _cmd = (uint)1308;

        /// <summary>
        /// Same fixed32 layout at tag 2 with key (2 &lt;&lt; 3) | 5 = 0x15, so a non-default cmd
        /// such as 1309 (0x051D) is written 15 1D 05 00 00. The default 1308 is left out entirely.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1308L)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }
        private Result _result;

        /// <summary>
        /// Required, so it is written even when it holds the enum's zero value. TwosComplement
        /// stores the underlying number as a varint under key (3 &lt;&lt; 3) | 0 = 0x18.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Holds tags this class does not declare, read from an incoming message, so that
        /// re-serializing the object writes them back instead of dropping them. It stays null until
        /// the serializer meets such a tag or a caller asks for it with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IExtensible
        /// reference. Extensible.GetExtensionObject creates the extension and stores it in the
        /// field when the field is null and createIfMissing is true; otherwise it returns the field
        /// as it is.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        //@@protoc_insertion_point(code_reference:ResWearing)
    }
    /// <summary>
    /// Request under header 1300/1306 with two required payload fields: a Currency at tag 3 and a
    /// sid at tag 4.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ReqBuyProp")]
    public class ReqBuyProp : global::ProtoBuf.IExtensible
    {

        private uint _message_type = (uint)1300;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1300L)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        private uint _cmd = (uint)1306;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1306L)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }
        private Currency _currency;

        /// <summary>
        /// Enum written as a varint of its underlying value under key 0x18. Being required, even
        /// its zero member goes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"currency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Currency currency
        {
            get { return _currency; }
            set { _currency = value; }
        }
        private uint _sid;

        /// <summary>
        /// Required fixed32 at tag 4 (key (4 &lt;&lt; 3) | 5 = 0x25). It is always five bytes on
        /// the wire, even when sid is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"sid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint sid
        {
            get { return _sid; }
            set { _sid = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        //@@protoc_insertion_point(code_reference:ReqBuyProp)
    }
    /// <summary>
    /// Same shape as ResWearing, a header plus one required Result at tag 3, differing only in cmd
    /// 1307. The property name modify_result does not reach the wire, since only the tag number is
    /// encoded.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResBuyPropResultMessage")]
    public class ResBuyPropResultMessage : global::ProtoBuf.IExtensible
    {

        private uint _message_type = (uint)1300;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1300L)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        private uint _cmd = (uint)1307;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1307L)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }
        private Result _modify_result;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"modify_result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Result modify_result
        {
            get { return _modify_result; }
            set { _modify_result = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        //@@protoc_insertion_point(code_reference:ResBuyPropResultMessage)
    }
    /// <summary>
    /// Carries no message_type or cmd, so unlike the header-bearing classes it has no cmd to tell
    /// it apart. Its own tags start at 1; propSid is a required fixed32 under key 0x0D.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PropData")]
    public class PropData : global::ProtoBuf.IExtensible
    {

        private uint _propSid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"propSid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint propSid
        {
            get { return _propSid; }
            set { _propSid = value; }
        }

        private bool _equip;
        /// <summary>
        /// A bool with Default format is a one-byte varint, 0 or 1, under key (2 &lt;&lt; 3) | 0 =
        /// 0x10. Because it is required, false is written too.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool equip
        {
            get { return _equip; }
            set { _equip = value; }
        }

        private uint _propUid = default(uint);
        /// <summary>
        /// Optional with a default of 0. protobuf-net leaves it out while it is 0, and the reader
        /// then keeps this initializer's 0, so 0 and absent cannot be told apart.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"propUid", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(default(uint))]
        public uint propUid
        {
            get { return _propUid; }
            set { _propUid = value; }
        }

        private int _expiryDate = default(int);
        /// <summary>
        /// TwosComplement sends a signed int as a plain varint, so any negative value costs ten
        /// bytes. For example, -1 goes out as key 0x20 followed by FF FF FF FF FF FF FF FF FF 01,
        /// where ZigZag would need one byte. A 0 is not written at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"expiryDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int expiryDate
        {
            get { return _expiryDate; }
            set { _expiryDate = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        //@@protoc_insertion_point(code_reference:PropData)
    }
    /// <summary>
    /// Reward record with no message header. It uses tag 1 and tags 3 through 8, leaving tag 2
    /// unassigned, so a tag 2 arriving in a message is kept in extensionObject rather than in a
    /// property.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Award")]
    public class Award : global::ProtoBuf.IExtensible
    {

        private uint _sid = (uint)0;

        /// <summary>
        /// Optional, and its DefaultValue (uint)0 matches the initializer, so a sid of 0 is omitted
        /// on write and restored as 0 on read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sid", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue((uint)0)]
        public uint sid
        {
            get { return _sid; }
            set { _sid = value; }
        }

        private uint _gold;

        /// <summary>
        /// The reward amounts from here on are all required fixed32. A zero gold or diamond still
        /// costs five bytes, and each spans 0 to 4294967295 with no sign.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"gold", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint gold
        {
            get { return _gold; }
            set { _gold = value; }
        }

        private uint _diamond;

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"diamond", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint diamond
        {
            get { return _diamond; }
            set { _diamond = value; }
        }

        private uint _cupExp;

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"cupExp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint cupExp
        {
            get { return _cupExp; }
            set { _cupExp = value; }
        }

        private uint _propSid;

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"propSid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint propSid
        {
            get { return _propSid; }
            set { _propSid = value; }
        }

        private uint _time;

        /// <summary>
        /// Required fixed32 under key (7 &lt;&lt; 3) | 5 = 0x3D. As a uint it is always four bytes
        /// plus that key, whatever the value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint time
        {
            get { return _time; }
            set { _time = value; }
        }

        private AwardTypes _awardType;

        /// <summary>
        /// Required enum at tag 8, varint-encoded under key (8 &lt;&lt; 3) | 0 = 0x40.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"awardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public AwardTypes awardType
        {
            get { return _awardType; }
            set { _awardType = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        //@@protoc_insertion_point(code_reference:Award)
    }
    /// <summary>
    /// Request under header 1000/1001 with two required fields: a 64-bit user_id and a token
    /// string.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ReqLoginMessage")]
    public class ReqLoginMessage : global::ProtoBuf.IExtensible
    {

        private uint _message_type = (uint)1000;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1000L)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        private uint _cmd = (uint)1001;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1001L)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }
        private ulong _user_id;

        /// <summary>
        /// FixedSize on a ulong means fixed64: key (3 &lt;&lt; 3) | 1 = 0x19 and then eight
        /// little-endian bytes whatever the value. An id of 5 therefore still takes nine bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        private string _token;
        /// <summary>
        /// Strings use wire type 2: key (4 &lt;&lt; 3) | 2 = 0x22, a varint length, then the UTF-8
        /// bytes. For example, "ab" becomes 22 02 61 62.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        //@@protoc_insertion_point(code_reference:ReqLoginMessage)
    }
    /// <summary>
    /// Header 1000/1002 with a required Result named login_result at tag 3. It encodes exactly like
    /// ResWearing's result apart from the cmd.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResLoginResultMessage")]
    public class ResLoginResultMessage : global::ProtoBuf.IExtensible
    {

        private uint _message_type = (uint)1000;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1000L)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        private uint _cmd = (uint)1002;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1002L)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }
        private Result _login_result;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"login_result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Result login_result
        {
            get { return _login_result; }
            set { _login_result = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        //@@protoc_insertion_point(code_reference:ResLoginResultMessage)
    }
    /// <summary>
    /// Header 1000/1003. Its payload order differs from ReqLoginMessage: here role_name takes tag 3
    /// and user_id tag 4. The two classes are therefore not interchangeable on the wire, even
    /// though both carry a user_id.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ReqCreateRoleMessage")]
    public class ReqCreateRoleMessage : global::ProtoBuf.IExtensible
    {

        private uint _message_type = (uint)1000;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1000L)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }

        private uint _cmd = (uint)1003;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1003L)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }
        private string _role_name;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string role_name
        {
            get { return _role_name; }
            set { _role_name = value; }
        }

        private ulong _user_id;
        /// <summary>
        /// Here user_id is fixed64 at tag 4, so its key is (4 &lt;&lt; 3) | 1 = 0x21 rather than
        /// the 0x19 used in ReqLoginMessage.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        //@@protoc_insertion_point(code_reference:ReqCreateRoleMessage)
    }
    /// <summary>
    /// Header 1000/1004 with one required Result, create_result, at tag 3.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResCreateResultMessage")]
    public class ResCreateResultMessage : global::ProtoBuf.IExtensible
    {

        private uint _message_type = (uint)1000;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1000L)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        private uint _cmd = (uint)1004;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1004L)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }
        private Result _create_result;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"create_result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Result create_result
        {
            get { return _create_result; }
            set { _create_result = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        //@@protoc_insertion_point(code_reference:ResCreateResultMessage)
    }
    /// <summary>
    /// Header 1000/1005 and the largest payload here: ten required fields from tag 3 to tag 12.
    /// Every one of them is written on each serialization. With all numbers at zero and
    /// one-character role_name and country, the body is 9 + 9 for the two fixed64 ids, 6 × 5 for
    /// the fixed32 fields and 3 + 3 for the strings, which is 54 bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResRoleInfoMessage")]
    public class ResRoleInfoMessage : global::ProtoBuf.IExtensible
    {
        private uint _message_type = (uint)1000;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1000L)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }

        private uint _cmd = (uint)1005;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1005L)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }
        private ulong _user_id;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        private ulong _role_uid;
        /// <summary>
        /// A second fixed64 id under key (4 &lt;&lt; 3) | 1 = 0x21, written in full eight bytes
        /// even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"role_uid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong role_uid
        {
            get { return _role_uid; }
            set { _role_uid = value; }
        }

        private string _role_name;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string role_name
        {
            get { return _role_name; }
            set { _role_name = value; }
        }

        private uint _gold;

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"gold", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint gold
        {
            get { return _gold; }
            set { _gold = value; }
        }

        private uint _diamond;

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"diamond", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint diamond
        {
            get { return _diamond; }
            set { _diamond = value; }
        }

        private string _country;

        /// <summary>
        /// Required string at tag 8, key (8 &lt;&lt; 3) | 2 = 0x42, then a varint length and the
        /// UTF-8 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"country", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string country
        {
            get { return _country; }
            set { _country = value; }
        }
        private uint _maxScore;

        /// <summary>
        /// The fields from here to rankSid are fixed32, four bytes each whatever the value. Tags up
        /// to 15 still keep the key to one byte; tag 12, for example, gives (12 &lt;&lt; 3) | 5 =
        /// 0x65.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"maxScore", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint maxScore
        {
            get { return _maxScore; }
            set { _maxScore = value; }
        }

        private uint _accumulateKill;

        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"accumulateKill", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint accumulateKill
        {
            get { return _accumulateKill; }
            set { _accumulateKill = value; }
        }

        private uint _accumulateScore;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"accumulateScore", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint accumulateScore
        {
            get { return _accumulateScore; }
            set { _accumulateScore = value; }
        }

        private uint _rankSid;

        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"rankSid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint rankSid
        {
            get { return _rankSid; }
            set { _rankSid = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        //@@protoc_insertion_point(code_reference:com.obrerio.miner.pbm.ResRoleInfoMessage)
    }
    /// <summary>
    /// Header 1000/1006. It carries only the new name at tag 3 and no user or role id.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ReqModifyRoleNameMessage")]
    public class ReqModifyRoleNameMessage : global::ProtoBuf.IExtensible
    {
        private uint _message_type = (uint)1000;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1000L)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        private uint _cmd = (uint)1006;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1006L)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        private string _new_role_name;
        /// <summary>
        /// Required string, sent as key 0x1A, a varint length and then the UTF-8 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"new_role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string new_role_name
        {
            get { return _new_role_name; }
            set { _new_role_name = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        //@@protoc_insertion_point(code_reference:ReqModifyRoleNameMessage)
    }
    /// <summary>
    /// Header 1000/1007 with a required Result at tag 3.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResModifyRoleNameResultMessage")]
    public class ResModifyRoleNameResultMessage : global::ProtoBuf.IExtensible
    {
        private uint _message_type = (uint)1000;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1000L)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }

        private uint _cmd = (uint)1007;
        /// <summary>
        /// ProtoMember here resolves through the using ProtoBuf directive to the same attribute as
        /// the fully qualified form used elsewhere.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1007L)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }
        private Result _modify_result;
        [ProtoMember(3, IsRequired = true, Name = @"modify_result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Result modify_result
        {
            get { return _modify_result; }
            set { _modify_result = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        //@@protoc_insertion_point(code_reference:ResModifyRoleNameResultMessage)
    }
    /// <summary>
    /// Header-only request 1000/1008 with no payload tags. With both header values at their
    /// defaults and no extension data, it serializes to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ReqCurrency")]
    public class ReqCurrency : global::ProtoBuf.IExtensible
    {
        private uint _message_type = (uint)1000;
        /// <summary>
        /// 消息类型
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1000L)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }

        private uint _cmd = (uint)1008;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1008L)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        //@@protoc_insertion_point(code_reference:ReqCurrency)
    }
    /// <summary>
    /// Header 1000/1009 with optional golds and diamonds at tags 3 and 4.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResCurrency")]
    public class ResCurrency : global::ProtoBuf.IExtensible
    {

        private uint _message_type = (uint)1000;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1000L)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }

        private uint _cmd = (uint)1009;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1009L)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        private uint _golds = default(uint);
        /// <summary>
        /// Optional with default 0, so a balance of 0 is not sent and the reader's initializer
        /// supplies the 0. A balance of 250 goes out as key 0x1D followed by FA 00 00 00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"golds", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(default(uint))]
        public uint golds
        {
            get { return _golds; }
            set { _golds = value; }
        }

        private uint _diamonds = default(uint);
        /// <summary>
        /// Same rule as golds at tag 4 under key (4 &lt;&lt; 3) | 5 = 0x25.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"diamonds", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(default(uint))]
        public uint diamonds
        {
            get { return _diamonds; }
            set { _diamonds = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        //@@protoc_insertion_point(code_reference:ResCurrency)
    }
    /// <summary>
    /// Header 1000/1010 with an optional 64-bit roleUid.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ReqRoleInfoMessage")]
    public class ReqRoleInfoMessage : global::ProtoBuf.IExtensible
    {
        private uint _message_type = (uint)1000;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1000L)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        private uint _cmd = (uint)1010;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1010L)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        private ulong _roleUid = default(ulong);
        /// <summary>
        /// fixed64 at tag 3, key (3 &lt;&lt; 3) | 1 = 0x19, taking eight bytes whenever it is
        /// written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"roleUid", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(0f)]
        public ulong roleUid
        {
            get { return _roleUid; }
            set { _roleUid = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        //@@protoc_insertion_point(code_reference:ReqRoleInfoMessage)
    }
    /// <summary>
    /// Header-only request 1000/1011. Like ReqCurrency, an unchanged instance serializes to no
    /// bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ReqGameNotice")]
    public class ReqGameNotice : global::ProtoBuf.IExtensible
    {

        private uint _message_type = (uint)1000;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1000L)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }

        private uint _cmd = (uint)1011;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1011L)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        //@@protoc_insertion_point(code_reference:ReqGameNotice)
    }
    /// <summary>
    /// Header 1000/1012 with one required string, url, at tag 3.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResGameNotice")]
    public class ResGameNotice : global::ProtoBuf.IExtensible
    {

        private uint _message_type = (uint)1000;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1000L)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }

        private uint _cmd = (uint)1012;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1012L)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }
        private string _url;

        /// <summary>
        /// Length-prefixed UTF-8 under key 0x1A. A 200-byte string needs a two-byte length varint,
        /// C8 01, because 200 exceeds 127.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"url", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string url
        {
            get { return _url; }
            set { _url = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        //@@protoc_insertion_point(code_reference:ResGameNotice)
    }
    /// <summary>
    /// Header-only request 1500/1501, the only class here under message_type 1500. As with the
    /// other empty requests, a fresh instance encodes to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ReqRoleQuests")]
    public class ReqRoleQuests : global::ProtoBuf.IExtensible
    {
        private uint _message_type = (uint)1500;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1500L)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }

        private uint _cmd = (uint)1501;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(1501L)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        //@@protoc_insertion_point(code_reference:ReqRoleQuests)
    }
}
