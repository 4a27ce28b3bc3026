/*
 * A protobuf-net message contract with two optional int32 fields, sceneType on tag 1 and lineId on
 * tag 2. Wire fields that no member maps to are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEnterScene")]
    public partial class CSEnterScene : global::ProtoBuf.IExtensible
    {
        public CSEnterScene() {}
        
        private int _sceneType;
        /// <summary>
        /// TwosComplement writes the int as a plain varint, so a negative sceneType takes ten
        /// bytes; a value of 0 equals DefaultValue and is not written, and a reader then sees 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sceneType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sceneType
        {
            get { return _sceneType; }
            set { _sceneType = value; }
        }
        private int _lineId;
        /// <summary>
        /// Encoded like sceneType; because 0 is skipped, a lineId of 0 and a missing lineId read
        /// back the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lineId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lineId
        {
            get { return _lineId; }
            set { _lineId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Holds unrecognised fields read from the wire so they are written out again on
        /// re-serialization; the store is created only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
