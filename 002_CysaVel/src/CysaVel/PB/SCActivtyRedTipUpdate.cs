/*
 * A protobuf-net contract carrying a repeated list of ActivityRedTipInfo entries on tag 1, with
 * unrecognised fields kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB {
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCActivtyRedTipUpdate")]
    public partial class SCActivtyRedTipUpdate : global::ProtoBuf.IExtensible
    {
        public SCActivtyRedTipUpdate() { }

        private readonly List<ActivityRedTipInfo> _infos = new List<ActivityRedTipInfo>();
        /// <summary>
        /// The list exists from construction and has no setter, so protobuf-net adds decoded items
        /// into it; deserializing into an instance that already holds items appends to them. An
        /// empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ActivityRedTipInfo> infos
        {
            get { return _infos; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
