/*
 * Carries a repeated list of LogCountryHistory submessages at field number 1, using protobuf-net,
 * plus an extension store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetCountryHistory")]
    public class SCGetCountryHistory : global::ProtoBuf.IExtensible
    {
        public SCGetCountryHistory() {}
        /// <summary>
        /// protobuf-net appends each decoded entry to this existing list, which keeps the order of
        /// the input. The list cannot be reassigned, so callers build it with Add. An empty list
        /// writes no bytes for field 1.
        /// </summary>
        private readonly global::System.Collections.Generic.List<LogCountryHistory> _history = new global::System.Collections.Generic.List<LogCountryHistory>();
        [global::ProtoBuf.ProtoMember(1, Name = @"history", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<LogCountryHistory> history
        {
            get { return _history; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
