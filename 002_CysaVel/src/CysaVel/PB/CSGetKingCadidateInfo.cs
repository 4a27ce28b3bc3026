/*
 * A protobuf-net contract with no fields. It serializes to an empty payload unless unknown fields
 * were kept in its extension store.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetKingCadidateInfo")]
    public class CSGetKingCadidateInfo : global::ProtoBuf.IExtensible
    {
        public CSGetKingCadidateInfo() { }
        
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
