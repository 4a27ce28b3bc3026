/*
 * A protobuf-net contract carrying a repeated list of ItemChange entries on tag 1, with
 * unrecognised fields kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB {
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCItemChangeMessage")]
    public partial class SCItemChangeMessage : global::ProtoBuf.IExtensible
    {
        public SCItemChangeMessage() {}
        
        private readonly List<ItemChange> _itemChange = new List<ItemChange>();
        /// <summary>
        /// The list has no setter and is never null; senders fill it with Add, decoded items are
        /// appended to whatever it already holds, and an empty list puts nothing on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"itemChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ItemChange> itemChange
        {
            get { return _itemChange; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
