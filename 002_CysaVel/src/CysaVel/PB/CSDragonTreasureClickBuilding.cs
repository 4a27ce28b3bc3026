/*
 * Defines a protobuf-net message that carries a single 64-bit building identifier, buildingGuid,
 * as field 1, plus the standard extension slot.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"CSDragonTreasureClickBuilding")]
    [Serializable]
    public class CSDragonTreasureClickBuilding : global::ProtoBuf.IExtensible
    {
        private long _buildingGuid;
        
        /// <summary>
        /// TwosComplement writes a plain varint, so a negative guid takes ten bytes. A value of 0
        /// matches the default and is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"buildingGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long buildingGuid
        {
            get { return _buildingGuid; }
            set { _buildingGuid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
