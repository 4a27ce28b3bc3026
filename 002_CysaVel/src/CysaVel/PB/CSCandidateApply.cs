/*
 * An empty protobuf-net contract with no declared members. Its only state is the lazily created
 * extension store for unknown incoming fields.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSCandidateApply")]
    public class CSCandidateApply : global::ProtoBuf.IExtensible
    {
        public CSCandidateApply() { }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
