/*
 * Defines a protobuf-net message with two int fields: sceneType as field 1 and lineId as field 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"CSEnterDragonTreasureScene")]
    [Serializable]
    public class CSEnterDragonTreasureScene : global::ProtoBuf.IExtensible
    {
        private int _sceneType;
        private int _lineId;
        
        /// <summary>
        /// TwosComplement writes a plain varint, so 5 takes one byte while a negative value such as
        /// -1 takes ten. A value of 0 is the default and is skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sceneType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sceneType
        {
            get { return _sceneType; }
            set { _sceneType = value; }
        }
        
        /// <summary>
        /// The same encoding rules as sceneType apply. The two fields are independent, and either
        /// may be absent on the wire and read back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"lineId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int lineId
        {
            get { return _lineId; }
            set { _lineId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
