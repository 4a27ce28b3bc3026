/*
 * Declares a field-less protobuf-net contract. Deserializing any input only fills the extension
 * store, which is created on demand when a field arrives.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSChooseCountryBySystem")]
    public class CSChooseCountryBySystem : global::ProtoBuf.IExtensible
    {
        public CSChooseCountryBySystem() { }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
