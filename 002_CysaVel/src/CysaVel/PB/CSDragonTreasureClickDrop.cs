/*
 * Defines a protobuf-net message that holds one 64-bit dropId as field 1, along with an extension
 * slot for undeclared fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"CSDragonTreasureClickDrop")]
    [Serializable]
    public class CSDragonTreasureClickDrop : global::ProtoBuf.IExtensible
    {
        private long _dropId;
        
        /// <summary>
        /// A dropId of 0 is left off the wire. On reading, an absent field leaves 0, so 0 and "not
        /// sent" look the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"dropId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long dropId
        {
            get { return _dropId; }
            set { _dropId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
