/*
 * Defines a protobuf-net message that carries one 64-bit box identifier as field 1. The usual
 * extension slot keeps unrecognised fields across a read and a rewrite.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"CSDragonTreasureClickBox")]
    [Serializable]
    public class CSDragonTreasureClickBox : global::ProtoBuf.IExtensible
    {
        private long _boxGuid;
        
        /// <summary>
        /// A boxGuid of 0 equals the declared default and is not written. A reader that finds field
        /// 1 absent leaves it at 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"boxGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((long)0)]
        public long boxGuid
        {
            get { return _boxGuid; }
            set { _boxGuid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
