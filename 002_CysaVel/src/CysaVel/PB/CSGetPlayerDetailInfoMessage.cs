/*
 * A protobuf-net contract carrying one optional int64, playerId, on tag 1, with unrecognised wire
 * fields kept in the extension object.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetPlayerDetailInfoMessage")]
    public partial class CSGetPlayerDetailInfoMessage : global::ProtoBuf.IExtensible
    {
        public CSGetPlayerDetailInfoMessage() {}
        
        private long _playerId;
        /// <summary>
        /// A long covers the full 64-bit range; an id of 0 equals DefaultValue and is left off the
        /// wire, so a reader cannot tell 0 from an unsent id.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
