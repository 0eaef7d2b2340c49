/*
 * Declares the prop messages of the 1300 group: queries for the worn items, lists of props by
 * type, and a request to wear one. The cmd numbers pair requests with replies: worn info uses 1301
 * and 1302, and the prop list uses 1303 and 1304. ReqWearing (1305) has no reply class here. A
 * PropType value selects the kind of prop in ReqPropList, ResPropList and ReqWearing. PropData
 * entries fill the list reply. All the classes are plain protobuf-net contracts, with no behavior
 * of their own.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace com.obrerio.miner.pbm
{
    /**发起：请求已穿载的鞋子和编队Id**/
    [Serializable, ProtoContract(Name = @"ReqWearInfo")]
    public class ReqWearInfo : IExtensible
    {
        /**消息类型标识**/
        //默认值：1300
        private uint _message_type = 1300;
        [ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1300)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        
        /**协议标识**/
        //默认值：1301
        private uint _cmd = 1301;
        [ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1301)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /**服务器推送：响应请求已穿戴鞋子和编队Id**/
    [Serializable, ProtoContract(Name = @"ResWearInfo")]
    public class ResWearInfo : IExtensible
    {
        /**消息类型标识**/
        //默认值：1300
        private uint _message_type = 1300;
        [ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1300)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        
        /**协议标识**/
        //默认值：1302
        private uint _cmd = 1302;
        [ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1302)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        //默认值：无
        private readonly List<uint> _propSids = new List<uint>();
        /// <summary>
        /// Packed means the whole list goes out as one length-delimited block of 4-byte values
        /// rather than one tag per item. For example, three sids encode as a tag, a length of 12,
        /// then 12 bytes. An empty list writes nothing. Decoding appends to this readonly list.
        /// </summary>
        [ProtoMember(3, Name = @"propSids", DataFormat = DataFormat.FixedSize, Options = MemberSerializationOptions.Packed)]
        public List<uint> propSids
        {
            get { return _propSids; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /**发起：请求材料/组合/鞋子/编队列表**/
    [Serializable, ProtoContract(Name = @"ReqPropList")]
    public class ReqPropList : IExtensible
    {
        /**消息类型标识**/
        //默认值：1300
        private uint _message_type = 1300;
        [ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1300)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        
        /**协议标识**/
        //默认值：1303
        private uint _cmd = 1303;
        [ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1303)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        /**请求道具类型**/
        //默认值：无
        private PropType _propType = default(PropType);
        /// <summary>
        /// Required, so the requested type is always sent, even when it is the enum's zero value
        /// (the default for a new object). It is encoded as a varint.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"propType", DataFormat = DataFormat.TwosComplement)]
        public PropType propType
        {
            get { return _propType; }
            set { _propType = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /**服务器推送：响应材料/组合/鞋子/编队列表**/
    [Serializable, ProtoContract(Name = @"ResPropList")]
    public class ResPropList : IExtensible
    {
        /**消息类型标识**/
        //默认值：1300
        private uint _message_type = 1300;
        [ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1300)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        
        /**协议标识**/
        //默认值：1304
        private uint _cmd = 1304;
        [ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1304)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        /**道具类型**/
        //默认值：BAG
        private PropType _propType = PropType.BAG;
        /// <summary>
        /// Unlike the request, the reply's type is optional, with default BAG. A reply for BAG
        /// omits the field, and the receiver still reads BAG from the initializer, so the two must
        /// stay in sync.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"propType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(PropType.BAG)]
        public PropType propType
        {
            get { return _propType; }
            set { _propType = value; }
        }

        /// <summary>
        /// Each PropData is written as its own nested message under tag 4. A reply with no props
        /// leaves the list empty rather than null.
        /// </summary>
        private readonly List<global::com.obrerio.miner.pbm.PropData> _props = new List<global::com.obrerio.miner.pbm.PropData>();
        [ProtoMember(4, Name = @"props", DataFormat = DataFormat.Default)]
        public List<global::com.obrerio.miner.pbm.PropData> props
        {
            get { return _props; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /**发起：请求穿戴编队**/
    [Serializable, ProtoContract(Name = @"ReqWearing")]
    public class ReqWearing : IExtensible
    {
        /**消息类型标识**/
        //默认值：1300
        private uint _message_type = 1300;
        [ProtoMember(1, IsRequired = false, Name = @"message_type", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1300)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        
        /**协议标识**/
        //默认值：1305
        private uint _cmd = 1305;
        [ProtoMember(2, IsRequired = false, Name = @"cmd", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(1305)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        /**请求的UID**/
        //默认值：无
        private uint _propUid = default(uint);
        /// <summary>
        /// A required fixed32, always sent as 4 bytes, so a propUid of 0 is still transmitted
        /// explicitly.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"propUid", DataFormat = DataFormat.FixedSize)]
        public uint propUid
        {
            get { return _propUid; }
            set { _propUid = value; }
        }

        /**请求的type**/
        //默认值：无
        private PropType _propType = default(PropType);
        /// <summary>
        /// Sent together with propUid and always written, since it is required.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"propType", DataFormat = DataFormat.TwosComplement)]
        public PropType propType
        {
            get { return _propType; }
            set { _propType = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
