/*
 * Declares a protobuf-net message with no fields. A fresh instance serializes to nothing, and any
 * incoming fields land in the extension store.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSMailList")]
    public class CSMailList : global::ProtoBuf.IExtensible
    {
        public CSMailList() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
