/*
 * A protobuf-net contract with no wire fields; it exposes PID, a constant taken from
 * OpDefine.CSStandingRebornPanelMessage, and the extension store.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSStandingRebornPanelMessage")]
    public partial class CSStandingRebornPanelMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// As a const, PID is readable without an instance and is not part of the serialized data.
        /// </summary>
        public const int PID = OpDefine.CSStandingRebornPanelMessage;
        public CSStandingRebornPanelMessage() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
