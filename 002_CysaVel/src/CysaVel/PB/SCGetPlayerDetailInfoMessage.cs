/*
 * A protobuf-net contract wrapping one optional PlayerDetailInfo object on tag 1, with
 * unrecognised wire fields kept in the extension object.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetPlayerDetailInfoMessage")]
    public partial class SCGetPlayerDetailInfoMessage : global::ProtoBuf.IExtensible
    {
        public SCGetPlayerDetailInfoMessage() {}
        
        private PlayerDetailInfo _playerDetailInfo;
        /// <summary>
        /// Written as a nested length-prefixed message; a null playerDetailInfo is not sent, and a
        /// receiver sees null when tag 1 is absent, so it must be checked before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerDetailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayerDetailInfo playerDetailInfo
        {
            get { return _playerDetailInfo; }
            set { _playerDetailInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
