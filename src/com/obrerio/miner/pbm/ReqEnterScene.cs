/*
 * Declares the protobuf-net request in message_type group 1100, cmd 1101, carrying one required
 * sceneId. The header pair is optional and is left out while at its defaults, so a typical
 * encoding is just sceneId: tag byte 0x1D (field 3, wire type 5) plus four bytes.
 */
using System;
namespace com.obrerio.miner.pbm
{
    [Serializable, global::ProtoBuf.ProtoContract(Name = "ReqEnterScene")]
    public class ReqEnterScene : global::ProtoBuf.IExtensible
    {
        private uint _message_type = (uint)1100;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)1100)]
        public uint message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }

        private uint _cmd = (uint)1101;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "cmd", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValueAttribute((uint)1101)]
        public uint cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }

        /// <summary>
        /// Required, so sceneId 0 is still written. ResEnterScene and ResQuitScene use the same
        /// field number and encoding.
        /// </summary>
        private uint _sceneId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "sceneId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint sceneId
        {
            get { return _sceneId; }
            set { _sceneId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
